/*
 * Describes one news entry with fourteen fields: seven longs sent as varints and seven strings
 * sent as length-prefixed UTF-8. The class holds data only. It does not pick entries by platform
 * or compare open_date, newcome_date and close_date, and those dates are plain text whose format
 * is fixed by whoever fills them. Every field number is at most 15, so each field costs one tag
 * byte. Fields missing from a payload read back as 0 or "", which hides whether a sender sent
 * them.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The NewsMaster message as ProtoSerializer reads and writes it: fields 1 to 14. A field holding
  /// 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"NewsMaster")]
  public partial class NewsMaster : IExtensible
  {
    public NewsMaster() {}

    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _unique_id = "";
    /// <summary>
    /// unique_id is text that sits beside the numeric id in field 1. The two travel independently,
    /// and nothing here keeps them in step.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"unique_id", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string unique_id
    {
      get { return _unique_id; }
      set { _unique_id = value; }
    }
    private long _status = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }
    private long _category = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"category", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long category
    {
      get { return _category; }
      set { _category = value; }
    }
    private long _type = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _priority = default(long);
    /// <summary>
    /// priority is only stored; this class does not sort by it, and a priority of 0 is omitted on
    /// write.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"priority", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long priority
    {
      get { return _priority; }
      set { _priority = value; }
    }
    private long _banner_type = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"banner_type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long banner_type
    {
      get { return _banner_type; }
      set { _banner_type = value; }
    }
    private long _banner_id = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"banner_id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long banner_id
    {
      get { return _banner_id; }
      set { _banner_id = value; }
    }
    private string _platform = "";
    /// <summary>
    /// platform is free text with no list of allowed values here. A "" platform is left off the
    /// wire like any empty string.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    private string _title = "";
    [ProtoMember(10, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _body = "";
    /// <summary>
    /// body may be long. A 300-byte body is written as tag 0x5A, then the length bytes 0xAC 0x02,
    /// then the text.
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name=@"body", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string body
    {
      get { return _body; }
      set { _body = value; }
    }
    private string _open_date = "";
    /// <summary>
    /// Dates are kept as strings, so no parsing, time zone or ordering check happens here. A
    /// close_date earlier than open_date is stored as given.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name=@"open_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _newcome_date = "";
    [ProtoMember(13, IsRequired = false, Name=@"newcome_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string newcome_date
    {
      get { return _newcome_date; }
      set { _newcome_date = value; }
    }
    private string _close_date = "";
    /// <summary>
    /// Field 14 is the last one here, and its tag byte is 0x72. A field numbered 16 or higher would
    /// need a two-byte tag.
    /// </summary>
    [ProtoMember(14, IsRequired = false, Name=@"close_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    private IExtension _extensionObject;
    /// <summary>
    /// Fields not declared above that arrive on the wire are kept in _extensionObject and written
    /// back on save.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
