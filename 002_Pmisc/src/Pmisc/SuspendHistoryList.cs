/*
 * Wraps a repeated list of suspension records as field 1, so a whole history goes as one
 * protobuf-net message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated SuspendHistory entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"SuspendHistoryList")]
  public partial class SuspendHistoryList : IExtensible
  {
    public SuspendHistoryList() {}

    private readonly global::System.Collections.Generic.List<SuspendHistory> _list = new global::System.Collections.Generic.List<SuspendHistory>();
    /// <summary>
    /// Each entry is written as its own length-delimited field with key 0x0A; an empty list writes
    /// nothing.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<SuspendHistory> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
