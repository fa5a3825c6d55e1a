using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The Cert message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding 0, ""
  /// or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Cert")]
  public partial class Cert : IExtensible
  {
    public Cert() {}

    private string _token = "";
    [ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::Quanonia.Version _version = null;
    [ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Quanonia.Version version
    {
      get { return _version; }
      set { _version = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
