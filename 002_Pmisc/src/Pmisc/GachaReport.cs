/*
 * Holds one report with an id of its own, tied to a uid, a gacha_id and a card_id, plus a long
 * status and a free-text comment. protobuf-net writes the five longs as varints and comment as
 * length-prefixed UTF-8. Nothing here checks that the ids match any other record.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The GachaReport message as ProtoSerializer reads and writes it: fields 1 to 6. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"GachaReport")]
  public partial class GachaReport : IExtensible
  {
    public GachaReport() {}

    private long _id = default(long);
    /// <summary>
    /// Field numbers fix the wire layout: swapping id and uid here would make existing payloads
    /// read into the wrong properties.
    /// </summary>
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
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    private long _gacha_id = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"gacha_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long gacha_id
    {
      get { return _gacha_id; }
      set { _gacha_id = value; }
    }
    private long _card_id = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    private string _comment = "";
    /// <summary>
    /// comment has no length limit here. A 200-byte UTF-8 comment is written as tag 0x32, then the
    /// length as the two varint bytes 0xC8 0x01, then the text.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"comment", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
