/*
 * Wraps Shop messages into a single protobuf message as repeated field 1, with each Shop
 * length-prefixed in list order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated Shop entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ShopList")]
  public partial class ShopList : IExtensible
  {
    public ShopList() {}

    private readonly global::System.Collections.Generic.List<Shop> _list = new global::System.Collections.Generic.List<Shop>();
    /// <summary>
    /// This is a read-only reference to a readonly list, so the serializer fills it in place; an
    /// empty list writes nothing.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<Shop> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
