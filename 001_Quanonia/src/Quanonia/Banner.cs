/*
 * Defines the Banner protobuf-net message and BannerList, its repeated container under tag 1.
 * Banner mixes seven varint longs and five strings under tags 1 to 12. Values equal to their
 * defaults (0 or "") are skipped on write and come back as those defaults on read. Unknown tags
 * are kept in a lazily created extension object. The class stores the link and date fields as raw
 * text and does no parsing, ordering or validity checks on them.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Banner")]
  public partial class Banner : global::ProtoBuf.IExtensible {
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
    /// priority is only stored; nothing in this class sorts a BannerList by it. List order is
    /// exactly the order in which entries were added or read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long priority {
      get {
        return _priority;
      }
      set {
        _priority = value;
      }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title {
      get {
        return _title;
      }
      set {
        _title = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long feature_id {
      get {
        return _feature_id;
      }
      set {
        _feature_id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long resource_type {
      get {
        return _resource_type;
      }
      set {
        _resource_type = value;
      }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long resource_id {
      get {
        return _resource_id;
      }
      set {
        _resource_id = value;
      }
    }

    /// <summary>
    /// link, link_type and link_argument are three independent fields. The class does not check
    /// that an argument fits the type, and an empty link is simply not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"link", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string link {
      get {
        return _link;
      }
      set {
        _link = value;
      }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"link_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long link_type {
      get {
        return _link_type;
      }
      set {
        _link_type = value;
      }
    }

    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"link_argument", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string link_argument {
      get {
        return _link_argument;
      }
      set {
        _link_argument = value;
      }
    }

    /// <summary>
    /// open_date and close_date are plain strings, so this class cannot tell a malformed date from
    /// a valid one and does not check that open_date comes before close_date. Each non-empty value
    /// is written length-prefixed under tag 11 or 12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date {
      get {
        return _open_date;
      }
      set {
        _open_date = value;
      }
    }

    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date {
      get {
        return _close_date;
      }
      set {
        _close_date = value;
      }
    }

public Banner() {}

/// <summary>
/// String fields start as "" rather than null. Reading a Banner that omits title, link,
/// link_argument or a date therefore yields the same value that the DefaultValue attributes made
/// the writer skip.
/// </summary>
private long _id = (long)0;
private long _type = (long)0;
private long _priority = (long)0;
private string _title = "";
private long _feature_id = (long)0;
private long _resource_type = (long)0;
private long _resource_id = (long)0;
private string _link = "";
private long _link_type = (long)0;
private string _link_argument = "";
private string _open_date = "";
private string _close_date = "";

    /// <summary>
    /// Unknown tags, such as a field number above 12 in the incoming data, are kept here and
    /// written back. A Banner that is read and re-serialized does not lose them.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BannerList")]
  public partial class BannerList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This list is filled in place during a read. There is no setter, so reusing a BannerList for
    /// a fresh read requires clearing it first, or the entries accumulate.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.Banner> _list = new global::System.Collections.Generic.List<Quanonia.Banner>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.Banner> list {
      get { return _list; }
    }

  public BannerList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
