/*
 * Pairs a StoredData payload with a single optional ZigZag integer named leaf.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ResultItemSell")]
  public partial class ResultItemSell : IExtensible
  {
    public ResultItemSell() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// A leaf of 0 is not serialized and reads back as 0; a negative value such as -100 encodes as
    /// 199 and takes two bytes.
    /// </summary>
    private long _leaf = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"leaf", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long leaf
    {
      get { return _leaf; }
      set { _leaf = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
