/*
 * Carries one suspension record for protobuf-net: two long ids and two text fields. The attributes
 * set the tags and encoding, and the extension object keeps unknown fields across a read and
 * write.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The SuspendHistory message as ProtoSerializer reads and writes it: fields 1 to 4. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"SuspendHistory")]
  public partial class SuspendHistory : IExtensible
  {
    public SuspendHistory() {}

    private long _id = default(long);
    /// <summary>
    /// The key is 0x08 for id and 0x10 for uid (field &lt;&lt; 3, varint); an id of 300 is written
    /// as 0x08 0xAC 0x02.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _uid = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _status = "";
    /// <summary>
    /// Both text fields are length-delimited: status has key 0x1A and suspender has key 0x22.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string status
    {
      get { return _status; }
      set { _status = value; }
    }
    private string _suspender = "";
    [ProtoMember(4, IsRequired = false, Name=@"suspender", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string suspender
    {
      get { return _suspender; }
      set { _suspender = value; }
    }
    private IExtension _extensionObject;
    /// <summary>
    /// This is protobuf-net's store for any field outside tags 1 to 4.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
