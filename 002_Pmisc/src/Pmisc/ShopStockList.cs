/*
 * Wraps a repeated list of stock records as its only field, so the whole set goes as one
 * protobuf-net message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated ShopStock entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ShopStockList")]
  public partial class ShopStockList : IExtensible
  {
    public ShopStockList() {}

    /// <summary>
    /// The field is readonly and has no setter, so reading into an object that already holds
    /// entries adds to them; reuse needs a Clear first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShopStock> _list = new global::System.Collections.Generic.List<ShopStock>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopStock> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
