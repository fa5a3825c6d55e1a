/*
 * Wraps a batch of BbsTopicMember messages as one protobuf message, each written as a separate
 * length-prefixed field-1 entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated BbsTopicMember entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BbsTopicMemberList")]
  public partial class BbsTopicMemberList : IExtensible
  {
    public BbsTopicMemberList() {}

    /// <summary>
    /// No setter, so protobuf-net adds through the getter. Merging another payload appends topics
    /// and keeps duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsTopicMember> _list = new global::System.Collections.Generic.List<BbsTopicMember>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsTopicMember> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
