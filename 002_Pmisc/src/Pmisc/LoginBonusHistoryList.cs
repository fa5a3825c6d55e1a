/*
 * Carries a set of LoginBonusHistory entries as one protobuf-net message with a single repeated
 * field.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated LoginBonusHistory entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"LoginBonusHistoryList")]
  public partial class LoginBonusHistoryList : IExtensible
  {
    public LoginBonusHistoryList() {}

    /// <summary>
    /// The list is never replaced after construction, so code that holds it sees what a later read
    /// adds. Deserializing into a used object appends rather than clears.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LoginBonusHistory> _list = new global::System.Collections.Generic.List<LoginBonusHistory>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<LoginBonusHistory> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
