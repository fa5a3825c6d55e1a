/*
 * Pairs a StoredData payload with a Pmisc.ChallengeList under tags 1 and 2; either one stays null
 * after reading if the sender omitted it.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ChallengeList")]
  public partial class ChallengeList : IExtensible
  {
    public ChallengeList() {}
    
    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    /// <summary>
    /// The Pmisc qualifier is required because, inside namespace Proto, the bare name ChallengeList
    /// resolves to this class itself.
    /// </summary>
    private Pmisc.ChallengeList _list = null;
    [ProtoMember(2, IsRequired = false, Name=@"list", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Pmisc.ChallengeList list
    {
      get { return _list; }
      set { _list = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
