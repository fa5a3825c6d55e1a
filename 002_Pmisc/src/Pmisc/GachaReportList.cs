/*
 * Gathers GachaReport entries under repeated field 1 as one protobuf-net message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated GachaReport entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"GachaReportList")]
  public partial class GachaReportList : IExtensible
  {
    public GachaReportList() {}

    /// <summary>
    /// The list is readonly with no setter, so callers fill it with Add and readers append to it.
    /// Two reports with the same id both stay, since nothing removes duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GachaReport> _list = new global::System.Collections.Generic.List<GachaReport>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<GachaReport> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
