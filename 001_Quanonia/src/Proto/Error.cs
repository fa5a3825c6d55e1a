using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The Error message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding 0, ""
  /// or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Error")]
  public partial class Error : IExtensible
  {
    public Error() {}

    private StoredData _stored_data = null;
    [ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public StoredData stored_data
    {
      get { return _stored_data; }
      set { _stored_data = value; }
    }
    private global::Pcommon.Error _error = null;
    [ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Pcommon.Error error
    {
      get { return _error; }
      set { _error = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
