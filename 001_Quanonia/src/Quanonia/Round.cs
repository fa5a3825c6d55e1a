/*
 * Describes one Round as a protobuf-net message with eight long fields and one string, each keyed
 * by a fixed field number from 1 to 9. Every member starts at zero or an empty string, and its
 * DefaultValue attribute matches that start. A value left unchanged is therefore not written, and
 * a reader that finds the field missing keeps the same start value. Fields the class does not
 * declare are kept in the extension object and written back on serialize.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Round")]
  public class Round : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before it fills the
    /// fields from the wire.
    /// </summary>
    public Round() {}
    
    private long _id = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. For example, id 5 under field 1 becomes
    /// tag byte 8 (1 shifted left 3, wire type 0) followed by byte 5, and any negative value takes
    /// ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _type = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _profile = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"profile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long profile
    {
      get { return _profile; }
      set { _profile = value; }
    }
    private long _shadow = default(long);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shadow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long shadow
    {
      get { return _shadow; }
      set { _shadow = value; }
    }
    private long _stage_id = default(long);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long stage_id
    {
      get { return _stage_id; }
      set { _stage_id = value; }
    }
    private long _puzzle_id = default(long);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"puzzle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long puzzle_id
    {
      get { return _puzzle_id; }
      set { _puzzle_id = value; }
    }
    private long _background = default(long);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"background", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long background
    {
      get { return _background; }
      set { _background = value; }
    }
    private string _bgm = "";
    /// <summary>
    /// String fields use wire type 2, so bgm's tag is 8 shifted left 3 plus 2, which is 66,
    /// followed by a length and the UTF-8 bytes. An empty bgm is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bgm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bgm
    {
      get { return _bgm; }
      set { _bgm = value; }
    }
    private long _popratio_id = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"popratio_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long popratio_id
    {
      get { return _popratio_id; }
      set { _popratio_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
