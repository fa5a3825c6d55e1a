/*
 * Wraps ReparationMaster messages into a single protobuf message, writing each one as a
 * length-delimited field 1 entry in the list's order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated ReparationMaster entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ReparationMasterList")]
  public partial class ReparationMasterList : IExtensible
  {
    public ReparationMasterList() {}

    private readonly global::System.Collections.Generic.List<ReparationMaster> _list = new global::System.Collections.Generic.List<ReparationMaster>();
    /// <summary>
    /// The property is getter-only over a readonly list, so reads add into this instance rather
    /// than replacing it; an empty list writes zero bytes.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<ReparationMaster> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
