/*
 * Records one login bonus history entry per uid and login_bonus_id as four longs, sent by
 * protobuf-net as varints. login_num and is_confirmed are stored as given with no range check. A
 * field the sender leaves out reads back as 0.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The LoginBonusHistory message as ProtoSerializer reads and writes it: fields 1 to 4. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"LoginBonusHistory")]
  public partial class LoginBonusHistory : IExtensible
  {
    public LoginBonusHistory() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _login_bonus_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"login_bonus_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long login_bonus_id
    {
      get { return _login_bonus_id; }
      set { _login_bonus_id = value; }
    }
    private long _login_num = default(long);
    /// <summary>
    /// A login_num of 7 writes as 0x18 0x07, which is two bytes; values up to 127 fit in one varint
    /// byte.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"login_num", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long login_num
    {
      get { return _login_num; }
      set { _login_num = value; }
    }
    private long _is_confirmed = default(long);
    /// <summary>
    /// Held as a long rather than a bool, so values other than 0 and 1 round-trip unchanged.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"is_confirmed", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_confirmed
    {
      get { return _is_confirmed; }
      set { _is_confirmed = value; }
    }
    private IExtension _extensionObject;
    /// <summary>
    /// Unknown fields read from the wire are kept here and written back, so they survive a read
    /// followed by a save.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
