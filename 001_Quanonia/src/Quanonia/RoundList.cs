/*
 * Carries a table of Round messages as repeated field 1. The list has no setter, so protobuf-net
 * appends into it. Deserializing into an instance that already holds rounds keeps those rounds and
 * adds the decoded ones after them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoundList")]
  public class RoundList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Round> _list = new global::System.Collections.Generic.List<Round>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Round> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
