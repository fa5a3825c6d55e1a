/*
 * Names a table and a column as two optional strings and serves as the reference of a
 * ReferentialConstraintViolationColumnRefPart.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ReferentialConstraintViolationRefKey")]
  public partial class ReferentialConstraintViolationRefKey : IExtensible
  {
    public ReferentialConstraintViolationRefKey() {}
    
    /// <summary>
    /// Both strings start empty and an empty string is not written, so an unset table and an
    /// explicitly empty one read back the same.
    /// </summary>
    private string _table = "";
    [ProtoMember(1, IsRequired = false, Name=@"table", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string table
    {
      get { return _table; }
      set { _table = value; }
    }
    private string _column = "";
    [ProtoMember(2, IsRequired = false, Name=@"column", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string column
    {
      get { return _column; }
      set { _column = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
