/*
 * Groups Review messages into one protobuf message, with each one written under field 1 as its own
 * length-prefixed Review.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated Review entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ReviewList")]
  public partial class ReviewList : IExtensible
  {
    public ReviewList() {}

    private readonly global::System.Collections.Generic.List<Review> _list = new global::System.Collections.Generic.List<Review>();
    /// <summary>
    /// The property is read-only over a readonly list: the serializer appends into this instance,
    /// and an empty list encodes as nothing.
    /// </summary>
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<Review> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
