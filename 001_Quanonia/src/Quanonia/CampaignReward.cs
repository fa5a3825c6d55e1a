/*
 * Maps a campaign reward record of four 64-bit integers onto protobuf fields for protobuf-net.
 * Each property is a plain getter and setter over a backing field whose initializer matches its
 * DefaultValue attribute. As a result, a new instance, one read from an empty message, and one
 * whose fields were all left out on write hold the same values. Fields read from the wire that
 * this class does not declare are kept in the extension object and written out again.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The CampaignReward message as ProtoSerializer reads and writes it: fields 1 to 4. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampaignReward")]
  public class CampaignReward : global::ProtoBuf.IExtensible
  {
    public CampaignReward() {}

    private long _id = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint, not zigzag. For example, 300 takes two
    /// bytes, while any negative value such as -1 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _campaign_id = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"campaign_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long campaign_id
    {
      get { return _campaign_id; }
      set { _campaign_id = value; }
    }
    private long _reward_type = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }
    private long _target_id = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net calls GetExtensionObject with createIfMissing true, which
    /// happens when a read meets a field number this class does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
