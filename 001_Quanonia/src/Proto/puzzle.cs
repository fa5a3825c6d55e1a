/*
 * Declares protobuf-net message contracts: user lists, rank entries, a profile with unit cards,
 * the start and result payloads of a puzzle run, an event result and a ranking page. Each class is
 * a plain mutable holder that protobuf-net reads and writes by the integer tags in its ProtoMember
 * attributes, so the tags define the wire format, not the property names or their order. The types
 * nest inside one another: PuzzleResult holds PuzzleCard and EventPuzzleResult, EventPuzzleResult
 * holds EpDetail and EpReward lists, and Ranking holds RankUser entries. Every class implements
 * IExtensible, so fields a contract does not declare survive a read followed by a write. Repeated
 * fields are read-only lists created along with the object, so deserializing into an existing
 * instance adds to those lists instead of replacing them.
 */
namespace Proto
{
  /// <summary>
  /// Holds an optional StoredData at tag 1 followed by zero or more ListUser entries at tag 2. Each
  /// entry is its own tag-2 record on the wire, and protobuf-net rebuilds the list in that order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ListUsers")]
  public class ListUsers : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds wire fields whose tags this contract does not declare. It stays null until
    /// protobuf-net meets such a field or GetExtensionObject is called with createIfMissing true.
    /// Its contents are written back on serialization, which is how unknown fields survive a round
    /// trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starts null. A null reference writes nothing for tag 1, so an instance with this unset and
    /// one read from a payload without tag 1 serialize the same.
    /// </summary>
    private StoredData _stored_data = null;
    /// <summary>
    /// Tag 1 is this member's identity on the wire. Renaming the property is harmless, but changing
    /// the number breaks every peer that already exchanges this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// Readonly and created with the object, so the property has no setter and callers add or clear
    /// items in place. protobuf-net fills this same instance during deserialization and appends to
    /// whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ListUser> _list = new global::System.Collections.Generic.List<ListUser>();
    /// <summary>
    /// A repeated field has no DefaultValue. An empty list writes nothing and reads back as empty,
    /// never null. Example: three ListUser items produce three separate length-prefixed tag-2
    /// records.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ListUser> list
    {
      get { return _list; }
    }
    /// <summary>
    /// An explicit IExtensible implementation, so it can only be reached through the interface.
    /// Passing the field by ref lets the shared helper create the extension lazily and store it
    /// here when createIfMissing is true. With false, it returns the current value, which is null
    /// if no unknown field has been seen.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A flat entry of four optional scalars. An instance read from an empty payload has uid 0, an
  /// empty name, and rank and score 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankUser")]
  public class RankUser : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private long _uid = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. Small non-negative values are short: 300
    /// takes two bytes, 0xAC 0x02. A negative value takes ten bytes because its sign bit fills the
    /// top of the 64-bit pattern.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _name = "";
    /// <summary>
    /// With the empty string as DefaultValue, protobuf-net omits the field when name equals it, so
    /// a reader cannot tell an empty name from one never sent. Assigning null also writes nothing,
    /// but the getter then returns null rather than an empty string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private long _rank = default(long);
    /// <summary>
    /// With IsRequired false and DefaultValue 0, a rank of exactly 0 is never written. The receiver
    /// keeps its own initial 0, so zero and absent look the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private long _score = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a ListUser at tag 1 with rank and score at tags 2 and 3. These numbers differ from
  /// RankUser even where the property names match, so the two payloads cannot be read as each other
  /// with fields landing on the same members.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankListUser")]
  public class RankListUser : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A nested message written length-prefixed only when non-null. A default-constructed
    /// RankListUser therefore serializes to zero bytes: user is null, and rank and score are both
    /// 0.
    /// </summary>
    private ListUser _user = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListUser user
    {
      get { return _user; }
      set { _user = value; }
    }
    private long _rank = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private long _score = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The largest contract here. It has seventeen members at tags 1 through 17: scalars, strings, a
  /// nested Dorvatro.Member, and two repeated lists. It also hosts the nested DearPointEntry type
  /// used by dear_point.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Profile")]
  public class Profile : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private long _uid = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _level = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The three name strings at tags 3, 4 and 5 are independent. Nothing here joins or checks
    /// them, and each empty one is left off the wire.
    /// </summary>
    private string _nickname = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _lastname = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lastname
    {
      get { return _lastname; }
      set { _lastname = value; }
    }
    private string _firstname = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"firstname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string firstname
    {
      get { return _firstname; }
      set { _firstname = value; }
    }
    private long _follow = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"follow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long follow
    {
      get { return _follow; }
      set { _follow = value; }
    }
    private long _block = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"block", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long block
    {
      get { return _block; }
      set { _block = value; }
    }
    /// <summary>
    /// Starts null, and tag 8 is omitted while it stays null. On read, protobuf-net supplies an
    /// instance only when tag 8 is present.
    /// </summary>
    private Dorvatro.Member _oshimen = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"oshimen", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dorvatro.Member oshimen
    {
      get { return _oshimen; }
      set { _oshimen = value; }
    }
    /// <summary>
    /// Stores key/value pairs as a list of DearPointEntry messages, not a dictionary. Duplicate
    /// keys are kept as separate entries in wire order, and a lookup needs a scan. The layout (key
    /// at 1, value at 2, repeated at tag 9) matches how protobuf encodes map fields.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Profile.DearPointEntry> _dear_point = new global::System.Collections.Generic.List<Profile.DearPointEntry>();
    [global::ProtoBuf.ProtoMember(9, Name=@"dear_point", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Profile.DearPointEntry> dear_point
    {
      get { return _dear_point; }
    }

    /// <summary>
    /// dear_point_rank and dear_point_all are plain scalars stored beside the list. Neither is
    /// derived from dear_point here, so they agree with its contents only if the sender keeps them
    /// in step.
    /// </summary>
    private long _dear_point_rank = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dear_point_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dear_point_rank
    {
      get { return _dear_point_rank; }
      set { _dear_point_rank = value; }
    }
    private long _dear_point_all = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dear_point_all", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dear_point_all
    {
      get { return _dear_point_all; }
      set { _dear_point_all = value; }
    }
    /// <summary>
    /// Each UnitCard carries its own idx. The list keeps wire order, not idx order, so an item's
    /// position and its idx are separate facts.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UnitCard> _unit = new global::System.Collections.Generic.List<UnitCard>();
    [global::ProtoBuf.ProtoMember(12, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UnitCard> unit
    {
      get { return _unit; }
    }

    private string _comment = "";
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }
    /// <summary>
    /// story, voice, picture and movie (tags 14 to 17) are independent longs. Like the other
    /// scalars, each is omitted when zero.
    /// </summary>
    private long _story = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"story", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long story
    {
      get { return _story; }
      set { _story = value; }
    }
    private long _voice = default(long);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    private long _picture = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"picture", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long picture
    {
      get { return _picture; }
      set { _picture = value; }
    }
    private long _movie = default(long);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"movie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long movie
    {
      get { return _movie; }
      set { _movie = value; }
    }
    /// <summary>
    /// The same lazy extension hook as the other types. The nested DearPointEntry below keeps its
    /// own separate extension storage.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      /// <summary>
      /// Nested in Profile, so code refers to it as Profile.DearPointEntry, while its contract name
      /// is the short DearPointEntry. Moving it out of Profile would change the C# name but not the
      /// wire form.
      /// </summary>
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DearPointEntry")]
  public class DearPointEntry : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An entry whose key and value are both 0 has an empty body. It still counts as one list
    /// element and is written as a zero-length tag-9 record.
    /// </summary>
    private long _key = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long key
    {
      get { return _key; }
      set { _key = value; }
    }
    private long _value = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  }

  /// <summary>
  /// Pairs a long idx at tag 1 with a Dorvatro.Card message at tag 2. Either can be absent, and an
  /// absent card reads back as null, so callers should null-check before using it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitCard")]
  public class UnitCard : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private long _idx = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    /// <summary>
    /// Starts null and is written only when set. On read, protobuf-net supplies the instance only
    /// if tag 2 appears.
    /// </summary>
    private Dorvatro.Card _card = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dorvatro.Card card
    {
      get { return _card; }
      set { _card = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two optional nested messages, a StoredData and a ListUser helper. Both start null and are
  /// written only when set, so an empty PuzzleStart serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PuzzleStart")]
  public class PuzzleStart : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private StoredData _stored_data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// Uses tag 2 here but tag 13 in PuzzleResult. Tag numbers are scoped to each message, so the
    /// same type can sit at different numbers without clashing.
    /// </summary>
    private ListUser _helper = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"helper", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListUser helper
    {
      get { return _helper; }
      set { _helper = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a StoredData, a flag and a score, six separate Goods lists at tags 4 to 9, a level and
  /// an exp value, PuzzleCard entries, a helper ListUser and an optional EventPuzzleResult. The
  /// lists are independent: the same Goods can appear in several of them, and nothing here merges
  /// them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PuzzleResult")]
  public class PuzzleResult : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private StoredData _stored_data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// A bool is written as a one-byte varint. With DefaultValue false, only true goes on the wire,
    /// as bytes 0x10 0x01 (tag 2, varint type, value 1).
    /// </summary>
    private bool _new_record = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool new_record
    {
      get { return _new_record; }
      set { _new_record = value; }
    }
    private long _score = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// Each Goods list has its own tag, so only the order within a list is preserved, not the order
    /// across lists. Reading into an instance that already holds rewards appends to them, so a
    /// reused instance needs Clear first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Goods> _stage_clear_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(4, Name=@"stage_clear_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> stage_clear_reward
    {
      get { return _stage_clear_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _stage_drop_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(5, Name=@"stage_drop_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> stage_drop_reward
    {
      get { return _stage_drop_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _stage_first_clear_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(6, Name=@"stage_first_clear_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> stage_first_clear_reward
    {
      get { return _stage_first_clear_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _stage_rank_s_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(7, Name=@"stage_rank_s_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> stage_rank_s_reward
    {
      get { return _stage_rank_s_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _chapter_perfect_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(8, Name=@"chapter_perfect_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> chapter_perfect_reward
    {
      get { return _chapter_perfect_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _chapter_complete_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(9, Name=@"chapter_complete_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> chapter_complete_reward
    {
      get { return _chapter_complete_reward; }
    }

    /// <summary>
    /// player_level and player_exp are separate varints. A zero in either is omitted and reads back
    /// as zero.
    /// </summary>
    private long _player_level = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long player_level
    {
      get { return _player_level; }
      set { _player_level = value; }
    }
    private long _player_exp = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"player_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long player_exp
    {
      get { return _player_exp; }
      set { _player_exp = value; }
    }
    /// <summary>
    /// Shares the property name unit with Profile but holds PuzzleCard rather than UnitCard, so the
    /// two lists are not interchangeable.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PuzzleCard> _unit = new global::System.Collections.Generic.List<PuzzleCard>();
    [global::ProtoBuf.ProtoMember(12, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PuzzleCard> unit
    {
      get { return _unit; }
    }

    private ListUser _helper = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"helper", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ListUser helper
    {
      get { return _helper; }
      set { _helper = value; }
    }
    /// <summary>
    /// Null when the sender omits tag 14. Callers must null-check before reading event fields,
    /// because protobuf-net creates the instance only when the tag is present.
    /// </summary>
    private EventPuzzleResult _event_result = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"event_result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EventPuzzleResult event_result
    {
      get { return _event_result; }
      set { _event_result = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds total_ep and rank, EpDetail and EpReward lists, and an encore group identified by the
  /// string encore_puid plus the longs encore_id and encore_stage_id, with four Goods lists of its
  /// own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EventPuzzleResult")]
  public class EventPuzzleResult : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private long _total_ep = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total_ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long total_ep
    {
      get { return _total_ep; }
      set { _total_ep = value; }
    }
    private long _rank = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// total_ep is a separate field. Nothing here sums ep_detail into it, so the two can differ
    /// unless the sender keeps them equal.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EpDetail> _ep_detail = new global::System.Collections.Generic.List<EpDetail>();
    [global::ProtoBuf.ProtoMember(3, Name=@"ep_detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EpDetail> ep_detail
    {
      get { return _ep_detail; }
    }

    /// <summary>
    /// Each EpReward pairs an ep value with one Goods. The list keeps wire order and is not sorted
    /// by ep.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EpReward> _ep_reward = new global::System.Collections.Generic.List<EpReward>();
    [global::ProtoBuf.ProtoMember(4, Name=@"ep_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EpReward> ep_reward
    {
      get { return _ep_reward; }
    }

    /// <summary>
    /// An empty encore_puid is omitted on write, just as a zero is omitted for encore_id and
    /// encore_stage_id.
    /// </summary>
    private string _encore_puid = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"encore_puid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string encore_puid
    {
      get { return _encore_puid; }
      set { _encore_puid = value; }
    }
    /// <summary>
    /// These four encore lists sit at tags 6 to 9 of this message and are separate from the six
    /// reward lists on the enclosing PuzzleResult.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Goods> _encore_clear_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(6, Name=@"encore_clear_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> encore_clear_reward
    {
      get { return _encore_clear_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _encore_drop_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(7, Name=@"encore_drop_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> encore_drop_reward
    {
      get { return _encore_drop_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _encore_first_clear_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(8, Name=@"encore_first_clear_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> encore_first_clear_reward
    {
      get { return _encore_first_clear_reward; }
    }

    private readonly global::System.Collections.Generic.List<Goods> _encore_rank_s_reward = new global::System.Collections.Generic.List<Goods>();
    [global::ProtoBuf.ProtoMember(9, Name=@"encore_rank_s_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Goods> encore_rank_s_reward
    {
      get { return _encore_rank_s_reward; }
    }

    private long _encore_id = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"encore_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long encore_id
    {
      get { return _encore_id; }
      set { _encore_id = value; }
    }
    private long _encore_stage_id = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"encore_stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long encore_stage_id
    {
      get { return _encore_stage_id; }
      set { _encore_stage_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Each entry is independent. An entry with both strings empty and both numbers zero serializes
  /// to an empty body but still occupies one element of ep_detail.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EpDetail")]
  public class EpDetail : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private string _keys = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"keys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string keys
    {
      get { return _keys; }
      set { _keys = value; }
    }
    private long _ep = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ep
    {
      get { return _ep; }
      set { _ep = value; }
    }
    private string _label = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string label
    {
      get { return _label; }
      set { _label = value; }
    }
    private long _effect = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"effect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long effect
    {
      get { return _effect; }
      set { _effect = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a long ep with a single Goods reward. The reward is null when tag 2 is absent, so an
  /// EpReward can exist with no goods attached.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EpReward")]
  public class EpReward : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private long _ep = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ep
    {
      get { return _ep; }
      set { _ep = value; }
    }
    private Goods _reward = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Goods reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags here begin at 2. A tag-1 field that arrives on the wire has no member, so protobuf-net
  /// keeps it in extensionObject instead of dropping it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PuzzleCard")]
  public class PuzzleCard : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    private Dorvatro.Card _card = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Dorvatro.Card card
    {
      get { return _card; }
      set { _card = value; }
    }
    /// <summary>
    /// base_exp and vip_exp are separate longs. No sum of them is stored, so any total has to be
    /// computed by the reader.
    /// </summary>
    private long _base_exp = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"base_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long base_exp
    {
      get { return _base_exp; }
      set { _base_exp = value; }
    }
    private long _vip_exp = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long vip_exp
    {
      get { return _vip_exp; }
      set { _vip_exp = value; }
    }
    /// <summary>
    /// Each string is its own tag-5 record. An empty string in this list is still written and kept
    /// as an element, unlike the scalar string fields, whose empty value is omitted.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _bonus = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(5, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> bonus
    {
      get { return _bonus; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a list of RankUser entries, a separate player entry of the same type, and a long total.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ranking")]
  public class Ranking : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list keeps wire order. Nothing here sorts it by rank or score, so any ordering comes
    /// from the sender.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankUser> _ranker = new global::System.Collections.Generic.List<RankUser>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ranker", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankUser> ranker
    {
      get { return _ranker; }
    }

    /// <summary>
    /// Kept apart from ranker, so the same uid can appear in both and nothing here removes that
    /// duplicate. It is null when tag 2 is absent.
    /// </summary>
    private RankUser _player = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RankUser player
    {
      get { return _player; }
      set { _player = value; }
    }
    /// <summary>
    /// total is its own field and is not tied to ranker.Count. A page of 20 entries can carry a
    /// total of 500, or read back 0 if the field was omitted.
    /// </summary>
    private long _total = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long total
    {
      get { return _total; }
      set { _total = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
