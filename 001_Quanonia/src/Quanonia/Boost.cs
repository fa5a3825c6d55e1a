/*
 * Carries one nine-field record of longs for protobuf-net, numbered 1 to 9 in declaration order
 * and all encoded as two's-complement varints. It has no behaviour beyond storing values; callers
 * read the properties after deserialization. Unknown field numbers are held in the extension
 * object, so a rewrite keeps them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The Boost message as ProtoSerializer reads and writes it: fields 1 to 9. A field holding 0, ""
  /// or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Boost")]
  public class Boost : global::ProtoBuf.IExtensible
  {
    public Boost() {}

    /// <summary>
    /// Every field here is a long that defaults to 0, so a freshly built Boost serializes to an
    /// empty message, and an empty input yields an instance whose fields are all 0.
    /// </summary>
    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _feature_id = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    private long _card_id = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    /// <summary>
    /// Inside the setter, value is the incoming argument, not this property, so the assignment
    /// stores the argument rather than reading the property back.
    /// </summary>
    private long _value = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// r1 through r5 use numbers 5 to 9 and share the same encoding, so swapping two of their
    /// numbers would silently exchange their values when reading data written before the swap.
    /// </summary>
    private long _r1 = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"r1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long r1
    {
      get { return _r1; }
      set { _r1 = value; }
    }
    private long _r2 = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"r2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long r2
    {
      get { return _r2; }
      set { _r2 = value; }
    }
    private long _r3 = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"r3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long r3
    {
      get { return _r3; }
      set { _r3 = value; }
    }
    private long _r4 = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"r4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long r4
    {
      get { return _r4; }
      set { _r4 = value; }
    }
    private long _r5 = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"r5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long r5
    {
      get { return _r5; }
      set { _r5 = value; }
    }
    /// <summary>
    /// Created only on demand; it keeps the bytes of fields numbered above 9 so that they are
    /// written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
