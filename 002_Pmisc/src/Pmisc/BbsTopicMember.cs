/*
 * Holds a board topic as a protobuf message for protobuf-net, with four 64-bit integer fields and
 * one string field. Each property only wraps its backing field. Unset, absent and zero or ""
 * values all read back alike, and fields the class does not declare are kept in the extension
 * object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The BbsTopicMember message as ProtoSerializer reads and writes it: fields 1 to 5. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BbsTopicMember")]
  public partial class BbsTopicMember : IExtensible
  {
    public BbsTopicMember() {}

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
    /// <summary>
    /// Starts as "" so an unset title never reads as null. The setter still accepts null, and the
    /// value is written as length-prefixed UTF-8.
    /// </summary>
    private string _title = "";
    [ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// Nothing ties num_posts to any list of posts; it is just whatever value was set or read. A
    /// num_posts of 0 is omitted on write.
    /// </summary>
    private long _num_posts = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"num_posts", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long num_posts
    {
      get { return _num_posts; }
      set { _num_posts = value; }
    }
    /// <summary>
    /// A long rather than a bool, so any value round-trips. Only 0 is left out, which makes 0 and
    /// absent indistinguishable.
    /// </summary>
    private long _is_corrected = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"is_corrected", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_corrected
    {
      get { return _is_corrected; }
      set { _is_corrected = value; }
    }
    /// <summary>
    /// Created lazily only when protobuf-net calls GetExtensionObject with createIfMissing true.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
