/*
 * Describes one shop entry as a protobuf-net message of 23 fields. Longs hold ids, ordering,
 * price, stock, restock and other settings, and strings hold the product id, texts, dates and
 * times. Every field starts at zero or an empty string and carries a matching DefaultValue, so
 * unchanged values are skipped on write and come back as the same start value on read. The class
 * only stores values: nothing here links reward_id or group_id to other tables, checks stock
 * against price, or parses the date and time strings. Fields the class does not declare are kept
 * in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Shop")]
  public class Shop : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create a Shop before it reads the
    /// fields.
    /// </summary>
    public Shop() {}
    
    private long _id = default(long);
    /// <summary>
    /// Field numbers, not property names, identify values on the wire. Renaming id keeps old data
    /// readable, but changing its number 1 breaks that data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _sort_id = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sort_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sort_id
    {
      get { return _sort_id; }
      set { _sort_id = value; }
    }
    /// <summary>
    /// product_id is a string on field 3, with tag byte 26 (3 shifted left 3 plus wire type 2). It
    /// is the only id in this class kept as text.
    /// </summary>
    private string _product_id = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string product_id
    {
      get { return _product_id; }
      set { _product_id = value; }
    }
    private long _type = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _pay = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long pay
    {
      get { return _pay; }
      set { _pay = value; }
    }
    /// <summary>
    /// group_id and group_seq are separate longs; nothing here keeps group_seq unique within a
    /// group or orders entries by it.
    /// </summary>
    private long _group_id = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long group_id
    {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private long _group_seq = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"group_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long group_seq
    {
      get { return _group_seq; }
      set { _group_seq = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _description = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    private string _detail = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    private long _img_id = default(long);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"img_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long img_id
    {
      get { return _img_id; }
      set { _img_id = value; }
    }
    private long _reward_id = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
    /// <summary>
    /// price and stock are signed longs, so a negative value is legal here. With TwosComplement a
    /// negative value costs ten bytes on the wire, while 0 costs nothing because it is omitted.
    /// </summary>
    private long _price = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long price
    {
      get { return _price; }
      set { _price = value; }
    }
    private long _stock = default(long);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"stock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stock
    {
      get { return _stock; }
      set { _stock = value; }
    }
    private long _restock_type = default(long);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"restock_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long restock_type
    {
      get { return _restock_type; }
      set { _restock_type = value; }
    }
    /// <summary>
    /// From field 16 on, the tag no longer fits in one byte. restock_interval's tag is 16 shifted
    /// left 3, which is 128, sent as the two varint bytes 0x80 0x01, so fields 16 to 23 each spend
    /// an extra byte.
    /// </summary>
    private long _restock_interval = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"restock_interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long restock_interval
    {
      get { return _restock_interval; }
      set { _restock_interval = value; }
    }
    /// <summary>
    /// restock_date is text, while restock_type and restock_interval are numbers. The three are
    /// stored side by side with no check that they agree.
    /// </summary>
    private string _restock_date = "";
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"restock_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string restock_date
    {
      get { return _restock_date; }
      set { _restock_date = value; }
    }
    /// <summary>
    /// is_limit is a long, not a bool, so any value round-trips; only 0 is treated as absent on the
    /// wire.
    /// </summary>
    private long _is_limit = default(long);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"is_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_limit
    {
      get { return _is_limit; }
      set { _is_limit = value; }
    }
    private string _open_date = "";
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _close_date = "";
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    /// <summary>
    /// open_week is a long placed between the date strings and the time strings. open_time and
    /// close_time are separate strings from open_date and close_date and are not combined with them
    /// here.
    /// </summary>
    private long _open_week = default(long);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"open_week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long open_week
    {
      get { return _open_week; }
      set { _open_week = value; }
    }
    private string _open_time = "";
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_time
    {
      get { return _open_time; }
      set { _open_time = value; }
    }
    private string _close_time = "";
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_time
    {
      get { return _close_time; }
      set { _close_time = value; }
    }
    /// <summary>
    /// Holds wire fields that Shop does not declare, and is created on first need. A message
    /// carrying extra numbers above 23 therefore keeps them when it is written back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
