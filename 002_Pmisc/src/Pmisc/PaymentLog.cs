/*
 * Maps a PaymentLog protobuf message onto fourteen settable properties, each backed by a private
 * field whose initializer equals its DefaultValue attribute. protobuf-net reads and writes them by
 * the numbers in the ProtoMember attributes, so those numbers fix the wire format, not the
 * property names or their order. Fields the class does not map are kept in the extension object
 * and written back out.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The PaymentLog message as ProtoSerializer reads and writes it: fields 1 to 14. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"PaymentLog")]
  public partial class PaymentLog : IExtensible
  {
    public PaymentLog() {}

    /// <summary>
    /// Written as a plain varint under tag 0x08: a uid of 300 becomes 08 AC 02. Any negative value
    /// takes ten bytes, because TwosComplement does not zigzag-encode.
    /// </summary>
    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Strings go out as tag 0x12, then a byte length, then UTF-8, so an order_id of "A1" writes 12
    /// 02 41 31. The initializer and DefaultValue must agree: the writer drops a value equal to
    /// DefaultValue, and the reader leaves the initializer in place when the field is absent.
    /// </summary>
    private string _order_id = "";
    [ProtoMember(2, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    private string _status = "";
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string status
    {
      get { return _status; }
      set { _status = value; }
    }
    private string _type = "";
    [ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _sub_type = "";
    [ProtoMember(5, IsRequired = false, Name=@"sub_type", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sub_type
    {
      get { return _sub_type; }
      set { _sub_type = value; }
    }
    private long _prod_id = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"prod_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long prod_id
    {
      get { return _prod_id; }
      set { _prod_id = value; }
    }
    /// <summary>
    /// unit_price, count and total_price are independent stored values. Nothing in this class
    /// computes total_price from the other two, so any relation between them is up to the code that
    /// sets them.
    /// </summary>
    private long _unit_price = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"unit_price", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long unit_price
    {
      get { return _unit_price; }
      set { _unit_price = value; }
    }
    private long _count = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long count
    {
      get { return _count; }
      set { _count = value; }
    }
    private long _total_price = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"total_price", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long total_price
    {
      get { return _total_price; }
      set { _total_price = value; }
    }
    /// <summary>
    /// free_coin, paid_coin and sum_coin are likewise separate fields, and no relation between them
    /// is enforced here.
    /// </summary>
    private long _free_coin = default(long);
    [ProtoMember(10, IsRequired = false, Name=@"free_coin", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long free_coin
    {
      get { return _free_coin; }
      set { _free_coin = value; }
    }
    private long _paid_coin = default(long);
    [ProtoMember(11, IsRequired = false, Name=@"paid_coin", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long paid_coin
    {
      get { return _paid_coin; }
      set { _paid_coin = value; }
    }
    private long _sum_coin = default(long);
    [ProtoMember(12, IsRequired = false, Name=@"sum_coin", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sum_coin
    {
      get { return _sum_coin; }
      set { _sum_coin = value; }
    }
    private double _consumption = default(double);
    [ProtoMember(13, IsRequired = false, Name=@"consumption", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(double))]
    public double consumption
    {
      get { return _consumption; }
      set { _consumption = value; }
    }
    /// <summary>
    /// Field 14 is still below 16, so its tag fits in one byte, 0x72; field numbers 16 and up need
    /// two.
    /// </summary>
    private string _platform = "";
    [ProtoMember(14, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true, it holds
    /// unmapped fields so that a read followed by a write keeps them.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
