/*
 * Bundles Present messages into one protobuf message, each element a length-delimited entry under
 * field 1, so a whole set moves in one call.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated Present entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"PresentList")]
  public partial class PresentList : IExtensible
  {
    public PresentList() {}

    private readonly global::System.Collections.Generic.List<Present> _list = new global::System.Collections.Generic.List<Present>();
    /// <summary>
    /// The list is readonly and getter-only: the serializer fills this instance in place, and an
    /// empty list encodes as nothing.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<Present> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
