/*
 * Holds a StoredData payload and four optional ZigZag integers: feature_id, ep, rank and tutorial.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureTop")]
  public partial class FeatureTop : IExtensible
  {
    public FeatureTop() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    private long _feature_id = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"feature_id", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    /// <summary>
    /// ep, rank and tutorial each default to 0 and are left off the wire at 0, so a reader gets 0
    /// both for an explicit zero and for an absent field. Under ZigZag a value of 63 encodes as 126
    /// and takes one byte, while 64 encodes as 128 and needs two.
    /// </summary>
    private long _ep = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"ep", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long ep
    {
      get { return _ep; }
      set { _ep = value; }
    }
    private long _rank = (long)0;
    [ProtoMember(4, IsRequired = false, Name=@"rank", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private long _tutorial = (long)0;
    [ProtoMember(5, IsRequired = false, Name=@"tutorial", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long tutorial
    {
      get { return _tutorial; }
      set { _tutorial = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
