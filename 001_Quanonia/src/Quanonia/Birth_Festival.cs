/*
 * Defines the BirthFestival protobuf-net message and BirthFestivalList, which repeats it under tag
 * 1. BirthFestival has six varint longs (id, member_id, seq_id, gacha_id, eve_reward_id,
 * reward_id) and three text fields (eve_date, open_date, close_date) under tags 1 to 9. Defaults
 * of 0 and "" are left off the wire. Undeclared tags are held in an extension object, so they
 * survive a read followed by a re-write.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BirthFestival")]
  public partial class BirthFestival : global::ProtoBuf.IExtensible {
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
    /// member_id, gacha_id and the two reward ids are stored as raw numbers. This class does not
    /// look any of them up or check that they refer to existing records.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long member_id {
      get {
        return _member_id;
      }
      set {
        _member_id = value;
      }
    }

    /// <summary>
    /// seq_id is kept as given; nothing here keeps it unique within a member_id or ordered across a
    /// list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long seq_id {
      get {
        return _seq_id;
      }
      set {
        _seq_id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gacha_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long gacha_id {
      get {
        return _gacha_id;
      }
      set {
        _gacha_id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"eve_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long eve_reward_id {
      get {
        return _eve_reward_id;
      }
      set {
        _eve_reward_id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long reward_id {
      get {
        return _reward_id;
      }
      set {
        _reward_id = value;
      }
    }

    /// <summary>
    /// The three text fields under tags 7 to 9 are unparsed, and no order among them is enforced.
    /// An eve_date later than close_date is stored without complaint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"eve_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string eve_date {
      get {
        return _eve_date;
      }
      set {
        _eve_date = value;
      }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date {
      get {
        return _open_date;
      }
      set {
        _open_date = value;
      }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date {
      get {
        return _close_date;
      }
      set {
        _close_date = value;
      }
    }

public BirthFestival() {}

/// <summary>
/// The initializers supply what a reader sees for omitted tags. They mirror the DefaultValue
/// attributes: 0 for the six integers and "" for the three strings.
/// </summary>
private long _id = (long)0;
private long _member_id = (long)0;
private long _seq_id = (long)0;
private long _gacha_id = (long)0;
private long _eve_reward_id = (long)0;
private long _reward_id = (long)0;
private string _eve_date = "";
private string _open_date = "";
private string _close_date = "";

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BirthFestivalList")]
  public partial class BirthFestivalList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Items are added in wire order when reading and written back in list order. Each
    /// BirthFestival's position in the list is therefore preserved across a round trip.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.BirthFestival> _list = new global::System.Collections.Generic.List<Quanonia.BirthFestival>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.BirthFestival> list {
      get { return _list; }
    }

  public BirthFestivalList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
