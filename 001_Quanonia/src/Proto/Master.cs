using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The Master message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Master")]
  public partial class Master : IExtensible
  {
    public Master() {}

    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    private global::Quanonia.All _all = null;
    [ProtoMember(2, IsRequired = false, Name=@"all", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Quanonia.All all
    {
      get { return _all; }
      set { _all = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
