/*
 * Wraps a list of Reward entries as repeated protobuf field 1, so protobuf-net can send a whole
 * table as one message. The list is readonly and has no setter, so deserializing adds the decoded
 * entries to it in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardList")]
  public class RewardList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Reward> _list = new global::System.Collections.Generic.List<Reward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
