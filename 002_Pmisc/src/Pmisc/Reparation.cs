using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The Reparation message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Reparation")]
  public partial class Reparation : IExtensible
  {
    public Reparation() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _reparation_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"reparation_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reparation_id
    {
      get { return _reparation_id; }
      set { _reparation_id = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
