/*
 * Maps the ShopFragmentLock protobuf message onto a long uid on field 1 and three strings on
 * fields 2 to 4, which protobuf-net reads and writes through those numbers, leaving default values
 * out.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The ShopFragmentLock message as ProtoSerializer reads and writes it: fields 1 to 4. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ShopFragmentLock")]
  public partial class ShopFragmentLock : IExtensible
  {
    public ShopFragmentLock() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// shop_ids is one string field, not a repeated one, so whatever text is set is carried as a
    /// single length-prefixed value under tag 0x12.
    /// </summary>
    private string _shop_ids = "";
    [ProtoMember(2, IsRequired = false, Name=@"shop_ids", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string shop_ids
    {
      get { return _shop_ids; }
      set { _shop_ids = value; }
    }
    /// <summary>
    /// manual_updated_at and auto_updated_at are independent strings: setting one does not touch
    /// the other, and neither is parsed here.
    /// </summary>
    private string _manual_updated_at = "";
    [ProtoMember(3, IsRequired = false, Name=@"manual_updated_at", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string manual_updated_at
    {
      get { return _manual_updated_at; }
      set { _manual_updated_at = value; }
    }
    private string _auto_updated_at = "";
    [ProtoMember(4, IsRequired = false, Name=@"auto_updated_at", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string auto_updated_at
    {
      get { return _auto_updated_at; }
      set { _auto_updated_at = value; }
    }
    /// <summary>
    /// Holds any wire fields this class does not map, so they survive a read and a rewrite.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
