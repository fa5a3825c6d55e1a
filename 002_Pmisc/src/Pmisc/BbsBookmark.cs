/*
 * Holds three 64-bit integer fields, uid, topic_id and bbs_type, as a protobuf message for
 * protobuf-net. The class imports ProtoBuf, so its attributes use short names, but they carry the
 * same meaning as the fully qualified ones. Each property only wraps its backing field, and unset
 * fields equal their DefaultValue of 0. Undeclared wire fields are kept in the extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The BbsBookmark message as ProtoSerializer reads and writes it: fields 1 to 3. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BbsBookmark")]
  public partial class BbsBookmark : IExtensible
  {
    public BbsBookmark() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _topic_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"topic_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long topic_id
    {
      get { return _topic_id; }
      set { _topic_id = value; }
    }
    /// <summary>
    /// Any value is accepted. A bbs_type of 0 is omitted on write and comes back as 0, so it is
    /// indistinguishable from a type that was never set.
    /// </summary>
    private long _bbs_type = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"bbs_type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long bbs_type
    {
      get { return _bbs_type; }
      set { _bbs_type = value; }
    }
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
