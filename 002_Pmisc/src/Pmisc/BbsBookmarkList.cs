/*
 * Wraps a batch of BbsBookmark messages as one protobuf message, each written as a separate
 * length-prefixed field-1 entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated BbsBookmark entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BbsBookmarkList")]
  public partial class BbsBookmarkList : IExtensible
  {
    public BbsBookmarkList() {}

    /// <summary>
    /// No setter, so protobuf-net adds through the getter. Reading into an instance that already
    /// holds bookmarks appends the new ones after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsBookmark> _list = new global::System.Collections.Generic.List<BbsBookmark>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsBookmark> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
