/*
 * Holds a single repeated field of ReferentialConstraintViolationTable entries, the outermost
 * level of the Table, Column, RefPart, RefKey and Value nesting.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ReferentialConstraintViolationTableList")]
  public partial class ReferentialConstraintViolationTableList : IExtensible
  {
    public ReferentialConstraintViolationTableList() {}
    
    /// <summary>
    /// The list exists from construction and is only filled in place during reading.
    /// </summary>
    private readonly List<ReferentialConstraintViolationTable> _list = new List<ReferentialConstraintViolationTable>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ReferentialConstraintViolationTable> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
