/*
 * Defines protobuf-net message contracts for one user's records: push tokens, follows, home
 * backgrounds, items, members, member pictures, options, puzzle runs, stages and story progress.
 * Every record except Story has a companion List class whose single repeated field 1 carries many
 * records as one message. Nothing here holds logic; protobuf-net's Serializer reads each
 * ProtoMember tag and DataFormat to turn an instance into bytes and back. Every record carries a
 * uid varint, at tag 1 in all of them except FcmToken, where it sits at tag 3 behind id and token.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Dorvatro
{
  /// <summary>
  /// Serializable also allows the .NET runtime serializers, while ProtoContract with its Name gives
  /// protobuf-net the message name used when a schema is produced from these types.
  /// </summary>
  [Serializable, ProtoContract(Name = @"FcmToken")]
  public class FcmToken : IExtensible
  {
    /// <summary>
    /// Holds fields that came in on the wire with tags this class does not declare, so a
    /// read-then-write round trip can pass them on instead of dropping them.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// Passes the field by ref so Extensible can create the store lazily the first time
    /// createIfMissing is true; with false and nothing stored it hands back null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The public parameterless constructor lets protobuf-net build an empty instance before it
    /// fills members from the stream.
    /// </summary>
    public FcmToken() {}

    /// <summary>
    /// The initializer must equal the DefaultValue below: protobuf-net skips writing a member whose
    /// value equals its DefaultValue, and a reader that finds the tag absent keeps whatever the
    /// constructor left, so a mismatch would change the value across a round trip.
    /// </summary>
    private long _id = default(long);
    /// <summary>
    /// Tag numbers, not property names, identify members on the wire, so renumbering breaks reading
    /// of bytes already stored or sent; TwosComplement writes a plain varint, so tag byte 0x08 then
    /// 300 becomes 0xAC 0x02, while any negative id costs ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Strings start as the empty string rather than null, so a freshly built token reads as empty
    /// and, matching its DefaultValue, is left out of the output.
    /// </summary>
    private string _token = "";
    /// <summary>
    /// Tag 2 is length-delimited, so its key byte is (2 &lt;&lt; 3) | 2 = 0x12, followed by the
    /// UTF-8 byte count and the bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// uid sits at tag 3 here, after id and token, unlike the other records where it is tag 1.
    /// </summary>
    private long _uid = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _platform = "";
    [ProtoMember(4, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    /// <summary>
    /// status in this class is a string at tag 5; Puzzle, Stage and Story keep their status as a
    /// varint long, so the wire types differ between them.
    /// </summary>
    private string _status = "";
    [ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string status
    {
      get { return _status; }
      set { _status = value; }
    }
  }

  /// <summary>
  /// Wraps many FcmToken entries so a whole set travels as a single message rather than one message
  /// per token.
  /// </summary>
  [Serializable, ProtoContract(Name = @"FcmTokenList")]
  public class FcmTokenList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public FcmTokenList() {}

    /// <summary>
    /// The list is readonly and created up front, so the property never returns null; protobuf-net
    /// adds decoded entries into this same instance rather than assigning a new one.
    /// </summary>
    private readonly List<FcmToken> _list = new List<FcmToken>();
    /// <summary>
    /// No IsRequired or DefaultValue here: an empty list writes nothing, and each entry is written
    /// as its own length-prefixed field 1, so merging more bytes into an existing object appends
    /// entries instead of replacing them.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<FcmToken> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// One follow link per record, holding both sides as uid and follow_uid.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Follow")]
  public class Follow : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Follow() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _follow_uid = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"follow_uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long follow_uid
    {
      get { return _follow_uid; }
      set { _follow_uid = value; }
    }
    /// <summary>
    /// is_greeting is a long rather than a bool, so any varint value is accepted; this class does
    /// not restrict it to 0 or 1.
    /// </summary>
    private long _is_greeting = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"is_greeting", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long is_greeting
    {
      get { return _is_greeting; }
      set { _is_greeting = value; }
    }
    /// <summary>
    /// The date is kept as plain text; nothing in this class parses or checks its format, so
    /// callers must agree on one.
    /// </summary>
    private string _last_greeting_date = "";
    [ProtoMember(4, IsRequired = false, Name=@"last_greeting_date", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string last_greeting_date
    {
      get { return _last_greeting_date; }
      set { _last_greeting_date = value; }
    }
  }

  /// <summary>
  /// Repeated container for Follow records, built the same way as FcmTokenList.
  /// </summary>
  [Serializable, ProtoContract(Name = @"FollowList")]
  public class FollowList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public FollowList() {}

    private readonly List<Follow> _list = new List<Follow>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Follow> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// Links a uid to one home_background_id; both default to 0 and are omitted from the output at 0.
  /// </summary>
  [Serializable, ProtoContract(Name = @"HomeBackground")]
  public class HomeBackground : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public HomeBackground() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _home_background_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"home_background_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long home_background_id
    {
      get { return _home_background_id; }
      set { _home_background_id = value; }
    }
  }

  /// <summary>
  /// Repeated container for HomeBackground records under tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name = @"HomeBackgroundList")]
  public class HomeBackgroundList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public HomeBackgroundList() {}

    private readonly List<HomeBackground> _list = new List<HomeBackground>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<HomeBackground> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// An owned item line: owner, item id, count, a duration and an expiry text.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Item")]
  public class Item : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Item() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _item_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// quantity is signed; a negative count would still encode, though it takes the full ten varint
    /// bytes.
    /// </summary>
    private long _quantity = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"quantity", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    /// <summary>
    /// duration is a bare number with no unit attached in this class.
    /// </summary>
    private long _duration = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"duration", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    /// <summary>
    /// expire_date is text, like the other date fields here; an empty string is the default and is
    /// not written.
    /// </summary>
    private string _expire_date = "";
    [ProtoMember(5, IsRequired = false, Name=@"expire_date", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string expire_date
    {
      get { return _expire_date; }
      set { _expire_date = value; }
    }
  }

  /// <summary>
  /// Repeated container for Item records, read back by appending into the readonly list.
  /// </summary>
  [Serializable, ProtoContract(Name = @"ItemList")]
  public class ItemList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public ItemList() {}

    private readonly List<Item> _list = new List<Item>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Item> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// Per-user member record pairing a member_id with a chosen member_picture_id and two counters.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Member")]
  public class Member : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Member() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _member_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"member_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    private long _member_picture_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"member_picture_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long member_picture_id
    {
      get { return _member_picture_id; }
      set { _member_picture_id = value; }
    }
    /// <summary>
    /// dearpoint and name_rank are plain longs with default 0; a 0 value is indistinguishable on
    /// the wire from an absent one.
    /// </summary>
    private long _dearpoint = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"dearpoint", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long dearpoint
    {
      get { return _dearpoint; }
      set { _dearpoint = value; }
    }
    private long _name_rank = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"name_rank", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long name_rank
    {
      get { return _name_rank; }
      set { _name_rank = value; }
    }
  }

  /// <summary>
  /// Repeated container for Member records under tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MemberList")]
  public class MemberList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public MemberList() {}

    private readonly List<Member> _list = new List<Member>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Member> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// Separate record listing a member_picture_id held by a uid; Member refers to the same id name
  /// at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MemberPicture")]
  public class MemberPicture : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public MemberPicture() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Here member_picture_id is tag 2, not 3 as in Member, so the two types cannot be decoded as
    /// one another.
    /// </summary>
    private long _member_picture_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"member_picture_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long member_picture_id
    {
      get { return _member_picture_id; }
      set { _member_picture_id = value; }
    }
  }

  /// <summary>
  /// Repeated container for MemberPicture records.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MemberPictureList")]
  public class MemberPictureList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public MemberPictureList() {}

    private readonly List<MemberPicture> _list = new List<MemberPicture>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<MemberPicture> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// A user's settings as ten varint fields, tags 1 to 10; all tags stay under 16, so each key fits
  /// in one byte, for instance tag 10 gives (10 &lt;&lt; 3) | 0 = 80.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Options")]
  public class Options : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Options() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// bgm, se and voice are stored as longs with no range check in this class.
    /// </summary>
    private long _bgm = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"bgm", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long bgm
    {
      get { return _bgm; }
      set { _bgm = value; }
    }
    private long _se = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"se", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long se
    {
      get { return _se; }
      set { _se = value; }
    }
    private long _voice = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"voice", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long voice
    {
      get { return _voice; }
      set { _voice = value; }
    }
    /// <summary>
    /// The four push_ fields are independent numbers, each omitted from the output while it is 0.
    /// </summary>
    private long _push_system = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"push_system", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long push_system
    {
      get { return _push_system; }
      set { _push_system = value; }
    }
    private long _push_appointment = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"push_appointment", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long push_appointment
    {
      get { return _push_appointment; }
      set { _push_appointment = value; }
    }
    private long _push_ap = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"push_ap", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long push_ap
    {
      get { return _push_ap; }
      set { _push_ap = value; }
    }
    private long _push_guerrilla = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"push_guerrilla", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long push_guerrilla
    {
      get { return _push_guerrilla; }
      set { _push_guerrilla = value; }
    }
    /// <summary>
    /// gyro and power_saving follow the same pattern: default 0, written only when nonzero.
    /// </summary>
    private long _gyro = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"gyro", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gyro
    {
      get { return _gyro; }
      set { _gyro = value; }
    }
    private long _power_saving = default(long);
    [ProtoMember(10, IsRequired = false, Name=@"power_saving", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long power_saving
    {
      get { return _power_saving; }
      set { _power_saving = value; }
    }
  }

  /// <summary>
  /// Repeated container for Options records.
  /// </summary>
  [Serializable, ProtoContract(Name = @"OptionsList")]
  public class OptionsList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public OptionsList() {}

    private readonly List<Options> _list = new List<Options>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Options> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// One puzzle run: identity, counters, stage and round, score, remaining time and count, helper
  /// info and a start text, across thirteen tags.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Puzzle")]
  public class Puzzle : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Puzzle() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// puid is a string at tag 2 while uid stays a varint at tag 1.
    /// </summary>
    private string _puid = "";
    [ProtoMember(2, IsRequired = false, Name=@"puid", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string puid
    {
      get { return _puid; }
      set { _puid = value; }
    }
    /// <summary>
    /// status is numeric here, unlike the string status in FcmToken.
    /// </summary>
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// retry_count and continue_count start at 0 and stay off the wire until they change.
    /// </summary>
    private long _retry_count = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"retry_count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long retry_count
    {
      get { return _retry_count; }
      set { _retry_count = value; }
    }
    private long _continue_count = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"continue_count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long continue_count
    {
      get { return _continue_count; }
      set { _continue_count = value; }
    }
    private long _stage_id = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"stage_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long stage_id
    {
      get { return _stage_id; }
      set { _stage_id = value; }
    }
    private long _round_id = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"round_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long round_id
    {
      get { return _round_id; }
      set { _round_id = value; }
    }
    private long _score = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    private long _remain_second = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"remain_second", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long remain_second
    {
      get { return _remain_second; }
      set { _remain_second = value; }
    }
    private long _remain_count = default(long);
    [ProtoMember(10, IsRequired = false, Name=@"remain_count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long remain_count
    {
      get { return _remain_count; }
      set { _remain_count = value; }
    }
    /// <summary>
    /// helper_uid and helper_use are separate fields; this class does not tie one to the other, so
    /// either can be set alone.
    /// </summary>
    private long _helper_uid = default(long);
    [ProtoMember(11, IsRequired = false, Name=@"helper_uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long helper_uid
    {
      get { return _helper_uid; }
      set { _helper_uid = value; }
    }
    private long _helper_use = default(long);
    [ProtoMember(12, IsRequired = false, Name=@"helper_use", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long helper_use
    {
      get { return _helper_use; }
      set { _helper_use = value; }
    }
    /// <summary>
    /// started_at is text at tag 13, the highest tag in this class, still under 16 so its key stays
    /// one byte.
    /// </summary>
    private string _started_at = "";
    [ProtoMember(13, IsRequired = false, Name=@"started_at", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string started_at
    {
      get { return _started_at; }
      set { _started_at = value; }
    }
  }

  /// <summary>
  /// Repeated container for Puzzle records.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PuzzleList")]
  public class PuzzleList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public PuzzleList() {}

    private readonly List<Puzzle> _list = new List<Puzzle>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Puzzle> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// Per-user stage result: stage id, status, score and rank, all varints defaulting to 0.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Stage")]
  public class Stage : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Stage() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _stage_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"stage_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long stage_id
    {
      get { return _stage_id; }
      set { _stage_id = value; }
    }
    /// <summary>
    /// With IsRequired false, a status of 0 is never written, and a missing tag reads back as 0.
    /// </summary>
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    private long _score = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    private long _rank = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
  }

  /// <summary>
  /// Repeated container for Stage records under tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name = @"StageList")]
  public class StageList : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public StageList() {}

    private readonly List<Stage> _list = new List<Stage>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Stage> list
    {
      get { return _list; }
    }
  }

  /// <summary>
  /// Per-user story progress with a status and three choice values.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Story")]
  public class Story : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    public Story() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _story_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"story_id", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long story_id
    {
      get { return _story_id; }
      set { _story_id = value; }
    }
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// The three choices sit at tags 4 to 6 as separate longs, not a repeated field, so adding a
    /// fourth means a new tag rather than a longer list.
    /// </summary>
    private long _choice_1 = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"choice_1", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long choice_1
    {
      get { return _choice_1; }
      set { _choice_1 = value; }
    }
    private long _choice_2 = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"choice_2", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long choice_2
    {
      get { return _choice_2; }
      set { _choice_2 = value; }
    }
    private long _choice_3 = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"choice_3", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long choice_3
    {
      get { return _choice_3; }
      set { _choice_3 = value; }
    }
  }

}
