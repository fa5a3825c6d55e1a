/*
 * Maps the Present protobuf message onto nineteen settable properties: fifteen longs under fields
 * 1 to 15 and four strings under fields 16 to 19. protobuf-net drives every read and write through
 * the ProtoMember numbers. Each backing field starts at the value its DefaultValue attribute
 * names, so a freshly constructed Present serializes to zero bytes. Unknown fields read from the
 * wire go to the extension object rather than being lost.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The Present message as ProtoSerializer reads and writes it: fields 1 to 19. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Present")]
  public partial class Present : IExtensible
  {
    public Present() {}

    /// <summary>
    /// Each long here uses TwosComplement, an ordinary varint: after the tag, values 0 to 127 take
    /// one byte, 128 takes two (80 01), and a negative value always takes ten.
    /// </summary>
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _uid = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// status is a long on this message, while PaymentLog stores its status as a string, so the two
    /// are not interchangeable on the wire.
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
    /// reward_type and reward_id are independent values here; no check ties an id to a type when
    /// either is set.
    /// </summary>
    private long _reward_type = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"reward_type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }
    private long _reward_id = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"reward_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    /// <summary>
    /// Zero is also the default, so a quantity of 0 is dropped on write and reads back as 0, which
    /// looks the same as an absent field.
    /// </summary>
    private long _quantity = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"quantity", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    private long _card_level = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"card_level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_level
    {
      get { return _card_level; }
      set { _card_level = value; }
    }
    private long _card_skill_level = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"card_skill_level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_skill_level
    {
      get { return _card_skill_level; }
      set { _card_skill_level = value; }
    }
    private long _property_id = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"property_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long property_id
    {
      get { return _property_id; }
      set { _property_id = value; }
    }
    private long _limitbreak_rank = default(long);
    [ProtoMember(10, IsRequired = false, Name=@"limitbreak_rank", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limitbreak_rank
    {
      get { return _limitbreak_rank; }
      set { _limitbreak_rank = value; }
    }
    /// <summary>
    /// The five interlude_voice values sit on consecutive fields 11 to 15. Each is its own optional
    /// field, not part of a repeated one, so their order comes only from the field numbers.
    /// </summary>
    private long _interlude_voice1 = default(long);
    [ProtoMember(11, IsRequired = false, Name=@"interlude_voice1", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice1
    {
      get { return _interlude_voice1; }
      set { _interlude_voice1 = value; }
    }
    private long _interlude_voice2 = default(long);
    [ProtoMember(12, IsRequired = false, Name=@"interlude_voice2", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice2
    {
      get { return _interlude_voice2; }
      set { _interlude_voice2 = value; }
    }
    private long _interlude_voice3 = default(long);
    [ProtoMember(13, IsRequired = false, Name=@"interlude_voice3", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice3
    {
      get { return _interlude_voice3; }
      set { _interlude_voice3 = value; }
    }
    private long _interlude_voice4 = default(long);
    [ProtoMember(14, IsRequired = false, Name=@"interlude_voice4", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice4
    {
      get { return _interlude_voice4; }
      set { _interlude_voice4 = value; }
    }
    private long _interlude_voice5 = default(long);
    [ProtoMember(15, IsRequired = false, Name=@"interlude_voice5", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long interlude_voice5
    {
      get { return _interlude_voice5; }
      set { _interlude_voice5 = value; }
    }
    /// <summary>
    /// From field 16 on, the tag no longer fits in one byte: message is keyed 82 01, so each of
    /// these four strings costs one extra byte when present.
    /// </summary>
    private string _message = "";
    [ProtoMember(16, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private string _reason = "";
    [ProtoMember(17, IsRequired = false, Name=@"reason", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    /// <summary>
    /// reason and reason_detail are separate strings, and an empty reason_detail is left out even
    /// when reason is set.
    /// </summary>
    private string _reason_detail = "";
    [ProtoMember(18, IsRequired = false, Name=@"reason_detail", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reason_detail
    {
      get { return _reason_detail; }
      set { _reason_detail = value; }
    }
    /// <summary>
    /// expire_date is stored as text with no parsing here, so any format that is set is written as
    /// given, and an empty string means the field is absent.
    /// </summary>
    private string _expire_date = "";
    [ProtoMember(19, IsRequired = false, Name=@"expire_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string expire_date
    {
      get { return _expire_date; }
      set { _expire_date = value; }
    }
    /// <summary>
    /// Lazily holds fields this class does not map, so a Present that is read and written back
    /// keeps them; it is created only when createIfMissing is true.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
