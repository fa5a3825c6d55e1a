/*
 * Holds the Appointment message and its list wrapper, AppointmentList. Appointment has no id
 * member; its ten fields are all 64-bit integers under tags 1 to 10: wait_group, late_group, two
 * reward ids, weight1 to weight3 and value1 to value3. Every field defaults to 0 and is left off
 * the wire at that value, so an Appointment with nothing set and no extension data serializes to
 * zero bytes. AppointmentList collects entries under repeated tag 1, and both types hold unknown
 * tags in an extension object created only when needed.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Appointment")]
  public partial class Appointment : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wait_group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long wait_group {
      get {
        return _wait_group;
      }
      set {
        _wait_group = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"late_group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long late_group {
      get {
        return _late_group;
      }
      set {
        _late_group = value;
      }
    }

    /// <summary>
    /// There are two reward ids but three weights and three values. The class keeps these counts
    /// fixed and neither links nor validates them against each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long reward1_id {
      get {
        return _reward1_id;
      }
      set {
        _reward1_id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long reward2_id {
      get {
        return _reward2_id;
      }
      set {
        _reward2_id = value;
      }
    }

    /// <summary>
    /// weight1, weight2 and weight3 are stored independently, with no check that they are
    /// non-negative or sum to any total. The class makes no selection with them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"weight1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long weight1 {
      get {
        return _weight1;
      }
      set {
        _weight1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"weight2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long weight2 {
      get {
        return _weight2;
      }
      set {
        _weight2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"weight3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long weight3 {
      get {
        return _weight3;
      }
      set {
        _weight3 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long value1 {
      get {
        return _value1;
      }
      set {
        _value1 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long value2 {
      get {
        return _value2;
      }
      set {
        _value2 = value;
      }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"value3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long value3 {
      get {
        return _value3;
      }
      set {
        _value3 = value;
      }
    }

public Appointment() {}

/// <summary>
/// Every backing field starts at 0, matching its DefaultValue. A field that was 0 when written and
/// one that was never written both read back as 0.
/// </summary>
private long _wait_group = (long)0;
private long _late_group = (long)0;
private long _reward1_id = (long)0;
private long _reward2_id = (long)0;
private long _weight1 = (long)0;
private long _weight2 = (long)0;
private long _weight3 = (long)0;
private long _value1 = (long)0;
private long _value2 = (long)0;
private long _value3 = (long)0;

    /// <summary>
    /// protobuf-net calls this, not user code. With createIfMissing false it returns the current
    /// store, which stays null until a read meets a tag outside 1 to 10.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppointmentList")]
  public partial class AppointmentList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Callers add or remove Appointment items through the getter but cannot swap in another List.
    /// A read appends to whatever items are already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.Appointment> _list = new global::System.Collections.Generic.List<Quanonia.Appointment>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.Appointment> list {
      get { return _list; }
    }

  public AppointmentList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
