/*
 * Maps the Shop protobuf message onto five settable properties: three longs under fields 1 to 3
 * and two strings under fields 4 and 5. protobuf-net reads and writes them by those numbers and
 * skips any value equal to its DefaultValue, so a Shop with every field at its initial value
 * encodes to zero bytes.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The Shop message as ProtoSerializer reads and writes it: fields 1 to 5. A field holding 0, ""
  /// or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Shop")]
  public partial class Shop : IExtensible
  {
    public Shop() {}

    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// all_stock_remain and user_stock_remain are stored independently. Nothing here keeps one
    /// below the other or rejects negative values, and a remaining stock of 0 is omitted on write
    /// like an absent field.
    /// </summary>
    private long _all_stock_remain = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"all_stock_remain", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long all_stock_remain
    {
      get { return _all_stock_remain; }
      set { _all_stock_remain = value; }
    }
    private long _user_stock_remain = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"user_stock_remain", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long user_stock_remain
    {
      get { return _user_stock_remain; }
      set { _user_stock_remain = value; }
    }
    /// <summary>
    /// Both next-charge values are plain strings, sent as given without parsing.
    /// </summary>
    private string _all_stock_next_charge = "";
    [ProtoMember(4, IsRequired = false, Name=@"all_stock_next_charge", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string all_stock_next_charge
    {
      get { return _all_stock_next_charge; }
      set { _all_stock_next_charge = value; }
    }
    private string _user_stock_next_charge = "";
    [ProtoMember(5, IsRequired = false, Name=@"user_stock_next_charge", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string user_stock_next_charge
    {
      get { return _user_stock_next_charge; }
      set { _user_stock_next_charge = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
