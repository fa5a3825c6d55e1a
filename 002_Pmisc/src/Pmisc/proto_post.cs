/*
 * Defines the protobuf-net message contracts for bulletin-board data: topic records in a full form
 * and a shorter "free" form, replies, posts, and list wrappers that carry repeated entries of
 * each, with paging counts on the topic list. Each class maps its public properties to fixed field
 * numbers through ProtoMember attributes. The ProtoSerializer Read and Write overloads use those
 * same numbers, so the number, not the property name, is what goes on the wire. Every scalar
 * starts at 0 or the empty string, and a value equal to that default is left out when written.
 * Each class also keeps an extension object that holds fields it does not declare, so those fields
 * survive a read followed by a write.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace Pmisc
{
  [global::System.Serializable, ProtoContract(Name=@"BbsTopic")]
  public partial class BbsTopic : IExtensible
  {
    /// <summary>
    /// BbsTopic carries nine fields, numbered 1 to 9 in declaration order. Six are longs and three
    /// are strings (title, author_name, updated_at).
    /// </summary>
    private long _id = default(long);
    /// <summary>
    /// TwosComplement encodes the long as a plain varint, without zigzag. Small positive ids stay
    /// short (150 takes two bytes), while any negative value takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _post_by = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"post_by", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long post_by
    {
      get { return _post_by; }
      set { _post_by = value; }
    }
    /// <summary>
    /// String fields start as "" rather than null, so a new instance never exposes a null title.
    /// The reader only overwrites the field with a non-null string.
    /// </summary>
    private string _title = "";
    [ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _author_name = "";
    [ProtoMember(4, IsRequired = false, Name=@"author_name", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string author_name
    {
      get { return _author_name; }
      set { _author_name = value; }
    }
    private long _num_posts = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"num_posts", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long num_posts
    {
      get { return _num_posts; }
      set { _num_posts = value; }
    }
    /// <summary>
    /// is_bookmark, is_corrected and has_reply are longs, not bools. Any value other than 0 is
    /// written as is, and 0 is omitted.
    /// </summary>
    private long _is_bookmark = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"is_bookmark", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_bookmark
    {
      get { return _is_bookmark; }
      set { _is_bookmark = value; }
    }
    private long _is_corrected = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"is_corrected", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_corrected
    {
      get { return _is_corrected; }
      set { _is_corrected = value; }
    }
    private long _has_reply = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"has_reply", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long has_reply
    {
      get { return _has_reply; }
      set { _has_reply = value; }
    }
    /// <summary>
    /// updated_at is kept as text. No parsing or format check happens in these classes or in the
    /// serializer.
    /// </summary>
    private string _updated_at = "";
    [ProtoMember(9, IsRequired = false, Name=@"updated_at", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string updated_at
    {
      get { return _updated_at; }
      set { _updated_at = value; }
    }
    /// <summary>
    /// Holds fields whose numbers this class does not declare, gathered by the reader's
    /// AppendExtensionData and written back by the writer. It stays null until something is stored.
    /// </summary>
    private IExtension _extensionObject;
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls. With createIfMissing true the extension
    /// object is created on first need; with false, the stored reference, possibly null, is
    /// returned as is.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsTopicFree")]
  public partial class BbsTopicFree : IExtensible
  {
    /// <summary>
    /// BbsTopicFree holds a subset of BbsTopic's properties, but the numbering differs. Here 4 is
    /// num_posts and 5 is is_corrected, whereas in BbsTopic 4 is author_name and 5 is num_posts, so
    /// the two payloads are not interchangeable.
    /// </summary>
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _post_by = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"post_by", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long post_by
    {
      get { return _post_by; }
      set { _post_by = value; }
    }
    private string _title = "";
    [ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private long _num_posts = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"num_posts", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long num_posts
    {
      get { return _num_posts; }
      set { _num_posts = value; }
    }
    private long _is_corrected = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"is_corrected", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_corrected
    {
      get { return _is_corrected; }
      set { _is_corrected = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsReply")]
  public partial class BbsReply : IExtensible
  {
    /// <summary>
    /// BbsReply is three longs: uid, topic_id and bbs_type, numbered 1 to 3.
    /// </summary>
    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _topic_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"topic_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long topic_id
    {
      get { return _topic_id; }
      set { _topic_id = value; }
    }
    private long _bbs_type = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"bbs_type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bbs_type
    {
      get { return _bbs_type; }
      set { _bbs_type = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsPostMember")]
  public partial class BbsPostMember : IExtensible
  {
    /// <summary>
    /// BbsPostMember and BbsPostFree declare the same eight numbers with the same types and
    /// formats. Bytes written for one therefore decode as the other with identical values.
    /// </summary>
    private long _topic_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"topic_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long topic_id
    {
      get { return _topic_id; }
      set { _topic_id = value; }
    }
    private long _seq = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private long _uid = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// message is the only string in the post record. Null and "" are both omitted on write, so
    /// either comes back as "".
    /// </summary>
    private string _message = "";
    [ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private long _reply_seq = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"reply_seq", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reply_seq
    {
      get { return _reply_seq; }
      set { _reply_seq = value; }
    }
    private long _reply_uid = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"reply_uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reply_uid
    {
      get { return _reply_uid; }
      set { _reply_uid = value; }
    }
    /// <summary>
    /// is_deleted is a long marker and is only written when non-zero. The types here do no
    /// filtering on it.
    /// </summary>
    private long _is_deleted = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"is_deleted", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_deleted
    {
      get { return _is_deleted; }
      set { _is_deleted = value; }
    }
    private long _is_corrected = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"is_corrected", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_corrected
    {
      get { return _is_corrected; }
      set { _is_corrected = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsPostFree")]
  public partial class BbsPostFree : IExtensible
  {
    /// <summary>
    /// BbsPostFree has the same field layout as BbsPostMember, numbered 1 to 8.
    /// </summary>
    private long _topic_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"topic_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long topic_id
    {
      get { return _topic_id; }
      set { _topic_id = value; }
    }
    private long _seq = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seq
    {
      get { return _seq; }
      set { _seq = value; }
    }
    private long _uid = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _message = "";
    [ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private long _reply_seq = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"reply_seq", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reply_seq
    {
      get { return _reply_seq; }
      set { _reply_seq = value; }
    }
    private long _reply_uid = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"reply_uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reply_uid
    {
      get { return _reply_uid; }
      set { _reply_uid = value; }
    }
    private long _is_deleted = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"is_deleted", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_deleted
    {
      get { return _is_deleted; }
      set { _is_deleted = value; }
    }
    private long _is_corrected = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"is_corrected", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_corrected
    {
      get { return _is_corrected; }
      set { _is_corrected = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsTopicList")]
  public partial class BbsTopicList : IExtensible
  {
    /// <summary>
    /// The list is created once and exposed only through a getter, so it is never null and is never
    /// replaced. Readers and callers add to the same List instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsTopic> _list = new global::System.Collections.Generic.List<BbsTopic>();
    /// <summary>
    /// A repeated field has no IsRequired or DefaultValue. Each element is written as its own
    /// field-1 entry, and an empty list writes nothing at all.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsTopic> list
    {
      get { return _list; }
    }

    /// <summary>
    /// page, per_page, last_page and total are stored exactly as given. Nothing here checks that
    /// page lies within last_page or that the counts agree with list.Count.
    /// </summary>
    private long _page = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long page
    {
      get { return _page; }
      set { _page = value; }
    }
    private long _per_page = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"per_page", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long per_page
    {
      get { return _per_page; }
      set { _per_page = value; }
    }
    private long _last_page = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"last_page", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long last_page
    {
      get { return _last_page; }
      set { _last_page = value; }
    }
    private long _total = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long total
    {
      get { return _total; }
      set { _total = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsTopicFreeList")]
  public partial class BbsTopicFreeList : IExtensible
  {
    /// <summary>
    /// BbsTopicFreeList wraps only a list of BbsTopicFree, with no paging fields. Its extension
    /// object catches anything else.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsTopicFree> _list = new global::System.Collections.Generic.List<BbsTopicFree>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsTopicFree> list
    {
      get { return _list; }
    }

    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsReplyList")]
  public partial class BbsReplyList : IExtensible
  {
    /// <summary>
    /// BbsReplyList is a repeated BbsReply under field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsReply> _list = new global::System.Collections.Generic.List<BbsReply>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsReply> list
    {
      get { return _list; }
    }

    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsPostMemberList")]
  public partial class BbsPostMemberList : IExtensible
  {
    /// <summary>
    /// BbsPostMemberList is a repeated BbsPostMember under field 1. Elements are encoded as
    /// length-prefixed sub-messages.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsPostMember> _list = new global::System.Collections.Generic.List<BbsPostMember>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsPostMember> list
    {
      get { return _list; }
    }

    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"BbsPostList")]
  public partial class BbsPostList : IExtensible
  {
    /// <summary>
    /// BbsPostList holds BbsPost elements under field 1. It is read element by element through the
    /// BbsPost reader.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsPost> _list = new global::System.Collections.Generic.List<BbsPost>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsPost> list
    {
      get { return _list; }
    }

    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
