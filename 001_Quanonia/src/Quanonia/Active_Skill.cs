/*
 * Defines two protobuf-net message contracts. ActiveSkill is a flat record of fifteen optional
 * fields under tags 1 to 15: thirteen 64-bit integers plus the name and description strings.
 * ActiveSkillList carries any number of ActiveSkill entries as repeated tag 1. A member whose
 * value equals its DefaultValue is not written, and a tag missing on read leaves the field
 * initializer's 0 or "". Both classes keep a lazily created extension object, so tags they do not
 * declare survive reading an object and writing it back.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveSkill")]
  public partial class ActiveSkill : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Tag 1 is this member's identity on the wire, so renumbering it breaks reading of data
    /// already written. TwosComplement writes a plain varint: an id of 5 takes one byte, but any
    /// negative id takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long id {
      get {
        return _id;
      }
      set {
        _id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long level {
      get {
        return _level;
      }
      set {
        _level = value;
      }
    }

    /// <summary>
    /// The Default format writes a string as length-prefixed UTF-8. With DefaultValue "", an empty
    /// name is left off the wire entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get {
        return _name;
      }
      set {
        _name = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description {
      get {
        return _description;
      }
      set {
        _description = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long exp {
      get {
        return _exp;
      }
      set {
        _exp = value;
      }
    }

    /// <summary>
    /// A value of 0 here, as in every integer member, equals the declared default and is omitted on
    /// write. A reader therefore cannot tell an explicit 0 from an absent tag 6.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"invoke_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long invoke_count {
      get {
        return _invoke_count;
      }
      set {
        _invoke_count = value;
      }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"area_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long area_type {
      get {
        return _area_type;
      }
      set {
        _area_type = value;
      }
    }

    /// <summary>
    /// The area_param members use tags 8 to 10 and the skill_param members use tags 13 to 15. The
    /// class only stores these values and never reads or checks them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"area_param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long area_param1 {
      get {
        return _area_param1;
      }
      set {
        _area_param1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"area_param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long area_param2 {
      get {
        return _area_param2;
      }
      set {
        _area_param2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"area_param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long area_param3 {
      get {
        return _area_param3;
      }
      set {
        _area_param3 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"erase_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long erase_score {
      get {
        return _erase_score;
      }
      set {
        _erase_score = value;
      }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"skill_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long skill_type {
      get {
        return _skill_type;
      }
      set {
        _skill_type = value;
      }
    }

    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"skill_param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long skill_param1 {
      get {
        return _skill_param1;
      }
      set {
        _skill_param1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"skill_param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long skill_param2 {
      get {
        return _skill_param2;
      }
      set {
        _skill_param2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"skill_param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long skill_param3 {
      get {
        return _skill_param3;
      }
      set {
        _skill_param3 = value;
      }
    }

public ActiveSkill() {}

/// <summary>
/// These initializers must match the DefaultValue attributes. The writer skips values equal to the
/// default, and the reader leaves the initializer in place for a missing tag, so a mismatch would
/// change an omitted field's value after a round trip.
/// </summary>
private long _id = (long)0;
private long _level = (long)0;
private string _name = "";
private string _description = "";
private long _exp = (long)0;
private long _invoke_count = (long)0;
private long _area_type = (long)0;
private long _area_param1 = (long)0;
private long _area_param2 = (long)0;
private long _area_param3 = (long)0;
private long _erase_score = (long)0;
private long _skill_type = (long)0;
private long _skill_param1 = (long)0;
private long _skill_param2 = (long)0;
private long _skill_param3 = (long)0;

    /// <summary>
    /// protobuf-net calls this explicit interface member to store or fetch fields whose tags are
    /// not declared above. The store in extensionObject is created only when createIfMissing is
    /// true, so a message with no unknown fields keeps the reference null.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActiveSkillList")]
  public partial class ActiveSkillList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net fills this same instance during
    /// a read, appending each tag 1 entry in wire order. Deserializing into an existing object adds
    /// to its items rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.ActiveSkill> _list = new global::System.Collections.Generic.List<Quanonia.ActiveSkill>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.ActiveSkill> list {
      get { return _list; }
    }

  public ActiveSkillList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
