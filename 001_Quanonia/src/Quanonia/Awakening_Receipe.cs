/*
 * Describes the AwakeningReceipe protobuf-net message: eight 64-bit integer fields under tags 1 to
 * 8 (id, leaf, material1 to material3 and value1 to value3). All fields default to 0 and are
 * omitted from the wire at that value. AwakeningReceipeList wraps any number of these as repeated
 * tag 1. Both classes keep undeclared tags in an extension object created on first need, so such
 * tags pass through unchanged when the same object is written back.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakeningReceipe")]
  public partial class AwakeningReceipe : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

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

    /// <summary>
    /// leaf is an ordinary varint long. A value of 300, for example, is written as the key byte for
    /// tag 2 followed by the two varint bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long leaf {
      get {
        return _leaf;
      }
      set {
        _leaf = value;
      }
    }

    /// <summary>
    /// The material and value members are separate fixed fields rather than a repeated list, so a
    /// fourth of either would need a new tag. The class imposes no pairing between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"material1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long material1 {
      get {
        return _material1;
      }
      set {
        _material1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"material2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long material2 {
      get {
        return _material2;
      }
      set {
        _material2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"material3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long material3 {
      get {
        return _material3;
      }
      set {
        _material3 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long value1 {
      get {
        return _value1;
      }
      set {
        _value1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long value2 {
      get {
        return _value2;
      }
      set {
        _value2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"value3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long value3 {
      get {
        return _value3;
      }
      set {
        _value3 = value;
      }
    }

public AwakeningReceipe() {}

/// <summary>
/// Each initializer must stay equal to its DefaultValue of 0. A reader treats an absent tag as the
/// initializer, so changing one without the other changes how an omitted field comes back.
/// </summary>
private long _id = (long)0;
private long _leaf = (long)0;
private long _material1 = (long)0;
private long _material2 = (long)0;
private long _material3 = (long)0;
private long _value1 = (long)0;
private long _value2 = (long)0;
private long _value3 = (long)0;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwakeningReceipeList")]
  public partial class AwakeningReceipeList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list is created once with the object and never reassigned, and protobuf-net reads tag 1
    /// entries into it. Deserializing repeatedly into a reused AwakeningReceipeList accumulates
    /// entries from every read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.AwakeningReceipe> _list = new global::System.Collections.Generic.List<Quanonia.AwakeningReceipe>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.AwakeningReceipe> list {
      get { return _list; }
    }

  public AwakeningReceipeList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
