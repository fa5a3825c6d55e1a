/*
 * Holds four 64-bit counters and one list of 64-bit values as a protobuf-net message. Scalars are
 * plain get/set over backing fields; the list is get-only, so deserialization fills it and callers
 * edit it in place.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The ChallengeDoneCount message as ProtoSerializer reads and writes it: fields 1 to 5. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ChallengeDoneCount")]
  public partial class ChallengeDoneCount : IExtensible
  {
    public ChallengeDoneCount() {}

    private long _total = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"total", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long total
    {
      get { return _total; }
      set { _total = value; }
    }
    private long _daily = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"daily", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long daily
    {
      get { return _daily; }
      set { _daily = value; }
    }
    private long _limit_day = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"limit_day", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long limit_day
    {
      get { return _limit_day; }
      set { _limit_day = value; }
    }
    private long _beginner = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"beginner", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long beginner
    {
      get { return _beginner; }
      set { _beginner = value; }
    }
    /// <summary>
    /// Not marked IsPacked, so each element is written with its own tag: the list 7, 8 writes 28 07
    /// 28 08. Zeros inside the list are still written, unlike the scalar fields, where 0 is
    /// omitted.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _beginner_list = new global::System.Collections.Generic.List<long>();
    [ProtoMember(5, Name=@"beginner_list", DataFormat = DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> beginner_list
    {
      get { return _beginner_list; }
    }
    /// <summary>
    /// Null until first requested; it holds fields with numbers other than 1 to 5 so they are
    /// written back unchanged.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
