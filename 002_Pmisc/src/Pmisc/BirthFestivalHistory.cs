/*
 * Holds three 64-bit integer fields, uid, birth_festival_id and status, as a protobuf message for
 * protobuf-net. Each property only wraps its backing field, which starts at 0. Absent and zero
 * values therefore read alike, and undeclared wire fields go to the extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The BirthFestivalHistory message as ProtoSerializer reads and writes it: fields 1 to 3. A
  /// field holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BirthFestivalHistory")]
  public partial class BirthFestivalHistory : IExtensible
  {
    public BirthFestivalHistory() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _birth_festival_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"birth_festival_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long birth_festival_id
    {
      get { return _birth_festival_id; }
      set { _birth_festival_id = value; }
    }
    /// <summary>
    /// Any status value is accepted. A status of 0 is omitted on write, and a negative status costs
    /// ten bytes because TwosComplement does not zigzag-encode.
    /// </summary>
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net requests it with createIfMissing true. Once created, it keeps
    /// undeclared fields so they are written back out.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
