/*
 * Carries ShopFragmentLock messages as one protobuf message, with each element written under field
 * 1 as a length-delimited submessage in list order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated ShopFragmentLock entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ShopFragmentLockList")]
  public partial class ShopFragmentLockList : IExtensible
  {
    public ShopFragmentLockList() {}

    private readonly global::System.Collections.Generic.List<ShopFragmentLock> _list = new global::System.Collections.Generic.List<ShopFragmentLock>();
    /// <summary>
    /// There is no setter, so deserializing adds entries into this existing list; an empty list
    /// produces no bytes on write.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<ShopFragmentLock> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
