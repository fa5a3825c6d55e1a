/*
 * Holds three counts, follow_count, follower_count and block_count, as optional ZigZag fields with
 * no StoredData payload.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"FollowCount")]
  public partial class FollowCount : IExtensible
  {
    public FollowCount() {}
    
    /// <summary>
    /// Counts are signed 64-bit values; ZigZag keeps small ones compact, so 150 encodes as 300,
    /// which takes two varint bytes, and a count of 0 is not written at all.
    /// </summary>
    private long _follow_count = (long)0;
    [ProtoMember(1, IsRequired = false, Name=@"follow_count", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long follow_count
    {
      get { return _follow_count; }
      set { _follow_count = value; }
    }
    private long _follower_count = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"follower_count", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long follower_count
    {
      get { return _follower_count; }
      set { _follower_count = value; }
    }
    private long _block_count = (long)0;
    [ProtoMember(3, IsRequired = false, Name=@"block_count", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long block_count
    {
      get { return _block_count; }
      set { _block_count = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
