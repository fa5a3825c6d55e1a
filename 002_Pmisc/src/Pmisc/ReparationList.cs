/*
 * Packs Reparation messages into one protobuf message as repeated field 1, with each element
 * length-prefixed and written in list order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated Reparation entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ReparationList")]
  public partial class ReparationList : IExtensible
  {
    public ReparationList() {}

    private readonly global::System.Collections.Generic.List<Reparation> _list = new global::System.Collections.Generic.List<Reparation>();
    /// <summary>
    /// The list instance never changes, so elements read from the wire land in it; writing an empty
    /// list emits no bytes.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<Reparation> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
