/*
 * Bundles ChallengeTotalSummary rows into one protobuf-net message so a caller can send or store a
 * whole set at once.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated ChallengeTotalSummary entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ChallengeTotalSummaryList")]
  public partial class ChallengeTotalSummaryList : IExtensible
  {
    public ChallengeTotalSummaryList() {}

    /// <summary>
    /// The list is made with the object and has no setter, so it is never null. Three rows write as
    /// three separate field-1 records, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChallengeTotalSummary> _list = new global::System.Collections.Generic.List<ChallengeTotalSummary>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<ChallengeTotalSummary> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
