/*
 * Wraps Shop entries as repeated field 1 of one protobuf-net message. Entries keep their wire
 * order, and sort_id is not applied here, so any ordering by it must happen after reading.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopList")]
  public class ShopList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Shop> _list = new global::System.Collections.Generic.List<Shop>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Shop> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
