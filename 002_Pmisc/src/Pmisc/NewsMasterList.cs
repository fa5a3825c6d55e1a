/*
 * Wraps a list of NewsMaster messages so protobuf-net can read or write the whole collection as
 * one message, with each element written as a length-delimited entry tagged 0x0A.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated NewsMaster entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"NewsMasterList")]
  public partial class NewsMasterList : IExtensible
  {
    public NewsMasterList() {}

    private readonly global::System.Collections.Generic.List<NewsMaster> _list = new global::System.Collections.Generic.List<NewsMaster>();
    /// <summary>
    /// The list is never replaced, only filled, and an empty list writes no bytes at all.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<NewsMaster> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
