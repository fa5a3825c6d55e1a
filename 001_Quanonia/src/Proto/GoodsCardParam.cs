/*
 * Holds nine 64-bit parameters as a protobuf-net message that Goods embeds under its field 4. All
 * nine are plain get/set longs starting at 0, so an all-zero GoodsCardParam has an empty body.
 * Goods still writes its tag and a zero length (22 00) for it whenever card_param is non-null. No
 * member checks ranges or relates one value to another.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The GoodsCardParam message as ProtoSerializer reads and writes it: fields 1 to 9. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"GoodsCardParam")]
  public partial class GoodsCardParam : IExtensible
  {
    public GoodsCardParam() {}

    /// <summary>
    /// TwosComplement varint: level 80 writes 08 50, and level 200 writes 08 C8 01 because values
    /// of 128 and above need a continuation byte.
    /// </summary>
    private long _level = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long level
    {
      get { return _level; }
      set { _level = value; }
    }
    private long _active_skill_level = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"active_skill_level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long active_skill_level
    {
      get { return _active_skill_level; }
      set { _active_skill_level = value; }
    }
    private long _property_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"property_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long property_id
    {
      get { return _property_id; }
      set { _property_id = value; }
    }
    /// <summary>
    /// A long with no range check, so a negative value is accepted and costs ten bytes on write,
    /// since no zigzag step is applied.
    /// </summary>
    private long _limibreak_rank = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"limibreak_rank", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limibreak_rank
    {
      get { return _limibreak_rank; }
      set { _limibreak_rank = value; }
    }
    /// <summary>
    /// interlude_voice1 to interlude_voice5 are five separate scalar fields, numbers 5 to 9, not a
    /// repeated list. There is room for exactly five values, and an unset slot reads as 0.
    /// </summary>
    private long _interlude_voice1 = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"interlude_voice1", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice1
    {
      get { return _interlude_voice1; }
      set { _interlude_voice1 = value; }
    }
    private long _interlude_voice2 = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"interlude_voice2", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice2
    {
      get { return _interlude_voice2; }
      set { _interlude_voice2 = value; }
    }
    private long _interlude_voice3 = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"interlude_voice3", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice3
    {
      get { return _interlude_voice3; }
      set { _interlude_voice3 = value; }
    }
    private long _interlude_voice4 = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"interlude_voice4", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice4
    {
      get { return _interlude_voice4; }
      set { _interlude_voice4 = value; }
    }
    private long _interlude_voice5 = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"interlude_voice5", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice5
    {
      get { return _interlude_voice5; }
      set { _interlude_voice5 = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net needs it; unknown fields found in the submessage are kept here
    /// and written back out.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
