/*
 * Defines one Promotion record for protobuf-net with an id, three strings and a coin value at tags
 * 1 to 5, plus a store for unrecognized fields; values are kept exactly as set or read.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Promotion")]
  public class Promotion : global::ProtoBuf.IExtensible
  {
    private long _id;
    /// <summary>
    /// The three strings start as "" to match their DefaultValue, so a message without tag 2, 3 or
    /// 4 leaves "" instead of null, and a "" value is not written.
    /// </summary>
    private string _ios = "";
    private string _android = "";
    private string _pc = "";
    private long _coin;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ios", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ios
    {
      get { return _ios; }
      set { _ios = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"android", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string android
    {
      get { return _android; }
      set { _android = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pc
    {
      get { return _pc; }
      set { _pc = value; }
    }
    /// <summary>
    /// coin is a plain varint with no zigzag step, so 0 is omitted entirely while a negative amount
    /// costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long coin
    {
      get { return _coin; }
      set { _coin = value; }
    }
    /// <summary>
    /// Unknown tags from a decoded message are kept here and written back on reserialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
