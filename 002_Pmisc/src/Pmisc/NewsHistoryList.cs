/*
 * Groups NewsHistory entries, each a uid and news_id pair, into one protobuf-net message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// Repeated NewsHistory entries under field 1, appended into the list on read.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"NewsHistoryList")]
  public partial class NewsHistoryList : IExtensible
  {
    public NewsHistoryList() {}

    /// <summary>
    /// The list is made with the object and has no setter, so it is never null. Reading into a used
    /// object appends, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<NewsHistory> _list = new global::System.Collections.Generic.List<NewsHistory>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<NewsHistory> list
    {
      get { return _list; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
