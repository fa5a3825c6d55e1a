/*
 * Maps the Review protobuf message onto five settable properties, two longs and three strings on
 * fields 1 to 5, which protobuf-net reads and writes by those numbers, omitting any value equal to
 * its DefaultValue.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The Review message as ProtoSerializer reads and writes it: fields 1 to 5. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"Review")]
  public partial class Review : IExtensible
  {
    public Review() {}

    /// <summary>
    /// uid is a plain varint under tag 0x08, so a uid of 1 writes 08 01.
    /// </summary>
    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _platform = "";
    [ProtoMember(2, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    /// <summary>
    /// app_version is stored as text with no parsing and written as a length-prefixed string under
    /// tag 0x1A.
    /// </summary>
    private string _app_version = "";
    [ProtoMember(3, IsRequired = false, Name=@"app_version", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string app_version
    {
      get { return _app_version; }
      set { _app_version = value; }
    }
    /// <summary>
    /// A status of 0 equals the default and is dropped on write, so it reads back the same as a
    /// Review with no status at all.
    /// </summary>
    private long _status = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    private string _last_review_date = "";
    [ProtoMember(5, IsRequired = false, Name=@"last_review_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string last_review_date
    {
      get { return _last_review_date; }
      set { _last_review_date = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
