/*
 * Wraps PopRatio records in one message as repeated field 1. protobuf-net fills the get-only list
 * by appending each decoded record, so reading into a reused instance adds to the records already
 * present.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PopRatioList")]
  public class PopRatioList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::Quanonia.PopRatio> _list = new global::System.Collections.Generic.List<global::Quanonia.PopRatio>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Quanonia.PopRatio> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
