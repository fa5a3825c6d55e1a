/*
 * Describes a Season as a protobuf-net message with a long id and five string fields on numbers 1
 * to 6. The date and display values are stored as plain text. Nothing here parses or checks them,
 * so any format, or an empty string, passes through unchanged.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Season")]
  public class Season : global::ProtoBuf.IExtensible
  {
    public Season() {}
    
    private long _id = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Strings start as an empty string, which matches DefaultValue. An empty label is therefore
    /// left out on write, and a reader that finds the field missing gets an empty string rather
    /// than null.
    /// </summary>
    private string _label = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string label
    {
      get { return _label; }
      set { _label = value; }
    }
    /// <summary>
    /// open_date and close_date are independent fields; nothing here checks that one comes before
    /// the other or that either one is filled.
    /// </summary>
    private string _open_date = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _close_date = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    private string _start_display = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start_display", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string start_display
    {
      get { return _start_display; }
      set { _start_display = value; }
    }
    private string _end_display = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"end_display", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string end_display
    {
      get { return _end_display; }
      set { _end_display = value; }
    }
    /// <summary>
    /// Created only when first needed, this holds undeclared wire fields so that they round-trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
