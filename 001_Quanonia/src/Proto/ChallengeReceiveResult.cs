/*
 * Carries a StoredData payload, two counters and a ChallengeListAll as one protobuf message. The
 * sub-messages default to null and the counters to 0, and any field left at its default is omitted
 * on the wire, so a receiver cannot tell an explicit 0 from an unset count.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ChallengeReceiveResult")]
  public partial class ChallengeReceiveResult : IExtensible
  {
    public ChallengeReceiveResult() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// Counters use ZigZag, so a negative value such as -3 still costs one byte, encoded as 5,
    /// rather than ten.
    /// </summary>
    private long _request_cnt = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"request_cnt", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long request_cnt
    {
      get { return _request_cnt; }
      set { _request_cnt = value; }
    }
    private long _receive_cnt = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"receive_cnt", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long receive_cnt
    {
      get { return _receive_cnt; }
      set { _receive_cnt = value; }
    }
    private ChallengeListAll _list_all = null;
    [ProtoMember(4, IsRequired = false, Name=@"list_all", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public ChallengeListAll list_all
    {
      get { return _list_all; }
      set { _list_all = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
