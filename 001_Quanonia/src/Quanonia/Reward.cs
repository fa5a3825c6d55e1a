/*
 * Defines one Reward record for protobuf-net: sixteen long members and one name string at tags 1
 * to 17, plus a store for unrecognized fields. Every property is a direct get and set over its
 * backing field, so values read from a message reach callers unchanged and no member depends on
 * another. The tags, not the C# names, bind the bytes to members, so they must stay as they are
 * for stored data to keep its meaning.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward")]
  public class Reward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The longs have no initializer, so absent tags leave them at 0, and a 0 value is left out
    /// when writing.
    /// </summary>
    private long _id;
    /// <summary>
    /// seq_id (tag 2) and reward_id (tag 5) are separate from id (tag 1). The class does not relate
    /// the three or require them to be unique within a list.
    /// </summary>
    private long _seq_id;
    /// <summary>
    /// Decoding a message without tag 3 leaves "" here, not null.
    /// </summary>
    private string _name = "";
    private long _type;
    private long _reward_id;
    private long _vip;
    private long _quantity;
    /// <summary>
    /// weight and quantity are taken as given; nothing here checks their sign or range.
    /// </summary>
    private long _weight;
    private long _card_level;
    private long _card_skill_level;
    private long _property_id;
    private long _limitbreak_rank;
    /// <summary>
    /// The five interlude_voice members are separate fields at tags 13 to 17, not a repeated one,
    /// so a sixth needs a new member and tag. Tags 16 and 17 need two-byte keys, since (16 &lt;&lt;
    /// 3) = 128 no longer fits in one byte.
    /// </summary>
    private long _interlude_voice1;
    private long _interlude_voice2;
    private long _interlude_voice3;
    private long _interlude_voice4;
    private long _interlude_voice5;
    /// <summary>
    /// Tag 1 with varint wire type gives key byte 8, so an id of 1 encodes as the two bytes 0x08
    /// 0x01. A negative id takes ten bytes for the value because no zigzag step is applied.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seq_id
    {
      get { return _seq_id; }
      set { _seq_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// type is a raw long with no enumeration behind it here, so unknown codes round-trip
    /// unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long weight
    {
      get { return _weight; }
      set { _weight = value; }
    }
    /// <summary>
    /// card_level, card_skill_level and limitbreak_rank are plain numbers; nothing here bounds them
    /// or ties them to property_id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"card_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_level
    {
      get { return _card_level; }
      set { _card_level = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"card_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_skill_level
    {
      get { return _card_skill_level; }
      set { _card_skill_level = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"property_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long property_id
    {
      get { return _property_id; }
      set { _property_id = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"limitbreak_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank
    {
      get { return _limitbreak_rank; }
      set { _limitbreak_rank = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"interlude_voice1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice1
    {
      get { return _interlude_voice1; }
      set { _interlude_voice1 = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"interlude_voice2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice2
    {
      get { return _interlude_voice2; }
      set { _interlude_voice2 = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"interlude_voice3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice3
    {
      get { return _interlude_voice3; }
      set { _interlude_voice3 = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"interlude_voice4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice4
    {
      get { return _interlude_voice4; }
      set { _interlude_voice4 = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"interlude_voice5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice5
    {
      get { return _interlude_voice5; }
      set { _interlude_voice5 = value; }
    }
    /// <summary>
    /// Fields whose tags match none of 1 to 17 are kept here after decoding and written again on
    /// reserialization, so data from a wider schema survives a pass through this class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
