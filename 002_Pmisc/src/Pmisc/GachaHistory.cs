/*
 * Keeps one gacha history row per uid and gacha_id: seven longs sent as varints and two dates held
 * as strings. Counts are stored as given; total_cnt is not computed from single_cnt and lump_cnt
 * here, so the three can disagree unless the caller keeps them in step. The dates are not parsed
 * or checked, so their format is set by whatever writes them. Absent fields read back as 0 or "".
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The GachaHistory message as ProtoSerializer reads and writes it: fields 1 to 9. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"GachaHistory")]
  public partial class GachaHistory : IExtensible
  {
    public GachaHistory() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _gacha_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"gacha_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long gacha_id
    {
      get { return _gacha_id; }
      set { _gacha_id = value; }
    }
    private long _step = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long step
    {
      get { return _step; }
      set { _step = value; }
    }
    private long _single_cnt = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"single_cnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long single_cnt
    {
      get { return _single_cnt; }
      set { _single_cnt = value; }
    }
    private long _lump_cnt = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"lump_cnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lump_cnt
    {
      get { return _lump_cnt; }
      set { _lump_cnt = value; }
    }
    private long _total_cnt = default(long);
    /// <summary>
    /// Large counts stay cheap on the wire: 127 fits in one varint byte, while 128 needs two (0x80
    /// 0x01).
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"total_cnt", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long total_cnt
    {
      get { return _total_cnt; }
      set { _total_cnt = value; }
    }
    private long _is_paid = default(long);
    /// <summary>
    /// This is a long rather than a bool, so any value round-trips; only 0 is skipped on write.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"is_paid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_paid
    {
      get { return _is_paid; }
      set { _is_paid = value; }
    }
    /// <summary>
    /// Stored as text, not a DateTime, so no time zone or format is applied. A null assigned here
    /// is skipped on write and reads back as "".
    /// </summary>
    private string _paid_date = "";
    [ProtoMember(8, IsRequired = false, Name=@"paid_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string paid_date
    {
      get { return _paid_date; }
      set { _paid_date = value; }
    }
    private string _last_gacha_date = "";
    [ProtoMember(9, IsRequired = false, Name=@"last_gacha_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string last_gacha_date
    {
      get { return _last_gacha_date; }
      set { _last_gacha_date = value; }
    }
    private IExtension _extensionObject;
    /// <summary>
    /// Fields this class does not declare are kept in _extensionObject during reading and written
    /// again on save, so a sender's extra fields survive a round trip.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
