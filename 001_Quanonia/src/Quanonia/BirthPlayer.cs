/*
 * Binds a two-field record, id and reward_id, to protobuf-net field numbers 1 and 2 as varint
 * longs. The class only stores the values and keeps unrecognized fields in its extension object
 * for round-tripping.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The BirthPlayer message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BirthPlayer")]
  public class BirthPlayer : global::ProtoBuf.IExtensible
  {
    public BirthPlayer() {}

    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A reward_id of 0 is not written and reads back as 0, so a stored 0 and a missing field
    /// decode alike.
    /// </summary>
    private long _reward_id = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
