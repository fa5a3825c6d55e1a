/*
 * Links a ReferentialConstraintViolationRefKey, which names a table and a column, to a repeated
 * list of ReferentialConstraintViolationValue entries.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ReferentialConstraintViolationColumnRefPart")]
  public partial class ReferentialConstraintViolationColumnRefPart : IExtensible
  {
    public ReferentialConstraintViolationColumnRefPart() {}
    
    /// <summary>
    /// reference is null when it is absent on the wire, so code reading a decoded part must check
    /// it before using its table or column.
    /// </summary>
    private ReferentialConstraintViolationRefKey _reference = null;
    [ProtoMember(1, IsRequired = false, Name=@"reference", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public ReferentialConstraintViolationRefKey reference
    {
      get { return _reference; }
      set { _reference = value; }
    }
    /// <summary>
    /// values has no setter; entries are appended during deserialization and keep their wire order.
    /// </summary>
    private readonly List<ReferentialConstraintViolationValue> _values = new List<ReferentialConstraintViolationValue>();
    [ProtoMember(2, Name=@"values", DataFormat = DataFormat.Default)]
    public List<ReferentialConstraintViolationValue> values
    {
      get { return _values; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
