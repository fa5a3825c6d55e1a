/*
 * Holds one summary row of five long values keyed by uid and category, exchanged through
 * protobuf-net with each value as a varint under its own field number. The class only stores
 * values: target_a, target_b and value are not compared or derived here. A field absent from the
 * input stays 0 after reading.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The ChallengeTotalSummary message as ProtoSerializer reads and writes it: fields 1 to 5. A
  /// field holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ChallengeTotalSummary")]
  public partial class ChallengeTotalSummary : IExtensible
  {
    public ChallengeTotalSummary() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _category = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"category", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long category
    {
      get { return _category; }
      set { _category = value; }
    }
    private long _target_a = default(long);
    /// <summary>
    /// Field 3 with wire type 0 gives tag byte 0x18. A target_a of 0 is skipped on write and so
    /// costs no bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"target_a", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_a
    {
      get { return _target_a; }
      set { _target_a = value; }
    }
    private long _target_b = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"target_b", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_b
    {
      get { return _target_b; }
      set { _target_b = value; }
    }
    private long _value = default(long);
    /// <summary>
    /// Negative values are allowed, but because this uses TwosComplement rather than ZigZag, even
    /// -1 encodes as ten bytes.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
