/*
 * Defines protobuf-net message contracts for three record kinds, Stage, Story and StoryGroup, plus
 * StageList and StoryList wrappers that each carry one repeated field of records under tag 1.
 * Every class implements IExtensible, so when a stream holds a tag a class does not declare, that
 * field is kept in a lazily created extension object and written back out on reserialization
 * instead of being dropped. Each scalar member pairs a numbered ProtoMember with a DefaultValue
 * that equals its backing field's initializer, so a member left at zero or the empty string is not
 * written and reads back as that same value. The classes only hold data: nothing here parses the
 * date strings, checks ranges, or resolves the ids that point from one record to another.
 */
namespace Quanonia
{

	/// <summary>
	/// Stage record with 37 optional members on tags 1 through 37. On the wire a member is known by
	/// its tag number, not its C# name, so renaming a property leaves existing payloads readable,
	/// but renumbering or reusing a tag makes old data decode into the wrong member. Name=@"Stage"
	/// is the contract name protobuf-net uses when it emits schema text; it does not change the
	/// binary encoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Stage")]
  public class Stage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds any fields whose tags this class does not declare, for example a tag 38 written by a
    /// wider schema. It stays null until protobuf-net asks for it with createIfMissing set to true,
    /// so a message made only of known fields carries no extra object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// TwosComplement on a long makes this a plain varint int64. A small positive id such as
		/// 150 takes two bytes after the tag, while any negative value is sign-extended to 64 bits
		/// and takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The initializer has to match the DefaultValue above. protobuf-net skips writing a value
    /// equal to the declared default, and when a tag is absent on read it leaves the field as it
    /// was. If the two differed, a value equal to the attribute would be skipped on write and then
    /// come back as the initializer.
    /// </summary>
    private long _id = default(long);
		/// <summary>
		/// DataFormat.Default on a string means length-prefixed UTF-8; because the declared default
		/// is "", an empty name adds no bytes to the message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Starts as "" rather than null, so a new Stage, or one decoded from a stream without tag 2,
    /// gives readers an empty name.
    /// </summary>
    private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _type = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tutorial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long tutorial
    {
      get { return _tutorial; }
      set { _tutorial = value; }
    }
    private long _tutorial = default(long);
		/// <summary>
		/// x and y are independent doubles on tags 5 and 6, with no bounds or relation enforced
		/// here. Since the default is 0.0, a coordinate of exactly zero is not written and reads
		/// back as 0.0, the same as a Stage that never set it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double x
    {
      get { return _x; }
      set { _x = value; }
    }
    private double _x = default(double);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double y
    {
      get { return _y; }
      set { _y = value; }
    }
    private double _y = default(double);
		/// <summary>
		/// Free text on tag 7, carried as is; its length and content are not checked.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string information
    {
      get { return _information; }
      set { _information = value; }
    }
    private string _information = "";
		/// <summary>
		/// advantage1 to advantage5 are five separate members on consecutive tags 8 to 12, not a
		/// repeated field. A reader that wants all of them reads the five properties one by one,
		/// and an unused slot holds 0 and costs nothing on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"advantage1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long advantage1
    {
      get { return _advantage1; }
      set { _advantage1 = value; }
    }
    private long _advantage1 = default(long);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"advantage2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long advantage2
    {
      get { return _advantage2; }
      set { _advantage2 = value; }
    }
    private long _advantage2 = default(long);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"advantage3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long advantage3
    {
      get { return _advantage3; }
      set { _advantage3 = value; }
    }
    private long _advantage3 = default(long);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"advantage4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long advantage4
    {
      get { return _advantage4; }
      set { _advantage4 = value; }
    }
    private long _advantage4 = default(long);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"advantage5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long advantage5
    {
      get { return _advantage5; }
      set { _advantage5 = value; }
    }
    private long _advantage5 = default(long);
		/// <summary>
		/// A bare id value: the class keeps no reference to a chapter object and does not check
		/// that the id exists.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long chapter_id
    {
      get { return _chapter_id; }
      set { _chapter_id = value; }
    }
    private long _chapter_id = default(long);
		/// <summary>
		/// Held as a plain long, so any chain of Stages linked through this value exists only in
		/// the data. The default 0 is not written, so it cannot be told apart from "not set".
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"unlock_stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long unlock_stage_id
    {
      get { return _unlock_stage_id; }
      set { _unlock_stage_id = value; }
    }
    private long _unlock_stage_id = default(long);
		/// <summary>
		/// The three secret_ members on tags 15 to 17 are independent longs; no rule here ties the
		/// condition or member id to the unlock type, so any combination decodes as written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"secret_unlock_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long secret_unlock_type
    {
      get { return _secret_unlock_type; }
      set { _secret_unlock_type = value; }
    }
    private long _secret_unlock_type = default(long);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"secret_member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long secret_member_id
    {
      get { return _secret_member_id; }
      set { _secret_member_id = value; }
    }
    private long _secret_member_id = default(long);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"secret_unlock_condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long secret_unlock_condition
    {
      get { return _secret_unlock_condition; }
      set { _secret_unlock_condition = value; }
    }
    private long _secret_unlock_condition = default(long);
		/// <summary>
		/// Five separate values on tags 18 to 22. The class keeps no order between them, so a
		/// payload with rank_score_s below rank_score_a still decodes and round-trips unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"rank_score_s", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank_score_s
    {
      get { return _rank_score_s; }
      set { _rank_score_s = value; }
    }
    private long _rank_score_s = default(long);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"rank_score_a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank_score_a
    {
      get { return _rank_score_a; }
      set { _rank_score_a = value; }
    }
    private long _rank_score_a = default(long);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"rank_score_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank_score_b
    {
      get { return _rank_score_b; }
      set { _rank_score_b = value; }
    }
    private long _rank_score_b = default(long);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"rank_score_c", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank_score_c
    {
      get { return _rank_score_c; }
      set { _rank_score_c = value; }
    }
    private long _rank_score_c = default(long);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"rank_score_d", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank_score_d
    {
      get { return _rank_score_d; }
      set { _rank_score_d = value; }
    }
    private long _rank_score_d = default(long);
		/// <summary>
		/// The reward ids on tags 23 to 28 are plain longs; 0 is the unset value and is omitted, so
		/// a stage with only a clear reward writes just tag 25 of this group.
		/// </summary>
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"firstclear_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long firstclear_reward_id
    {
      get { return _firstclear_reward_id; }
      set { _firstclear_reward_id = value; }
    }
    private long _firstclear_reward_id = default(long);
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"rank_s_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long rank_s_reward_id
    {
      get { return _rank_s_reward_id; }
      set { _rank_s_reward_id = value; }
    }
    private long _rank_s_reward_id = default(long);
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"clear_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long clear_reward_id
    {
      get { return _clear_reward_id; }
      set { _clear_reward_id = value; }
    }
    private long _clear_reward_id = default(long);
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"drop_reward1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long drop_reward1_id
    {
      get { return _drop_reward1_id; }
      set { _drop_reward1_id = value; }
    }
    private long _drop_reward1_id = default(long);
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"drop_reward2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long drop_reward2_id
    {
      get { return _drop_reward2_id; }
      set { _drop_reward2_id = value; }
    }
    private long _drop_reward2_id = default(long);
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"drop_reward3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long drop_reward3_id
    {
      get { return _drop_reward3_id; }
      set { _drop_reward3_id = value; }
    }
    private long _drop_reward3_id = default(long);
		/// <summary>
		/// exp and card_exp are stored as given, with no scaling or sign check; a negative amount
		/// encodes in ten bytes like any negative int64 varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private long _exp = default(long);
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"card_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_exp
    {
      get { return _card_exp; }
      set { _card_exp = value; }
    }
    private long _card_exp = default(long);
		/// <summary>
		/// A double that is carried unchanged; no multiplication happens here. A coefficient of
		/// exactly 0.0 is omitted on write, like the other defaults.
		/// </summary>
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"ep_coefficient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double ep_coefficient
    {
      get { return _ep_coefficient; }
      set { _ep_coefficient = value; }
    }
    private double _ep_coefficient = default(double);
		/// <summary>
		/// Sent as one string on tag 32, not as a repeated field of ids. Any list it encodes has to
		/// be split by whoever reads it, and "" is the unset state.
		/// </summary>
		[global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"encore_stage_group_ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string encore_stage_group_ids
    {
      get { return _encore_stage_group_ids; }
      set { _encore_stage_group_ids = value; }
    }
    private string _encore_stage_group_ids = "";
		/// <summary>
		/// publish_date through close_time, on tags 33 to 37, travel as text. No format is checked
		/// here, so comparing or parsing them is left to the reader, and "" means unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"publish_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string publish_date
    {
      get { return _publish_date; }
      set { _publish_date = value; }
    }
    private string _publish_date = "";
		[global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _open_date = "";
		[global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    private string _close_date = "";
		[global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_time
    {
      get { return _open_time; }
      set { _open_time = value; }
    }
    private string _open_time = "";
		[global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_time
    {
      get { return _close_time; }
      set { _close_time = value; }
    }
    private string _close_time = "";
    /// <summary>
    /// Explicit IExtensible implementation. Extensible.GetExtensionObject takes the field by ref so
    /// it can create a new extension object and store it in place when createIfMissing is true.
    /// Otherwise it returns the object already held, or null if there is none.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// Wrapper whose only declared field is tag 1, a repeated Stage. Each element is written as its
	/// own length-delimited sub-message in list order, and decoding adds elements in the order they
	/// appear in the stream.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StageList")]
  public class StageList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same role as in Stage: it keeps undeclared tags, so a list message from a wider schema keeps
    /// its extra fields across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// There is no DefaultValue for the list. An empty list writes nothing, and a stream
		/// without tag 1 decodes to an empty list, not null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Stage> list
    {
      get { return _list; }
    }
    /// <summary>
    /// Readonly and exposed only through a getter, so callers and the deserializer fill this one
    /// instance with Add. Because protobuf-net appends to an existing list, merging a stream into a
    /// StageList that already holds two items keeps those two and adds the decoded ones after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Stage> _list = new global::System.Collections.Generic.List<Stage>();
    /// <summary>
    /// Same lazy extension lookup as in Stage, working on this wrapper's own field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// Story record with 19 optional members on tags 1 to 19. As in Stage, each member stands
	/// alone, so a Story decoded from a stream without, for example, tag 9 just keeps prev_id at 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Story")]
  public class Story : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Plain varint int64 like Stage.id; positive values stay compact and negatives take ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _id = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"story_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long story_type
    {
      get { return _story_type; }
      set { _story_type = value; }
    }
    private long _story_type = default(long);
		/// <summary>
		/// chapter is text on tag 3, while Stage carries its chapter as the long chapter_id. These
		/// classes do no conversion between the two forms.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string chapter
    {
      get { return _chapter; }
      set { _chapter = value; }
    }
    private string _chapter = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _title = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"media_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long media_type
    {
      get { return _media_type; }
      set { _media_type = value; }
    }
    private long _media_type = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    private long _feature_id = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private long _target_id = default(long);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sort_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sort_id
    {
      get { return _sort_id; }
      set { _sort_id = value; }
    }
    private long _sort_id = default(long);
		/// <summary>
		/// A bare id pointing at another Story. Nothing here checks that it exists or that the
		/// links are free of cycles, and 0 is both the default and the value that is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"prev_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long prev_id
    {
      get { return _prev_id; }
      set { _prev_id = value; }
    }
    private long _prev_id = default(long);
		/// <summary>
		/// card_lv, awakening_type, limitbreak_rank and dear_point on tags 10 to 13 are
		/// unconstrained longs; values outside whatever range the data expects still decode
		/// unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"card_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_lv
    {
      get { return _card_lv; }
      set { _card_lv = value; }
    }
    private long _card_lv = default(long);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"awakening_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awakening_type
    {
      get { return _awakening_type; }
      set { _awakening_type = value; }
    }
    private long _awakening_type = default(long);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"limitbreak_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank
    {
      get { return _limitbreak_rank; }
      set { _limitbreak_rank = value; }
    }
    private long _limitbreak_rank = default(long);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"dear_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dear_point
    {
      get { return _dear_point; }
      set { _dear_point = value; }
    }
    private long _dear_point = default(long);
		/// <summary>
		/// media_id on tag 14 sits apart from media_type on tag 5; nothing here ties the two
		/// together.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"media_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long media_id
    {
      get { return _media_id; }
      set { _media_id = value; }
    }
    private long _media_id = default(long);
		/// <summary>
		/// has_choice is a long on the wire, not a bool, so values such as 2 or -1 decode
		/// unchanged. Only 0, the default, is left out on write.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"has_choice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long has_choice
    {
      get { return _has_choice; }
      set { _has_choice = value; }
    }
    private long _has_choice = default(long);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"name_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long name_rank
    {
      get { return _name_rank; }
      set { _name_rank = value; }
    }
    private long _name_rank = default(long);
		/// <summary>
		/// The three date strings on tags 17 to 19 mirror Stage's date members: raw text with no
		/// format enforced, and "" means unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"publish_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string publish_date
    {
      get { return _publish_date; }
      set { _publish_date = value; }
    }
    private string _publish_date = "";
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _open_date = "";
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    private string _close_date = "";
    /// <summary>
    /// Explicit IExtensible hook for Story; it follows the same create-on-demand rule through the
    /// ref field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// List wrapper for Story with the same shape as StageList: one repeated field on tag 1, and
	/// each element is its own sub-message in order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryList")]
  public class StoryList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// As with StageList, an empty list writes nothing, and a missing tag 1 reads back as an
		/// empty list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Story> list
    {
      get { return _list; }
    }
    /// <summary>
    /// A single readonly instance that decoding appends to, so merging into a StoryList that
    /// already has items grows it instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Story> _list = new global::System.Collections.Generic.List<Story>();
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	/// <summary>
	/// StoryGroup record on tags 1 to 26: id, name, member_cnt and card_id, then twenty fixed
	/// member slots, then two date strings. Like the other contracts, it declares IExtensible so
	/// unknown tags survive a round trip.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StoryGroup")]
  public class StoryGroup : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Extension storage for StoryGroup; it is null until protobuf-net needs to keep an undeclared
    /// tag.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _id = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _name = "";
		/// <summary>
		/// Stored separately from the member slots below. Nothing in this class keeps it equal to
		/// the number of non-zero slots: a group with member1 and member2 set and member_cnt 5
		/// round-trips unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"member_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member_cnt
    {
      get { return _member_cnt; }
      set { _member_cnt = value; }
    }
    private long _member_cnt = default(long);
		/// <summary>
		/// card_id on tag 4 is a plain long with no link checked to any other record.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    private long _card_id = default(long);
		/// <summary>
		/// member1 through member20 take tags 5 to 24, one per slot. An empty slot is 0 and is not
		/// written, so a group with three members sends only three of these twenty fields. Slots do
		/// not need to be filled in order; member7 can be set while member2 is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"member1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member1
    {
      get { return _member1; }
      set { _member1 = value; }
    }
    private long _member1 = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"member2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member2
    {
      get { return _member2; }
      set { _member2 = value; }
    }
    private long _member2 = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"member3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member3
    {
      get { return _member3; }
      set { _member3 = value; }
    }
    private long _member3 = default(long);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"member4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member4
    {
      get { return _member4; }
      set { _member4 = value; }
    }
    private long _member4 = default(long);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"member5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member5
    {
      get { return _member5; }
      set { _member5 = value; }
    }
    private long _member5 = default(long);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"member6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member6
    {
      get { return _member6; }
      set { _member6 = value; }
    }
    private long _member6 = default(long);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"member7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member7
    {
      get { return _member7; }
      set { _member7 = value; }
    }
    private long _member7 = default(long);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"member8", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member8
    {
      get { return _member8; }
      set { _member8 = value; }
    }
    private long _member8 = default(long);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"member9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member9
    {
      get { return _member9; }
      set { _member9 = value; }
    }
    private long _member9 = default(long);
		/// <summary>
		/// member10 on tag 14 behaves like every other slot; the tag numbers run in step with the
		/// slot index, offset by four.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"member10", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member10
    {
      get { return _member10; }
      set { _member10 = value; }
    }
    private long _member10 = default(long);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"member11", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member11
    {
      get { return _member11; }
      set { _member11 = value; }
    }
    private long _member11 = default(long);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"member12", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member12
    {
      get { return _member12; }
      set { _member12 = value; }
    }
    private long _member12 = default(long);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"member13", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member13
    {
      get { return _member13; }
      set { _member13 = value; }
    }
    private long _member13 = default(long);
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"member14", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member14
    {
      get { return _member14; }
      set { _member14 = value; }
    }
    private long _member14 = default(long);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"member15", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member15
    {
      get { return _member15; }
      set { _member15 = value; }
    }
    private long _member15 = default(long);
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"member16", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member16
    {
      get { return _member16; }
      set { _member16 = value; }
    }
    private long _member16 = default(long);
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"member17", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member17
    {
      get { return _member17; }
      set { _member17 = value; }
    }
    private long _member17 = default(long);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"member18", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member18
    {
      get { return _member18; }
      set { _member18 = value; }
    }
    private long _member18 = default(long);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"member19", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member19
    {
      get { return _member19; }
      set { _member19 = value; }
    }
    private long _member19 = default(long);
		/// <summary>
		/// member20 on tag 24 is the last slot, and open_date and close_date follow on 25 and 26. A
		/// new slot would need a tag past 26, because 25 is already taken.
		/// </summary>
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"member20", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member20
    {
      get { return _member20; }
      set { _member20 = value; }
    }
    private long _member20 = default(long);
		/// <summary>
		/// Raw date text with "" as the unset value. No check here keeps open_date before
		/// close_date.
		/// </summary>
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _open_date = "";
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    private string _close_date = "";
    /// <summary>
    /// Explicit IExtensible hook for StoryGroup, passing its own extension field by ref so the
    /// helper can create it when asked.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
