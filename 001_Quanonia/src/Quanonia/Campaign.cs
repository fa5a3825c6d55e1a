/*
 * Holds one seven-field record for protobuf-net. The long fields (id, type, effect_value) are
 * encoded as varints and the string fields (title, effect_label, open_date, close_date) as
 * length-delimited text. Nothing here validates or converts the values; the serializer fills the
 * properties and callers read them. Unknown fields go to the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  /// <summary>
  /// The Campaign message as ProtoSerializer reads and writes it: fields 1 to 7. A field holding 0,
  /// "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Campaign")]
  public class Campaign : global::ProtoBuf.IExtensible
  {
    public Campaign() {}

    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// type is a raw long, not an enum, so any value read off the wire is accepted as is.
    /// </summary>
    private long _type = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _effect_label = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"effect_label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string effect_label
    {
      get { return _effect_label; }
      set { _effect_label = value; }
    }
    /// <summary>
    /// effect_value is a signed long; a negative value is accepted and costs ten bytes on the wire
    /// under TwosComplement.
    /// </summary>
    private long _effect_value = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"effect_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long effect_value
    {
      get { return _effect_value; }
      set { _effect_value = value; }
    }
    /// <summary>
    /// Dates travel as text, not as a timestamp type, and this class does not parse them, so
    /// ordering or comparing open_date and close_date requires converting them first.
    /// </summary>
    private string _open_date = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    /// <summary>
    /// close_date is field 7, the last one in use, so a new field needs 8 or above to keep older
    /// data readable.
    /// </summary>
    private string _close_date = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
