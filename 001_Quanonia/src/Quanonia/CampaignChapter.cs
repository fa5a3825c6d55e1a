/*
 * Links a chapter to a campaign as a three-field protobuf-net record: its own id plus campaign_id
 * and chapter_id, all longs written as varints. The class only stores the numbers and does not
 * check that either referenced id exists.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The CampaignChapter message as ProtoSerializer reads and writes it: fields 1 to 3. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CampaignChapter")]
  public class CampaignChapter : global::ProtoBuf.IExtensible
  {
    public CampaignChapter() {}

    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A campaign_id or chapter_id of 0 is not written and decodes as 0, so a reader sees an unset
    /// reference and an explicit 0 the same way.
    /// </summary>
    private long _campaign_id = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"campaign_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long campaign_id
    {
      get { return _campaign_id; }
      set { _campaign_id = value; }
    }
    private long _chapter_id = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long chapter_id
    {
      get { return _chapter_id; }
      set { _chapter_id = value; }
    }
    /// <summary>
    /// Holds fields this class does not declare so they are written back on the next serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
