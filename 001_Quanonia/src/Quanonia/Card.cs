/*
 * Describes one card as a protobuf message for protobuf-net, made of fourteen 64-bit integer
 * fields written as varints and eight string fields written as length-prefixed UTF-8. Every
 * backing field starts at the value its DefaultValue attribute names, so an absent field on read
 * and an omitted field on write both mean 0 or "". The nested TYPE constants give a name to a
 * value of the type field. Fields on the wire that the class does not declare are parked in the
 * extension object, so they survive a read followed by a write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The Card message as ProtoSerializer reads and writes it: fields 1 to 22. A field holding 0, ""
  /// or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Card")]
  public class Card : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The constructor does nothing; all state comes from field initializers. A new Card therefore
    /// already has type TYPE.Normal and empty strings.
    /// </summary>
    public Card() {}

    /// <summary>
    /// Values of type that the game names: 0 is a normal card, which has a property; any other type
    /// is a material.
    /// </summary>
    public static class TYPE
    {
      /// <summary>
      /// Equals the default of _type. A card with this type never writes field 6, and a message
      /// lacking field 6 comes back with this type; a material card always carries a nonzero type
      /// on the wire.
      /// </summary>
      public const long Normal = 0;
    }

    /// <summary>
    /// The numbers in ProtoMember, not the property names, identify values on the wire. Renumbering
    /// any member would make data written under the old numbers land in the wrong property or be
    /// treated as unknown.
    /// </summary>
    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _member_id = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    private long _costume_id = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"costume_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long costume_id
    {
      get { return _costume_id; }
      set { _costume_id = value; }
    }
    /// <summary>
    /// Starts as "" rather than null, so reading an unset name never yields null. The setter still
    /// accepts null, because nothing here checks the value.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _rarity = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rarity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rarity
    {
      get { return _rarity; }
      set { _rarity = value; }
    }
    /// <summary>
    /// Any value other than 0 falls outside TYPE.Normal, including negatives; a negative type also
    /// costs ten bytes on the wire because of the non-zigzag varint.
    /// </summary>
    private long _type = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _feature_id = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    private long _level_growth_id = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level_growth_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long level_growth_id
    {
      get { return _level_growth_id; }
      set { _level_growth_id = value; }
    }
    private long _kirameki_awakening_receipe_id = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"kirameki_awakening_receipe_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long kirameki_awakening_receipe_id
    {
      get { return _kirameki_awakening_receipe_id; }
      set { _kirameki_awakening_receipe_id = value; }
    }
    private long _tokimeki_awakening_receipe_id = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"tokimeki_awakening_receipe_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long tokimeki_awakening_receipe_id
    {
      get { return _tokimeki_awakening_receipe_id; }
      set { _tokimeki_awakening_receipe_id = value; }
    }
    /// <summary>
    /// Held as a long rather than a bool, so any value round-trips, not just 0 and 1. A value of 0
    /// and an absent field read back alike.
    /// </summary>
    private long _is_limitbreak_material = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"is_limitbreak_material", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_limitbreak_material
    {
      get { return _is_limitbreak_material; }
      set { _is_limitbreak_material = value; }
    }
    /// <summary>
    /// exp, leaf and fragment are plain varints carrying seven bits per byte. A value of 100 takes
    /// one byte, 300 takes two bytes (0xAC 0x02), and 20000 takes three.
    /// </summary>
    private long _exp = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private long _leaf = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"leaf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leaf
    {
      get { return _leaf; }
      set { _leaf = value; }
    }
    private long _fragment = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"fragment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fragment
    {
      get { return _fragment; }
      set { _fragment = value; }
    }
    private string _skill_voice = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"skill_voice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string skill_voice
    {
      get { return _skill_voice; }
      set { _skill_voice = value; }
    }
    /// <summary>
    /// The five voice strings that follow use fields 17 to 21 as separate scalars rather than one
    /// repeated field. An empty slot is omitted, but later slots keep their own field numbers, so
    /// their positions survive a round trip.
    /// </summary>
    private long _interlude_voice_group_id = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"interlude_voice_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice_group_id
    {
      get { return _interlude_voice_group_id; }
      set { _interlude_voice_group_id = value; }
    }
    private string _interlude_voice_no1 = "";
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"interlude_voice_no1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string interlude_voice_no1
    {
      get { return _interlude_voice_no1; }
      set { _interlude_voice_no1 = value; }
    }
    private string _interlude_voice_no2 = "";
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"interlude_voice_no2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string interlude_voice_no2
    {
      get { return _interlude_voice_no2; }
      set { _interlude_voice_no2 = value; }
    }
    private string _interlude_voice_no3 = "";
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"interlude_voice_no3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string interlude_voice_no3
    {
      get { return _interlude_voice_no3; }
      set { _interlude_voice_no3 = value; }
    }
    private string _interlude_voice_no4 = "";
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"interlude_voice_no4", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string interlude_voice_no4
    {
      get { return _interlude_voice_no4; }
      set { _interlude_voice_no4 = value; }
    }
    private string _interlude_voice_no5 = "";
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"interlude_voice_no5", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string interlude_voice_no5
    {
      get { return _interlude_voice_no5; }
      set { _interlude_voice_no5 = value; }
    }
    /// <summary>
    /// Kept as text; nothing here parses or checks it, so any string, well formed or not, is
    /// written and read back unchanged.
    /// </summary>
    private string _open_date = "";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject when protobuf-net asks with createIfMissing
    /// true. It holds undeclared fields read from the wire so that they are written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
