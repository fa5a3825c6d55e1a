/*
 * Holds two repeated string lists, value and primaryKeyValues, each filled in wire order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ReferentialConstraintViolationValue")]
  public partial class ReferentialConstraintViolationValue : IExtensible
  {
    public ReferentialConstraintViolationValue() {}
    
    /// <summary>
    /// Nothing ties the count of value to the count of primaryKeyValues; each list is decoded on
    /// its own, and an empty list writes no bytes.
    /// </summary>
    private readonly List<string> _value = new List<string>();
    [ProtoMember(1, Name=@"value", DataFormat = DataFormat.Default)]
    public List<string> value
    {
      get { return _value; }
    }
  
    private readonly List<string> _primaryKeyValues = new List<string>();
    [ProtoMember(2, Name=@"primaryKeyValues", DataFormat = DataFormat.Default)]
    public List<string> primaryKeyValues
    {
      get { return _primaryKeyValues; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
