/*
 * Describes one column by name together with a repeated list of
 * ReferentialConstraintViolationColumnRefPart entries; ReferentialConstraintViolationTable holds a
 * list of these.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ReferentialConstraintViolationColumn")]
  public partial class ReferentialConstraintViolationColumn : IExtensible
  {
    public ReferentialConstraintViolationColumn() {}
    
    private string _name = "";
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Each ref part pairs a referenced table and column with its values; this read-only list
    /// receives the parts in wire order and is empty, not null, when none were sent.
    /// </summary>
    private readonly List<ReferentialConstraintViolationColumnRefPart> _refPart = new List<ReferentialConstraintViolationColumnRefPart>();
    [ProtoMember(2, Name=@"refPart", DataFormat = DataFormat.Default)]
    public List<ReferentialConstraintViolationColumnRefPart> refPart
    {
      get { return _refPart; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
