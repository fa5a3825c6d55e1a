/*
 * Maps the ReparationMaster protobuf message onto ten settable properties: two longs under fields
 * 1 and 2 and eight strings under fields 3 to 10. protobuf-net reads and writes them purely by
 * those field numbers, skips any value equal to its DefaultValue, and keeps unmapped fields in the
 * extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Pmisc
{
  /// <summary>
  /// The ReparationMaster message as ProtoSerializer reads and writes it: fields 1 to 10. A field
  /// holding 0, "" or null is left out on write.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ReparationMaster")]
  public partial class ReparationMaster : IExtensible
  {
    public ReparationMaster() {}

    /// <summary>
    /// id and reparation_user_type use plain varints, so an id of 5 writes 08 05 and an id of 0
    /// writes nothing.
    /// </summary>
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _reparation_user_type = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"reparation_user_type", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reparation_user_type
    {
      get { return _reparation_user_type; }
      set { _reparation_user_type = value; }
    }
    /// <summary>
    /// uids is a single string field, not a repeated one; this class stores and sends whatever text
    /// it is given without splitting or checking it.
    /// </summary>
    private string _uids = "";
    [ProtoMember(3, IsRequired = false, Name=@"uids", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string uids
    {
      get { return _uids; }
      set { _uids = value; }
    }
    private string _message = "";
    [ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private string _text = "";
    [ProtoMember(5, IsRequired = false, Name=@"text", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    /// <summary>
    /// reparation_items is likewise plain text on field 6, carried without parsing.
    /// </summary>
    private string _reparation_items = "";
    [ProtoMember(6, IsRequired = false, Name=@"reparation_items", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reparation_items
    {
      get { return _reparation_items; }
      set { _reparation_items = value; }
    }
    /// <summary>
    /// open_date and close_date are strings with no parsing or ordering check here, so a close_date
    /// earlier than open_date passes through unchanged.
    /// </summary>
    private string _open_date = "";
    [ProtoMember(7, IsRequired = false, Name=@"open_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _close_date = "";
    [ProtoMember(8, IsRequired = false, Name=@"close_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
    /// <summary>
    /// install_date and after_install_date are also kept as text, and an empty value means the
    /// field is absent on the wire.
    /// </summary>
    private string _install_date = "";
    [ProtoMember(9, IsRequired = false, Name=@"install_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string install_date
    {
      get { return _install_date; }
      set { _install_date = value; }
    }
    private string _after_install_date = "";
    [ProtoMember(10, IsRequired = false, Name=@"after_install_date", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string after_install_date
    {
      get { return _after_install_date; }
      set { _after_install_date = value; }
    }
    /// <summary>
    /// Filled only when protobuf-net meets field numbers this class does not map, and created
    /// lazily on the first such request.
    /// </summary>
    private IExtension _extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing); }
  }
}
