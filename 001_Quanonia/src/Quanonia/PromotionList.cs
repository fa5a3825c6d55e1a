/*
 * Carries Promotion records as repeated tag 1, each written as a length-prefixed sub-message. The
 * property exposes the one readonly list for callers to fill, and decoding appends to it rather
 * than replacing it.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PromotionList")]
  public class PromotionList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::Quanonia.Promotion> _list = new global::System.Collections.Generic.List<global::Quanonia.Promotion>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Quanonia.Promotion> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
