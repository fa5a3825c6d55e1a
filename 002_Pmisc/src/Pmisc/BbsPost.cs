/*
 * Represents one board post as a protobuf message for protobuf-net, with seven 64-bit integer
 * fields written as varints and three string fields written as length-prefixed UTF-8. Every
 * backing field starts at the value its DefaultValue attribute names. A field missing from the
 * wire therefore reads as 0 or "", the same as one left out on write. Fields the class does not
 * declare are held in the extension object and re-emitted on write.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The BbsPost message as ProtoSerializer reads and writes it: fields 1 to 10. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BbsPost")]
  public partial class BbsPost : IExtensible
  {
    public BbsPost() {}

    /// <summary>
    /// seq and uid are plain varints. A seq of 1000 takes two bytes, 20000 takes three, and any
    /// negative value takes ten because TwosComplement does not zigzag-encode.
    /// </summary>
    private long _seq = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"seq", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seq
    {
      get { return _seq; }
      set { _seq = value; }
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
    /// Strings start as "" rather than null, so reading an unset nickname or message never yields
    /// null. The setters still accept null, because nothing here checks the value.
    /// </summary>
    private string _nickname = "";
    [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _message = "";
    [ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    /// <summary>
    /// A reply_seq of 0 is not written and reads back as 0, so it cannot be told apart from one
    /// that was never set. The same holds for reply_uid.
    /// </summary>
    private long _reply_seq = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"reply_seq", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reply_seq
    {
      get { return _reply_seq; }
      set { _reply_seq = value; }
    }
    private long _reply_uid = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"reply_uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reply_uid
    {
      get { return _reply_uid; }
      set { _reply_uid = value; }
    }
    /// <summary>
    /// The three is_ values are longs rather than bools, so any value round-trips. Only 0 is
    /// omitted, which makes 0 and absent look the same.
    /// </summary>
    private long _is_block = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"is_block", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_block
    {
      get { return _is_block; }
      set { _is_block = value; }
    }
    private long _is_deleted = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"is_deleted", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_deleted
    {
      get { return _is_deleted; }
      set { _is_deleted = value; }
    }
    private long _is_corrected = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"is_corrected", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long is_corrected
    {
      get { return _is_corrected; }
      set { _is_corrected = value; }
    }
    /// <summary>
    /// Stored as text; nothing here parses or validates it, so any string round-trips unchanged.
    /// </summary>
    private string _created_at = "";
    [ProtoMember(10, IsRequired = false, Name=@"created_at", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string created_at
    {
      get { return _created_at; }
      set { _created_at = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true, which happens when a
    /// read meets a field number this class does not declare.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
