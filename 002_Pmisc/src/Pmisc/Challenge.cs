/*
 * Carries one challenge record of five long fields, each read and written by protobuf-net as a
 * plain varint under its field number. Nothing is checked or computed here, and the setters store
 * values unchanged. A field missing from the input keeps the 0 set by its initializer, so an
 * absent field and an explicit 0 look the same after reading.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The Challenge message as ProtoSerializer reads and writes it: fields 1 to 5. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Challenge")]
  public partial class Challenge : IExtensible
  {
    public Challenge() {}

    private long _uid = default(long);
    /// <summary>
    /// TwosComplement writes the long as a varint without ZigZag. A uid of 300 takes the two bytes
    /// 0xAC 0x02 after tag byte 0x08, while any negative value takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _challenge_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"challenge_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long challenge_id
    {
      get { return _challenge_id; }
      set { _challenge_id = value; }
    }
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    private long _value = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    private long _step = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long step
    {
      get { return _step; }
      set { _step = value; }
    }
    private IExtension _extensionObject;
    /// <summary>
    /// Unknown fields found on read are held in _extensionObject and go back out on the next write.
    /// That object is only created when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
