/*
 * Wraps a batch of CampaignReward messages so the whole set travels as one protobuf message, with
 * each reward written as a separate length-prefixed field-1 entry.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// Repeated CampaignReward entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampaignRewardList")]
  public class CampaignRewardList : global::ProtoBuf.IExtensible
  {
    public CampaignRewardList() {}

    /// <summary>
    /// The list has no setter, so protobuf-net adds into it through the getter. Merging a second
    /// payload into the same object appends its rewards after the existing ones and keeps any
    /// duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CampaignReward> _list = new global::System.Collections.Generic.List<CampaignReward>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CampaignReward> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
