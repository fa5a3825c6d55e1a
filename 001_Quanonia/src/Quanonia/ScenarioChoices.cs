/*
 * Holds one story_id and up to three type and value pairs, all stored as longs on protobuf field
 * numbers 1 to 7 and serialized by protobuf-net. The pairs are plain numbered properties rather
 * than a list, so a fourth pair would need new properties and new field numbers. Fields at zero
 * are omitted on write, so a pair stored as 0 and 0 sends nothing, and a reader cannot tell it
 * from a pair that was never set.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScenarioChoices")]
  public class ScenarioChoices : global::ProtoBuf.IExtensible
  {
    public ScenarioChoices() {}
    
    private long _story_id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"story_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long story_id
    {
      get { return _story_id; }
      set { _story_id = value; }
    }
    private long _type_no1 = default(long);
    /// <summary>
    /// Each pair sits on adjacent numbers, type before value: pair n uses field 2n for its type and
    /// 2n+1 for its value, so pair 2 is fields 4 and 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type_no1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type_no1
    {
      get { return _type_no1; }
      set { _type_no1 = value; }
    }
    private long _value_no1 = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value_no1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value_no1
    {
      get { return _value_no1; }
      set { _value_no1 = value; }
    }
    private long _type_no2 = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type_no2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type_no2
    {
      get { return _type_no2; }
      set { _type_no2 = value; }
    }
    private long _value_no2 = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"value_no2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value_no2
    {
      get { return _value_no2; }
      set { _value_no2 = value; }
    }
    private long _type_no3 = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type_no3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type_no3
    {
      get { return _type_no3; }
      set { _type_no3 = value; }
    }
    private long _value_no3 = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"value_no3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value_no3
    {
      get { return _value_no3; }
      set { _value_no3 = value; }
    }
    /// <summary>
    /// Keeps fields this class does not declare, such as a number 8 written by a newer schema, so
    /// they survive a read and write back. GetExtensionObject creates the object only when
    /// createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
