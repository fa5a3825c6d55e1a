/*
 * Describes one table through its name, a repeated list of primary key names and a repeated list
 * of ReferentialConstraintViolationColumn entries; ReferentialConstraintViolationTableList holds
 * these.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ReferentialConstraintViolationTable")]
  public partial class ReferentialConstraintViolationTable : IExtensible
  {
    public ReferentialConstraintViolationTable() {}
    
    private string _name = "";
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Both lists are read-only and filled in wire order on read; an empty list writes nothing, so
    /// a table with no key names or no columns reads back with empty lists, never null.
    /// </summary>
    private readonly List<string> _primaryKeyNames = new List<string>();
    [ProtoMember(2, Name=@"primaryKeyNames", DataFormat = DataFormat.Default)]
    public List<string> primaryKeyNames
    {
      get { return _primaryKeyNames; }
    }
  
    private readonly List<ReferentialConstraintViolationColumn> _columns = new List<ReferentialConstraintViolationColumn>();
    [ProtoMember(3, Name=@"columns", DataFormat = DataFormat.Default)]
    public List<ReferentialConstraintViolationColumn> columns
    {
      get { return _columns; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
