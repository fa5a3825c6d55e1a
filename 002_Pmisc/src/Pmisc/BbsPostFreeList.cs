/*
 * Wraps a batch of BbsPostFree messages as one protobuf message, with each entry written as its
 * own length-prefixed field-1 record.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated BbsPostFree entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BbsPostFreeList")]
  public partial class BbsPostFreeList : IExtensible
  {
    public BbsPostFreeList() {}

    /// <summary>
    /// Getter-only and readonly, so protobuf-net fills this instance. A second read into it appends
    /// entries rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BbsPostFree> _list = new global::System.Collections.Generic.List<BbsPostFree>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BbsPostFree> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
