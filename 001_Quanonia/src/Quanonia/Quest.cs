/*
 * Defines one Quest record for protobuf-net at tags 1 to 11: five longs (id, type, list_type,
 * unlock_stage_id, feature_id), a name and description, and four date and time strings, plus a
 * store for unknown fields. Values pass through the properties unchanged. Nothing here looks up,
 * parses or compares them, so any meaning is left to the code that reads the record.
 */
namespace Quanonia {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Quest")]
  public class Quest : global::ProtoBuf.IExtensible
  {
    private long _id;
    /// <summary>
    /// String members start as "" to match their DefaultValue, so a message missing tag 2, 3 or 8
    /// to 11 leaves "" rather than null, and a "" value is not written.
    /// </summary>
    private string _name = "";
    private string _description = "";
    /// <summary>
    /// type and list_type are raw longs with no enumeration restricting them, so any value the data
    /// carries, negative ones included, is kept as is.
    /// </summary>
    private long _type;
    private long _list_type;
    /// <summary>
    /// unlock_stage_id is only a number here; the class does not check that such a stage exists.
    /// </summary>
    private long _unlock_stage_id;
    private long _feature_id;
    /// <summary>
    /// Dates and times are stored as four separate strings. Nothing parses them, combines a date
    /// with its time, or checks that opening comes before closing, so any text round-trips
    /// unchanged.
    /// </summary>
    private string _open_date = "";
    private string _close_date = "";
    private string _open_time = "";
    private string _close_time = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"list_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long list_type
    {
      get { return _list_type; }
      set { _list_type = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unlock_stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long unlock_stage_id
    {
      get { return _unlock_stage_id; }
      set { _unlock_stage_id = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_time
    {
      get { return _open_time; }
      set { _open_time = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_time
    {
      get { return _close_time; }
      set { _close_time = value; }
    }
    /// <summary>
    /// Tags other than 1 to 11 arriving on the wire land here and are written back out when the
    /// quest is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
