/*
 * Sends many ResourceInitial entries as one message under repeated tag 1. Callers fill the
 * get-only list in place, an empty list produces no bytes for the field, and decoding adds items
 * to whatever the list already holds.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceInitialList")]
  public class ResourceInitialList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::Quanonia.ResourceInitial> _list = new global::System.Collections.Generic.List<global::Quanonia.ResourceInitial>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Quanonia.ResourceInitial> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
