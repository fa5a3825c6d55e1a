/*
 * Groups FuncTutorial records under repeated field 1 so a set can be handled as one protobuf-net
 * message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated FuncTutorial entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"FuncTutorialList")]
  public partial class FuncTutorialList : IExtensible
  {
    public FuncTutorialList() {}

    /// <summary>
    /// The list is made with the object and has no setter. An empty list writes nothing, and one
    /// entry writes tag 0x0A, its length, then its bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FuncTutorial> _list = new global::System.Collections.Generic.List<FuncTutorial>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<FuncTutorial> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
