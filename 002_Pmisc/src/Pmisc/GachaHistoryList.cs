/*
 * Wraps GachaHistory rows in one protobuf-net message so a full history can be sent or stored at
 * once.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated GachaHistory entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"GachaHistoryList")]
  public partial class GachaHistoryList : IExtensible
  {
    public GachaHistoryList() {}

    /// <summary>
    /// Order is kept: entries are written in list order and added back in the order read. Reading
    /// into a used object appends after its current rows.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GachaHistory> _list = new global::System.Collections.Generic.List<GachaHistory>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<GachaHistory> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
