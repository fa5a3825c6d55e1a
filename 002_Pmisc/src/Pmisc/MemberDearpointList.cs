/*
 * Bundles MemberDearpoint rows into one protobuf-net message under repeated field 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated MemberDearpoint entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"MemberDearpointList")]
  public partial class MemberDearpointList : IExtensible
  {
    public MemberDearpointList() {}

    /// <summary>
    /// Each row is a separate length-prefixed record. Rows with the same member_id and season_id
    /// are both kept, since the list does no merging.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MemberDearpoint> _list = new global::System.Collections.Generic.List<MemberDearpoint>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<MemberDearpoint> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
