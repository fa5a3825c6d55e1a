/*
 * Defines one record of 39 long settings that protobuf-net maps to and from protobuf messages,
 * with a slot that keeps fields it does not recognize. Each private field backs one public
 * property whose ProtoMember attribute gives its wire tag, 1 to 39 in declaration order. The wire
 * carries only these tag numbers, never the property names, so the tag is what binds stored bytes
 * to a member. No member validates a value or depends on another, and the serializer may set
 * properties in any order.
 */
namespace Quanonia {
  /// <summary>
  /// Serializable lets .NET binary serialization copy every private field, the extension slot
  /// included. The ProtoContract name is used when protobuf-net describes the type in a schema and
  /// is not sent on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PopRatio")]
  public class PopRatio : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// None of the backing fields has an initializer, so a new instance, or a message that lacks a
    /// given tag, leaves that value at 0.
    /// </summary>
    private long _id;
    /// <summary>
    /// Tags 2 to 6 belong to these five members. Every tag below 16 costs a single key byte; for
    /// example, tag 6 with varint wire type 0 gives key (6 &lt;&lt; 3) | 0 = 48.
    /// </summary>
    private long _red;
    private long _green;
    private long _blue;
    private long _yellow;
    private long _purple;
    private long _obstacle;
    private long _cold;
    private long _block;
    private long _ameba;
    private long _chest;
    private long _countdown;
    private long _trap;
    private long _barrier;
    /// <summary>
    /// _normal is tag 15, the last one-byte key. From _normal_level1 at tag 16 on, the key (16
    /// &lt;&lt; 3) = 128 no longer fits seven bits and takes two bytes.
    /// </summary>
    private long _normal;
    private long _normal_level1;
    private long _normal_level2;
    private long _normal_level3;
    private long _universal_ball;
    private long _special_param;
    /// <summary>
    /// The min/max members from here on are independent values. Nothing in the class checks that a
    /// min is at most its max, or ties a pair to the same-prefixed member above, and a message may
    /// carry one half of a pair without the other.
    /// </summary>
    private long _obstacle_life_min;
    private long _obstacle_life_max;
    private long _cold_life_min;
    private long _cold_life_max;
    private long _block_life_min;
    private long _block_life_max;
    private long _countdown_life_min;
    private long _countdown_life_max;
    private long _trap_life_min;
    private long _trap_life_max;
    private long _trap_param_min;
    private long _trap_param_max;
    private long _barrier_life_min;
    private long _barrier_life_max;
    private long _special_param_min;
    private long _special_param_max;
    /// <summary>
    /// The last three members take tags 37 to 39; for example, tag 37 gives key 296, written as the
    /// bytes 0xA8 0x02.
    /// </summary>
    private long _event_small;
    private long _event_medium;
    private long _event_large;
    /// <summary>
    /// TwosComplement writes the long as a plain varint: 1 is one byte, 300 is the two bytes 0xAC
    /// 0x02, and any negative value such as -1 takes ten bytes because it is not zigzag-encoded.
    /// Changing this format or the tag makes already written data read wrongly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      // The setter stores any long unchecked. protobuf-net goes through it when reading, so logic
      // added here would run for every decoded record.
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"red", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long red
    {
      get { return _red; }
      set { _red = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"green", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long green
    {
      get { return _green; }
      set { _green = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"blue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long blue
    {
      get { return _blue; }
      set { _blue = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"yellow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long yellow
    {
      get { return _yellow; }
      set { _yellow = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"purple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long purple
    {
      get { return _purple; }
      set { _purple = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"obstacle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long obstacle
    {
      get { return _obstacle; }
      set { _obstacle = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cold
    {
      get { return _cold; }
      set { _cold = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"block", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long block
    {
      get { return _block; }
      set { _block = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ameba", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ameba
    {
      get { return _ameba; }
      set { _ameba = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"chest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long chest
    {
      get { return _chest; }
      set { _chest = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"countdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long countdown
    {
      get { return _countdown; }
      set { _countdown = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"trap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long trap
    {
      get { return _trap; }
      set { _trap = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"barrier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long barrier
    {
      get { return _barrier; }
      set { _barrier = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"normal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long normal
    {
      get { return _normal; }
      set { _normal = value; }
    }
    /// <summary>
    /// normal_level1, normal_level2 and normal_level3 are three separate fields rather than a
    /// repeated one, so a fourth level would need a new member and tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"normal_level1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long normal_level1
    {
      get { return _normal_level1; }
      set { _normal_level1 = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"normal_level2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long normal_level2
    {
      get { return _normal_level2; }
      set { _normal_level2 = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"normal_level3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long normal_level3
    {
      get { return _normal_level3; }
      set { _normal_level3 = value; }
    }
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"universal_ball", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long universal_ball
    {
      get { return _universal_ball; }
      set { _universal_ball = value; }
    }
    /// <summary>
    /// special_param at tag 20 is a separate value from special_param_min and special_param_max at
    /// tags 35 and 36, and the class does not relate them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"special_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long special_param
    {
      get { return _special_param; }
      set { _special_param = value; }
    }
    /// <summary>
    /// Renaming a property here keeps old data readable as long as its tag number stays. Swapping
    /// two tags, such as 21 and 22, would exchange their values when old data is read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"obstacle_life_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long obstacle_life_min
    {
      get { return _obstacle_life_min; }
      set { _obstacle_life_min = value; }
    }
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"obstacle_life_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long obstacle_life_max
    {
      get { return _obstacle_life_max; }
      set { _obstacle_life_max = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"cold_life_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cold_life_min
    {
      get { return _cold_life_min; }
      set { _cold_life_min = value; }
    }
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"cold_life_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cold_life_max
    {
      get { return _cold_life_max; }
      set { _cold_life_max = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"block_life_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long block_life_min
    {
      get { return _block_life_min; }
      set { _block_life_min = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"block_life_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long block_life_max
    {
      get { return _block_life_max; }
      set { _block_life_max = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"countdown_life_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long countdown_life_min
    {
      get { return _countdown_life_min; }
      set { _countdown_life_min = value; }
    }
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"countdown_life_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long countdown_life_max
    {
      get { return _countdown_life_max; }
      set { _countdown_life_max = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"trap_life_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long trap_life_min
    {
      get { return _trap_life_min; }
      set { _trap_life_min = value; }
    }
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"trap_life_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long trap_life_max
    {
      get { return _trap_life_max; }
      set { _trap_life_max = value; }
    }
    /// <summary>
    /// The trap_param pair at tags 31 and 32 is distinct from the trap_life pair at 29 and 30, and
    /// each of the four is read and written on its own.
    /// </summary>
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"trap_param_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long trap_param_min
    {
      get { return _trap_param_min; }
      set { _trap_param_min = value; }
    }
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"trap_param_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long trap_param_max
    {
      get { return _trap_param_max; }
      set { _trap_param_max = value; }
    }
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"barrier_life_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long barrier_life_min
    {
      get { return _barrier_life_min; }
      set { _barrier_life_min = value; }
    }
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"barrier_life_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long barrier_life_max
    {
      get { return _barrier_life_max; }
      set { _barrier_life_max = value; }
    }
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"special_param_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long special_param_min
    {
      get { return _special_param_min; }
      set { _special_param_min = value; }
    }
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"special_param_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long special_param_max
    {
      get { return _special_param_max; }
      set { _special_param_max = value; }
    }
    /// <summary>
    /// event_small, event_medium and event_large are unrelated to each other here. The class
    /// neither sums them nor requires any of them to be set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"event_small", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long event_small
    {
      get { return _event_small; }
      set { _event_small = value; }
    }
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"event_medium", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long event_medium
    {
      get { return _event_medium; }
      set { _event_medium = value; }
    }
    /// <summary>
    /// A new member needs a tag not used in this class; reusing one of 1 to 39 would make older
    /// data fill the wrong property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"event_large", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long event_large
    {
      get { return _event_large; }
      set { _event_large = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags match no member above, so protobuf-net can write
    /// them out again when the object is reserialized. It stays null until such a field arrives or
    /// an extension is requested with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit interface implementation is reachable only through an IExtensible reference.
    /// The shared helper creates the store on demand when createIfMissing is true, and otherwise
    /// can hand back null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
