/*
 * Wraps a StoredData payload and a RankingData page, together with season and member identifiers.
 * Both sub-messages stay null unless present on the wire, so readers must check them before use,
 * and the identifiers read back as 0 when the sender omitted them.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"DearpointRanking")]
  public partial class DearpointRanking : IExtensible
  {
    public DearpointRanking() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    private RankingData _ranking = null;
    [ProtoMember(2, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RankingData ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    private long _season_id = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"season_id", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long season_id
    {
      get { return _season_id; }
      set { _season_id = value; }
    }
    /// <summary>
    /// Tag 4 is fixed on the wire; renumbering member_id or season_id would send previously stored
    /// values into the wrong field or leave them in the extension data.
    /// </summary>
    private long _member_id = (long)0;
    [ProtoMember(4, IsRequired = false, Name=@"member_id", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
