/*
 * Holds one page of RankListUser entries with page, limit and total values; DearpointRanking and
 * FeatureRanking both embed this message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"RankingData")]
  public partial class RankingData : IExtensible
  {
    public RankingData() {}
    
    /// <summary>
    /// Entries keep wire order, and nothing here checks the list length against limit or total.
    /// </summary>
    private readonly List<RankListUser> _list = new List<RankListUser>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RankListUser> list
    {
      get { return _list; }
    }
  
    private long _page = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long page
    {
      get { return _page; }
      set { _page = value; }
    }
    private long _limit = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"limit", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long limit
    {
      get { return _limit; }
      set { _limit = value; }
    }
    /// <summary>
    /// page, limit and total all default to 0 and are omitted at 0, so a reader sees 0 for any
    /// value the sender left unset.
    /// </summary>
    private long _total = (long)0;
    [ProtoMember(4, IsRequired = false, Name=@"total", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long total
    {
      get { return _total; }
      set { _total = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
