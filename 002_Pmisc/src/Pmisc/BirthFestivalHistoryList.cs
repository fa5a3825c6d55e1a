/*
 * Wraps a repeated BirthFestivalHistory field in a message of its own, so a whole set can be sent
 * or stored as one protobuf-net payload.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated BirthFestivalHistory entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BirthFestivalHistoryList")]
  public partial class BirthFestivalHistoryList : IExtensible
  {
    public BirthFestivalHistoryList() {}

    /// <summary>
    /// The list is created with the object and has no setter, so readers add to this same list; an
    /// empty list writes no bytes and reads back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BirthFestivalHistory> _list = new global::System.Collections.Generic.List<BirthFestivalHistory>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<BirthFestivalHistory> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
