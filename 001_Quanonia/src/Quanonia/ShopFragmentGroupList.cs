/*
 * Holds ShopFragmentGroup records as repeated protobuf field 1. The list neither checks nor merges
 * duplicate group_id values, so each is kept as a separate entry. Deserializing appends to
 * whatever the instance already holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopFragmentGroupList")]
  public class ShopFragmentGroupList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<ShopFragmentGroup> _list = new global::System.Collections.Generic.List<ShopFragmentGroup>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopFragmentGroup> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
