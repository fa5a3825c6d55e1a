/*
 * Pairs a group_id with a num as two long fields, numbers 1 and 2, in a protobuf-net message. Both
 * default to zero and are omitted when zero. A record with num 0 writes only its group_id, and a
 * record with both values at zero writes an empty message. Nothing here ties group_id to
 * Shop.group_id.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopFragmentGroup")]
  public class ShopFragmentGroup : global::ProtoBuf.IExtensible
  {
    public ShopFragmentGroup() {}
    
    private long _group_id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long group_id
    {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private long _num = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
