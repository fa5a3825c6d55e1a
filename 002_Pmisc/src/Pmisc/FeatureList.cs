/*
 * Collects Feature entries into one protobuf-net message whose field 1 repeats, one embedded
 * Feature per list item.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated Feature entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"FeatureList")]
  public partial class FeatureList : IExtensible
  {
    public FeatureList() {}

    /// <summary>
    /// Readers append here rather than replace the list, so deserializing into a reused FeatureList
    /// keeps the earlier entries as well.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Feature> _list = new global::System.Collections.Generic.List<Feature>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<Feature> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
