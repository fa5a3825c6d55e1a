/*
 * Carries a StoredData payload and a RankingData page for one feature, identified by feature_id.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureRanking")]
  public partial class FeatureRanking : IExtensible
  {
    public FeatureRanking() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// Uses the same RankingData type as DearpointRanking, so any change to RankingData affects
    /// both messages; ranking stays null when the sender omits it.
    /// </summary>
    private RankingData _ranking = null;
    [ProtoMember(2, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RankingData ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    private long _feature_id = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"feature_id", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
