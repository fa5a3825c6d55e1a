/*
 * Groups Quest records as repeated field 1, each encoded as a length-prefixed sub-message. The
 * list is created once and never replaced, so decoding into an existing instance appends to the
 * quests already held.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestList")]
  public class QuestList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<global::Quanonia.Quest> _list = new global::System.Collections.Generic.List<global::Quanonia.Quest>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::Quanonia.Quest> list
    {
      get { return _list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
