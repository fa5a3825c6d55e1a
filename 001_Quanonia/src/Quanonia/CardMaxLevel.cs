/*
 * Holds seven 64-bit integer fields as a protobuf message for protobuf-net: an id, init_max_lv,
 * awakening, and four limit-break rank values. Each property only wraps its backing field. Nothing
 * checks that the ranks rise or that values are positive, so whatever is set is exactly what gets
 * written. A field absent on read keeps its initializer value of 0, which cannot be told apart
 * from a 0 that was set and then left out on write. Undeclared fields from the wire are kept in
 * the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The CardMaxLevel message as ProtoSerializer reads and writes it: fields 1 to 7. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardMaxLevel")]
  public class CardMaxLevel : global::ProtoBuf.IExtensible
  {
    public CardMaxLevel() {}

    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Varints carry seven bits per byte. An init_max_lv of 80 fits in one byte, 200 needs two, and
    /// a negative value needs ten because TwosComplement does not zigzag-encode.
    /// </summary>
    private long _init_max_lv = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"init_max_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long init_max_lv
    {
      get { return _init_max_lv; }
      set { _init_max_lv = value; }
    }
    private long _awakening = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awakening", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awakening
    {
      get { return _awakening; }
      set { _awakening = value; }
    }
    /// <summary>
    /// The four ranks use fields 4 to 7 as separate scalars rather than a repeated field. If one
    /// rank holds 0 it is omitted while the others keep their numbers, so a reader still knows
    /// which rank each value belongs to.
    /// </summary>
    private long _limitbreak_rank1 = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"limitbreak_rank1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank1
    {
      get { return _limitbreak_rank1; }
      set { _limitbreak_rank1 = value; }
    }
    private long _limitbreak_rank2 = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"limitbreak_rank2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank2
    {
      get { return _limitbreak_rank2; }
      set { _limitbreak_rank2 = value; }
    }
    private long _limitbreak_rank3 = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"limitbreak_rank3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank3
    {
      get { return _limitbreak_rank3; }
      set { _limitbreak_rank3 = value; }
    }
    private long _limitbreak_rank4 = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"limitbreak_rank4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank4
    {
      get { return _limitbreak_rank4; }
      set { _limitbreak_rank4 = value; }
    }
    /// <summary>
    /// Created lazily only when protobuf-net requests it with createIfMissing true; it stores
    /// undeclared fields so a read followed by a write keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
