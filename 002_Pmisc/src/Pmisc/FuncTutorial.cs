/*
 * Stores one tutorial record per uid and id as three longs, read and written by protobuf-net as
 * varints. is_done is a long, not a bool, so any value can be stored. A value of 0 is omitted on
 * write and reads back as 0 when absent.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The FuncTutorial message as ProtoSerializer reads and writes it: fields 1 to 3. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"FuncTutorial")]
  public partial class FuncTutorial : IExtensible
  {
    public FuncTutorial() {}

    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _is_done = default(long);
    /// <summary>
    /// An is_done of 1 costs two bytes on the wire, tag 0x18 then 0x01, while 0 costs none.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"is_done", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_done
    {
      get { return _is_done; }
      set { _is_done = value; }
    }
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
