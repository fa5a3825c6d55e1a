/*
 * Describes one feature entry for a uid with eight fields: five longs sent as varints and three
 * strings sent as length-prefixed UTF-8. The strings status, rewards and params are carried as
 * opaque text; nothing here parses them, so any structure inside them is up to the code that reads
 * them. Missing fields come back as 0 or "" after reading, which hides whether the sender left
 * them out.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The Feature message as ProtoSerializer reads and writes it: fields 1 to 8. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Feature")]
  public partial class Feature : IExtensible
  {
    public Feature() {}

    private long _feature_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"feature_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    private long _uid = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    /// <summary>
    /// Here status is text, not a long as in Challenge. The setter keeps null as given, so readers
    /// of the property should allow for it.
    /// </summary>
    private string _status = "";
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string status
    {
      get { return _status; }
      set { _status = value; }
    }
    private string _rewards = "";
    [ProtoMember(4, IsRequired = false, Name=@"rewards", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rewards
    {
      get { return _rewards; }
      set { _rewards = value; }
    }
    private string _params = "";
    [ProtoMember(5, IsRequired = false, Name=@"params", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string @params
    {
      get { return _params; }
      set { _params = value; }
    }
    private long _ep_summary = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"ep_summary", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ep_summary
    {
      get { return _ep_summary; }
      set { _ep_summary = value; }
    }
    private long _ep_rank = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"ep_rank", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long ep_rank
    {
      get { return _ep_rank; }
      set { _ep_rank = value; }
    }
    private long _tutorial = default(long);
    /// <summary>
    /// Field 8 is the highest here and its tag byte is 0x40. Like every field up to 15, it needs
    /// only one tag byte.
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name=@"tutorial", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long tutorial
    {
      get { return _tutorial; }
      set { _tutorial = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
