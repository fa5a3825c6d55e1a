/*
 * Stores a dearpoint total and a ranking for one member of one uid in one season, as five longs
 * sent by protobuf-net as varints. The values are not summed or ranked here; ranking is kept as
 * the sender gives it. A field absent from the payload reads back as 0.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The MemberDearpoint message as ProtoSerializer reads and writes it: fields 1 to 5. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"MemberDearpoint")]
  public partial class MemberDearpoint : IExtensible
  {
    public MemberDearpoint() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _member_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"member_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    private long _season_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"season_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long season_id
    {
      get { return _season_id; }
      set { _season_id = value; }
    }
    private long _dearpoint = default(long);
    /// <summary>
    /// dearpoint is a 64-bit long, so it can grow large without loss. A value of 100000 needs three
    /// varint bytes (0xA0 0x8D 0x06).
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"dearpoint", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long dearpoint
    {
      get { return _dearpoint; }
      set { _dearpoint = value; }
    }
    private long _ranking = default(long);
    /// <summary>
    /// A ranking of 0 is left off the wire, so a reader cannot tell a zero ranking from one that
    /// was not sent.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
