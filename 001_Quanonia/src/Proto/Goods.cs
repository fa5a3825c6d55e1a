/*
 * Describes one entry as a protobuf-net message: five 64-bit scalars, a nested GoodsCardParam
 * under field 4, and a list of strings under field 5. The nested message starts null, so readers
 * must check card_param before using it; the string list is always present but may be empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The Goods message as ProtoSerializer reads and writes it: fields 1 to 7. A field holding 0, ""
  /// or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Goods")]
  public partial class Goods : IExtensible
  {
    public Goods() {}

    /// <summary>
    /// Wire identity is number 1, not the Name text, so renaming this property leaves stored data
    /// readable while changing the number does not.
    /// </summary>
    private long _catetory = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"catetory", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long catetory
    {
      get { return _catetory; }
      set { _catetory = value; }
    }
    private long _target_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private long _quantity = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"quantity", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    /// <summary>
    /// Null by default and skipped on write while null; once set, even to an all-zero
    /// GoodsCardParam, it is written as a submessage under tag 22 (field 4, wire type 2).
    /// </summary>
    private GoodsCardParam _card_param = null;
    [ProtoMember(4, IsRequired = false, Name=@"card_param", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GoodsCardParam card_param
    {
      get { return _card_param; }
      set { _card_param = value; }
    }
    /// <summary>
    /// Each string is written as its own entry with tag 2A; the list cannot be reassigned, only
    /// cleared or added to through the getter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _bonus = new global::System.Collections.Generic.List<string>();
    [ProtoMember(5, Name=@"bonus", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<string> bonus
    {
      get { return _bonus; }
    }
    private long _reward_id = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    /// <summary>
    /// reward_id and reward_seq_id are separate varints; nothing here relates them.
    /// </summary>
    private long _reward_seq_id = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"reward_seq_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_seq_id
    {
      get { return _reward_seq_id; }
      set { _reward_seq_id = value; }
    }
    /// <summary>
    /// Lazily created store for field numbers this contract does not define, written back on
    /// serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
