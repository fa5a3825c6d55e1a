/*
 * Groups ScenarioChoices records into one protobuf-net message under repeated field 1. The
 * readonly list is created with the object and has no setter, so it is never null, and
 * deserializing fills it by adding entries in the order they arrive.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScenarioChoicesList")]
  public class ScenarioChoicesList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<ScenarioChoices> _list = new global::System.Collections.Generic.List<ScenarioChoices>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ScenarioChoices> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
