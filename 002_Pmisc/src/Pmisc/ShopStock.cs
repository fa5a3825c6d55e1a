/*
 * Carries one stock record for protobuf-net. Each property reads and writes a private field that
 * starts at its default, and the attributes give the tag numbers and encoding. The extension
 * object keeps fields this class does not know, so a read followed by a write passes them on.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The ShopStock message as ProtoSerializer reads and writes it: fields 1 to 5. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ShopStock")]
  public partial class ShopStock : IExtensible
  {
    public ShopStock() {}

    private long _uid = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint with key byte 0x08 (field 1 &lt;&lt; 3,
    /// wire type 0), and a negative uid takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _shop_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"shop_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long shop_id
    {
      get { return _shop_id; }
      set { _shop_id = value; }
    }
    private long _purchase_num = default(long);
    /// <summary>
    /// Key byte 0x18 (3 &lt;&lt; 3, varint), so a purchase_num of 3 goes out as 0x18 0x03.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"purchase_num", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long purchase_num
    {
      get { return _purchase_num; }
      set { _purchase_num = value; }
    }
    private long _purchase_total = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"purchase_total", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long purchase_total
    {
      get { return _purchase_total; }
      set { _purchase_total = value; }
    }
    private string _last_purchase_at = "";
    /// <summary>
    /// Length-delimited with key 0x2A (5 &lt;&lt; 3 | 2): the string's UTF-8 bytes follow their
    /// length.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"last_purchase_at", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string last_purchase_at
    {
      get { return _last_purchase_at; }
      set { _last_purchase_at = value; }
    }
    private IExtension _extensionObject;
    /// <summary>
    /// The store is created only when createIfMissing is true; otherwise it can stay null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
