/*
 * Records a season_id, rank and score as three optional ZigZag integers;
 * DearpointRankingHistoryList collects instances of this message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"DearpointRankingHistory")]
  public partial class DearpointRankingHistory : IExtensible
  {
    public DearpointRankingHistory() {}
    
    private long _season_id = (long)0;
    [ProtoMember(1, IsRequired = false, Name=@"season_id", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long season_id
    {
      get { return _season_id; }
      set { _season_id = value; }
    }
    /// <summary>
    /// A rank or score of 0 is the declared default and is not written, so zero and missing look
    /// the same to a reader; a negative such as -2 encodes as 3 and still fits in one byte.
    /// </summary>
    private long _rank = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private long _score = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long score
    {
      get { return _score; }
      set { _score = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
