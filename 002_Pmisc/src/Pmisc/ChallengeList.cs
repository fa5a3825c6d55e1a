/*
 * Groups Challenge records into one protobuf-net message whose only field, 1, repeats an embedded
 * Challenge per entry.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated Challenge entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ChallengeList")]
  public partial class ChallengeList : IExtensible
  {
    public ChallengeList() {}

    /// <summary>
    /// Each entry goes out as tag byte 0x0A, a length and the Challenge bytes. Because the list is
    /// never swapped, reading into an existing object adds to what it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Challenge> _list = new global::System.Collections.Generic.List<Challenge>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<Challenge> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
