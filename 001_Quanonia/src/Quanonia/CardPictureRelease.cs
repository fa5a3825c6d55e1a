/*
 * Holds four 64-bit integer fields for protobuf-net: an id, awakening, and two limit_state values.
 * Each property is a bare wrapper over a backing field that starts at 0, so unset, absent and zero
 * values all read the same. Undeclared fields from the wire are held in the extension object and
 * written out again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The CardPictureRelease message as ProtoSerializer reads and writes it: fields 1 to 4. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardPictureRelease")]
  public class CardPictureRelease : global::ProtoBuf.IExtensible
  {
    public CardPictureRelease() {}

    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _awakening = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awakening", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awakening
    {
      get { return _awakening; }
      set { _awakening = value; }
    }
    /// <summary>
    /// limit_state1 and limit_state2 are separate scalar fields 3 and 4, not a repeated field. A
    /// zero in the first does not shift the second, which still travels as field 4.
    /// </summary>
    private long _limit_state1 = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limit_state1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limit_state1
    {
      get { return _limit_state1; }
      set { _limit_state1 = value; }
    }
    /// <summary>
    /// No range is enforced. A negative value is written as a ten-byte varint, since TwosComplement
    /// does not zigzag-encode.
    /// </summary>
    private long _limit_state2 = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"limit_state2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limit_state2
    {
      get { return _limit_state2; }
      set { _limit_state2 = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true while reading fields
    /// this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
