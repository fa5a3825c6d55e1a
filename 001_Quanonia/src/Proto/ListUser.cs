/*
 * Maps one ListUser record between C# objects and the protobuf binary format through protobuf-net
 * attributes. Each property is bound to a field number, and the library reads and writes the
 * backing fields through plain getters and setters. The class holds no logic of its own. Fields 7
 * and 9 nest other message types. Fields this class does not declare are kept in an extension
 * slot, so they survive a read followed by a write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Proto
{
  /// <summary>
  /// The ListUser message as ProtoSerializer reads and writes it: fields 1 to 9. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ListUser")]
  public partial class ListUser : IExtensible
  {
    public ListUser() {}

    /// <summary>
    /// Values are identified on the wire by field number, not by name, so changing 1 to another
    /// number breaks reading data already written. Under TwosComplement a negative uid is written
    /// as a ten-byte varint.
    /// </summary>
    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _level = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _name = "";
    [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _comment = "";
    [ProtoMember(4, IsRequired = false, Name=@"comment", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }
    private long _last_login_ts = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"last_login_ts", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long last_login_ts
    {
      get { return _last_login_ts; }
      set { _last_login_ts = value; }
    }
    private long _block = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"block", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long block
    {
      get { return _block; }
      set { _block = value; }
    }
    /// <summary>
    /// Stays null when field 7 is absent from the input, so callers must check for null before
    /// using follow; leader at field 9 behaves the same way.
    /// </summary>
    private global::Dorvatro.Follow _follow = null;
    [ProtoMember(7, IsRequired = false, Name=@"follow", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.Follow follow
    {
      get { return _follow; }
      set { _follow = value; }
    }
    /// <summary>
    /// Held as a long rather than a bool, so any nonzero value is written as is, while a stored 0
    /// and a missing field decode to the same 0.
    /// </summary>
    private long _isFollower = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"isFollower", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long isFollower
    {
      get { return _isFollower; }
      set { _isFollower = value; }
    }
    private global::Dorvatro.Card _leader = null;
    [ProtoMember(9, IsRequired = false, Name=@"leader", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::Dorvatro.Card leader
    {
      get { return _leader; }
      set { _leader = value; }
    }
    /// <summary>
    /// Created on demand through GetExtensionObject; it holds the bytes of field numbers this class
    /// does not declare so that they are written back out on the next serialization.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
