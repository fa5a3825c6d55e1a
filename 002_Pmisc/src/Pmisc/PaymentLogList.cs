/*
 * Carries a sequence of PaymentLog messages as one protobuf message, with each element written
 * under field 1 as a length-prefixed PaymentLog in list order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated PaymentLog entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"PaymentLogList")]
  public partial class PaymentLogList : IExtensible
  {
    public PaymentLogList() {}

    private readonly global::System.Collections.Generic.List<PaymentLog> _list = new global::System.Collections.Generic.List<PaymentLog>();
    /// <summary>
    /// There is no setter, so protobuf-net adds elements to this same list instance; an empty list
    /// writes nothing.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PaymentLog> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
