/*
 * Defines AppointmentMessage, a five-field protobuf-net record: id, type, sub_type and target_id
 * as varint longs under tags 1 to 4, and message as a string under tag 5. AppointmentMessageList
 * repeats it under tag 1. Defaults of 0 and "" are not written, and tags outside these numbers are
 * kept in an extension object so they survive a round trip.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppointmentMessage")]
  public partial class AppointmentMessage : global::ProtoBuf.IExtensible {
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

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long type {
      get {
        return _type;
      }
      set {
        _type = value;
      }
    }

    /// <summary>
    /// type and sub_type are separate raw integers. The class neither checks sub_type against type
    /// nor limits either to a range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sub_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long sub_type {
      get {
        return _sub_type;
      }
      set {
        _sub_type = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long target_id {
      get {
        return _target_id;
      }
      set {
        _target_id = value;
      }
    }

    /// <summary>
    /// The text is stored as given, with no length limit in this class. It is written as UTF-8 with
    /// a length prefix, so a 10-character ASCII message costs 12 bytes: one key byte for tag 5, one
    /// length byte and ten data bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message {
      get {
        return _message;
      }
      set {
        _message = value;
      }
    }

public AppointmentMessage() {}

private long _id = (long)0;
private long _type = (long)0;
private long _sub_type = (long)0;
private long _target_id = (long)0;
private string _message = "";

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppointmentMessageList")]
  public partial class AppointmentMessageList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Each entry is written as its own tag 1 sub-message in list order. Readers therefore get
    /// entries back in the sequence they were added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.AppointmentMessage> _list = new global::System.Collections.Generic.List<Quanonia.AppointmentMessage>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.AppointmentMessage> list {
      get { return _list; }
    }

  public AppointmentMessageList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
