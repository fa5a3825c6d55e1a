/*
 * Describes a large snapshot message for protobuf-net with 33 numbered fields, mixing single
 * nested messages, long counters and repeated lists of records from the Dorvatro and Pmisc
 * namespaces. Singular fields sit behind get/set properties. Every repeated field is a readonly
 * List created with the object and exposed through a getter only, so deserialization fills that
 * same list instead of replacing it. The nested UnlockStoriesEntry type supplies the key/value
 * pairs for field 24. Unknown fields at both levels go to per-instance extension objects and are
 * kept across a read and a rewrite.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The StoredData message as ProtoSerializer reads and writes it: fields 1 to 33. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"StoredData")]
  public partial class StoredData : IExtensible
  {
    public StoredData() {}

    /// <summary>
    /// Repeated fields carry no IsRequired or DefaultValue. Reading adds one element per occurrence
    /// of field 1, so merging into an already filled instance adds to the existing strings rather
    /// than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _clear = new global::System.Collections.Generic.List<string>();
    [ProtoMember(1, Name=@"clear", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<string> clear
    {
      get { return _clear; }
    }
    /// <summary>
    /// Each message-typed single field starts null and stays null when its number is missing from
    /// the input, so user, currency, puzzle, appointment and options must all be null-checked
    /// before use.
    /// </summary>
    private global::Dorvatro.User _user = null;
    [ProtoMember(2, IsRequired = false, Name=@"user", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.User user
    {
      get { return _user; }
      set { _user = value; }
    }
    private global::Dorvatro.Currency _currency = null;
    [ProtoMember(3, IsRequired = false, Name=@"currency", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.Currency currency
    {
      get { return _currency; }
      set { _currency = value; }
    }
    private global::Dorvatro.Puzzle _puzzle = null;
    [ProtoMember(4, IsRequired = false, Name=@"puzzle", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.Puzzle puzzle
    {
      get { return _puzzle; }
      set { _puzzle = value; }
    }
    private global::Dorvatro.Appointment _appointment = null;
    [ProtoMember(5, IsRequired = false, Name=@"appointment", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.Appointment appointment
    {
      get { return _appointment; }
      set { _appointment = value; }
    }
    private global::Dorvatro.Options _options = null;
    [ProtoMember(6, IsRequired = false, Name=@"options", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.Options options
    {
      get { return _options; }
      set { _options = value; }
    }
    /// <summary>
    /// Initialized at construction and never reassigned, so the list is never null; to empty it,
    /// call Clear, because there is no setter to swap in a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Member> _member = new global::System.Collections.Generic.List<global::Dorvatro.Member>();
    [ProtoMember(7, Name=@"member", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Member> member
    {
      get { return _member; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Unit> _unit = new global::System.Collections.Generic.List<global::Dorvatro.Unit>();
    [ProtoMember(8, Name=@"unit", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Unit> unit
    {
      get { return _unit; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Chapter> _chapter = new global::System.Collections.Generic.List<global::Dorvatro.Chapter>();
    [ProtoMember(9, Name=@"chapter", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Chapter> chapter
    {
      get { return _chapter; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Stage> _stage = new global::System.Collections.Generic.List<global::Dorvatro.Stage>();
    [ProtoMember(10, Name=@"stage", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Stage> stage
    {
      get { return _stage; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Card> _card = new global::System.Collections.Generic.List<global::Dorvatro.Card>();
    [ProtoMember(11, Name=@"card", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Card> card
    {
      get { return _card; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Item> _item = new global::System.Collections.Generic.List<global::Dorvatro.Item>();
    [ProtoMember(12, Name=@"item", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Item> item
    {
      get { return _item; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.MemberPicture> _member_picture = new global::System.Collections.Generic.List<global::Dorvatro.MemberPicture>();
    [ProtoMember(13, Name=@"member_picture", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.MemberPicture> member_picture
    {
      get { return _member_picture; }
    }
    /// <summary>
    /// The element type comes from the Pmisc namespace, as do gacha_history, shop_stock and
    /// shop_fragment_lock; each element is encoded as its own length-delimited sub-message, the
    /// same as in the Dorvatro lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Pmisc.MemberDearpoint> _member_dearpoint = new global::System.Collections.Generic.List<global::Pmisc.MemberDearpoint>();
    [ProtoMember(14, Name=@"member_dearpoint", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Pmisc.MemberDearpoint> member_dearpoint
    {
      get { return _member_dearpoint; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.HomeBackground> _home_background = new global::System.Collections.Generic.List<global::Dorvatro.HomeBackground>();
    [ProtoMember(15, Name=@"home_background", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.HomeBackground> home_background
    {
      get { return _home_background; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Book> _book = new global::System.Collections.Generic.List<global::Dorvatro.Book>();
    [ProtoMember(16, Name=@"book", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Book> book
    {
      get { return _book; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Story> _story = new global::System.Collections.Generic.List<global::Dorvatro.Story>();
    [ProtoMember(17, Name=@"story", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Story> story
    {
      get { return _story; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.CardStory> _card_story = new global::System.Collections.Generic.List<global::Dorvatro.CardStory>();
    [ProtoMember(18, Name=@"card_story", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.CardStory> card_story
    {
      get { return _card_story; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Vip> _vip = new global::System.Collections.Generic.List<global::Dorvatro.Vip>();
    [ProtoMember(19, Name=@"vip", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Vip> vip
    {
      get { return _vip; }
    }
    private readonly global::System.Collections.Generic.List<global::Pmisc.GachaHistory> _gacha_history = new global::System.Collections.Generic.List<global::Pmisc.GachaHistory>();
    [ProtoMember(20, Name=@"gacha_history", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Pmisc.GachaHistory> gacha_history
    {
      get { return _gacha_history; }
    }
    private readonly global::System.Collections.Generic.List<global::Pmisc.ShopStock> _shop_stock = new global::System.Collections.Generic.List<global::Pmisc.ShopStock>();
    [ProtoMember(21, Name=@"shop_stock", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Pmisc.ShopStock> shop_stock
    {
      get { return _shop_stock; }
    }
    /// <summary>
    /// A single Pmisc message at field 22, placed between two runs of repeated fields; its position
    /// in the class does not affect the encoding, only its number does.
    /// </summary>
    private global::Pmisc.ShopFragmentLock _shop_fragment_lock = null;
    [ProtoMember(22, IsRequired = false, Name=@"shop_fragment_lock", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Pmisc.ShopFragmentLock shop_fragment_lock
    {
      get { return _shop_fragment_lock; }
      set { _shop_fragment_lock = value; }
    }
    /// <summary>
    /// Counters like this one are plain longs with no range checks. A stored 0 is not written, so a
    /// reader cannot tell an explicit zero from an absent field, and negative values take ten bytes
    /// under TwosComplement.
    /// </summary>
    private long _present_count = default(long);
    [ProtoMember(23, IsRequired = false, Name=@"present_count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long present_count
    {
      get { return _present_count; }
      set { _present_count = value; }
    }
    /// <summary>
    /// Repeated key/value entries with the same wire shape protobuf uses for a map with 64-bit keys
    /// and values. Because this is a List, it keeps every entry in arrival order, including two
    /// entries with the same key, so any lookup must decide which one wins.
    /// </summary>
    private readonly global::System.Collections.Generic.List<StoredData.UnlockStoriesEntry> _unlock_stories = new global::System.Collections.Generic.List<StoredData.UnlockStoriesEntry>();
    [ProtoMember(24, Name=@"unlock_stories", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<StoredData.UnlockStoriesEntry> unlock_stories
    {
      get { return _unlock_stories; }
    }
    private long _review = default(long);
    [ProtoMember(25, IsRequired = false, Name=@"review", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long review
    {
      get { return _review; }
      set { _review = value; }
    }
    private long _login_bonus_flag = default(long);
    [ProtoMember(26, IsRequired = false, Name=@"login_bonus_flag", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long login_bonus_flag
    {
      get { return _login_bonus_flag; }
      set { _login_bonus_flag = value; }
    }
    private long _news_latest_id = default(long);
    [ProtoMember(27, IsRequired = false, Name=@"news_latest_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long news_latest_id
    {
      get { return _news_latest_id; }
      set { _news_latest_id = value; }
    }
    private long _news_unread_count = default(long);
    [ProtoMember(28, IsRequired = false, Name=@"news_unread_count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long news_unread_count
    {
      get { return _news_unread_count; }
      set { _news_unread_count = value; }
    }
    /// <summary>
    /// ChallengeDoneCount is resolved in the Proto namespace, unlike the other nested messages,
    /// which name Dorvatro or Pmisc explicitly; it stays null until field 29 is read or assigned.
    /// </summary>
    private ChallengeDoneCount _challenge_done = null;
    [ProtoMember(29, IsRequired = false, Name=@"challenge_done", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ChallengeDoneCount challenge_done
    {
      get { return _challenge_done; }
      set { _challenge_done = value; }
    }
    /// <summary>
    /// Fields 30 and 31 are two independent lists; nothing in this class links an EncorePuzzle
    /// entry to an Encore entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::Dorvatro.EncorePuzzle> _encore_puzzle = new global::System.Collections.Generic.List<global::Dorvatro.EncorePuzzle>();
    [ProtoMember(30, Name=@"encore_puzzle", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.EncorePuzzle> encore_puzzle
    {
      get { return _encore_puzzle; }
    }
    private readonly global::System.Collections.Generic.List<global::Dorvatro.Encore> _encore = new global::System.Collections.Generic.List<global::Dorvatro.Encore>();
    [ProtoMember(31, Name=@"encore", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Dorvatro.Encore> encore
    {
      get { return _encore; }
    }
    /// <summary>
    /// Repeated scalar longs, written one tag per element because IsPacked is not set; duplicate
    /// ids are kept as they arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _func_tutorial_ids = new global::System.Collections.Generic.List<long>();
    [ProtoMember(32, Name=@"func_tutorial_ids", DataFormat = DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> func_tutorial_ids
    {
      get { return _func_tutorial_ids; }
    }
    /// <summary>
    /// Field 33 is the highest number in use and 1 to 33 are all taken, so a new field needs 34 or
    /// above for existing data to keep decoding as before.
    /// </summary>
    private long _received_greeting_count = default(long);
    [ProtoMember(33, IsRequired = false, Name=@"received_greeting_count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long received_greeting_count
    {
      get { return _received_greeting_count; }
      set { _received_greeting_count = value; }
    }

  /// <summary>
  /// The UnlockStoriesEntry message as ProtoSerializer reads and writes it: fields 1 to 2. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"UnlockStoriesEntry")]
  public partial class UnlockStoriesEntry : IExtensible
  {
    /// <summary>
    /// Declared inside StoredData, so its full name is StoredData.UnlockStoriesEntry, the type used
    /// by field 24. Its field numbers start again at 1 and do not collide with the outer fields.
    /// </summary>
    public UnlockStoriesEntry() {}

    /// <summary>
    /// key is field 1 and value is field 2, the layout of a protobuf map entry. Both default to 0,
    /// so a pair with key 0 and value 5 writes only the value, and it still decodes back to key 0,
    /// value 5.
    /// </summary>
    private long _key = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// Inside the setter, value refers to the incoming argument rather than this property, so
    /// _value = value stores the argument; reading the property there would need this.value.
    /// </summary>
    private long _value = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Separate from StoredData's own extension object, so unknown fields inside an entry stay with
    /// that entry.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    /// <summary>
    /// Belongs to StoredData itself even though it is declared after the nested class; it keeps
    /// unknown top-level fields, such as numbers above 33, through a read and a rewrite.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
