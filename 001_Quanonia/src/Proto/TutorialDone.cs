/*
 * Carries one optional step value as a ZigZag integer.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"TutorialDone")]
  public partial class TutorialDone : IExtensible
  {
    public TutorialDone() {}
    
    /// <summary>
    /// Step 0 is the default and is left off the wire, so a message with step 0 and no extension
    /// data serializes to zero bytes.
    /// </summary>
    private long _step = (long)0;
    [ProtoMember(1, IsRequired = false, Name=@"step", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long step
    {
      get { return _step; }
      set { _step = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
