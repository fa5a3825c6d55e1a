/*
 * Packs Season records into one protobuf-net message as repeated field 1, with each entry written
 * as a length-prefixed embedded message. The list has no setter, so readers append into the
 * existing instance in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SeasonList")]
  public class SeasonList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Season> _list = new global::System.Collections.Generic.List<Season>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Season> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
