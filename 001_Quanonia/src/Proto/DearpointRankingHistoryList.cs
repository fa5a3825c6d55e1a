/*
 * Groups a StoredData payload with a repeated list of DearpointRankingHistory entries.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"DearpointRankingHistoryList")]
  public partial class DearpointRankingHistoryList : IExtensible
  {
    public DearpointRankingHistoryList() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// Read-only list: each decoded entry is appended to this instance in wire order, so merging
    /// into an object that already holds entries adds to them rather than replacing them.
    /// </summary>
    private readonly List<DearpointRankingHistory> _list = new List<DearpointRankingHistory>();
    [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
    public List<DearpointRankingHistory> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
