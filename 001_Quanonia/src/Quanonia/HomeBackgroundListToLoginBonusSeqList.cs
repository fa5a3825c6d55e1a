/*
 * Defines plain data records and matching list wrappers that protobuf-net reads from and writes to
 * the protocol-buffer wire format, and they do nothing beyond that. Each record class is a flat
 * set of optional scalar fields, each tied to a fixed field number. Each class whose name ends in
 * List holds one repeated field, number 1, of the matching record type. Data moves one way: the
 * serializer fills the list wrapper, which fills each record through its setters. Every class also
 * keeps an extension object, so fields this code does not declare survive a read and a later
 * write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
  /// <summary>
  /// Wire message holding a repeated HomeBackground field, number 1. The contract Name sets the
  /// message name used in generated schemas and does not change the bytes on the wire.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeBackgroundList")]
  public class HomeBackgroundList : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing set. It then collects any
    /// incoming fields whose numbers this class does not declare, so writing the object back out
    /// keeps them rather than dropping them.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through the IExtensible interface. Passing
    /// the field by ref lets Extensible create the extension object once and store it back into
    /// this instance.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Readonly and created inline, so the property never returns null and callers can Add straight
    /// away. The serializer adds decoded elements to this same list. Reading into an instance that
    /// already has items therefore appends to them and does not replace them.
    /// </summary>
    private readonly System.Collections.Generic.List<HomeBackground> _list = new System.Collections.Generic.List<HomeBackground>();
    /// <summary>
    /// No DefaultValue applies to a repeated field. An empty list writes no bytes, and each element
    /// is written as its own length-delimited entry under field 1. Changing the number 1 would
    /// break reading of existing payloads, while renaming the property would not.
    /// </summary>
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<HomeBackground> list
    {
      // The property has no setter, so the list object cannot be swapped. To reset the contents,
      // call Clear on the returned list.
      get { return _list; }
    }

  }

    /// <summary>
    /// A flat record of one id, one text label and four numeric fields. It carries no behaviour and
    /// has no links to other objects.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeMemberPicture")]
  public class HomeMemberPicture : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// The starting value 0 equals the DefaultValue below. protobuf-net skips a member that equals
    /// its DefaultValue, so an id of 0 is not written, and a message without field 1 decodes as 0.
    /// A zero value and an absent value cannot be told apart.
    /// </summary>
    private long _id = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. For example, 300 takes two bytes after the
    /// one-byte key 8, which is (1 &lt;&lt; 3) | 0. Any negative value such as -1 takes the full
    /// ten bytes, because the sign bits fill all 64 bits.
    /// </summary>
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Starts as "" to match DefaultValue(""), so an empty label is not written and an absent field
    /// reads back as "". A label that was explicitly set to null is also left unwritten and reads
    /// back as "".
    /// </summary>
    private string _label = "";
    /// <summary>
    /// Strings go out as UTF-8 with a length prefix. For example, "abc" becomes key 18, which is (2
    /// &lt;&lt; 3) | 2, then length 3, then three bytes, for five bytes in total.
    /// </summary>
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"label", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string label
    {
      get { return _label; }
      set { _label = value; }
    }
    /// <summary>
    /// A numeric pair, stored as written with no check between the two values. These classes do not
    /// tie target_type to any set of allowed values.
    /// </summary>
    private long _target_type = default(long);
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_type
    {
      get { return _target_type; }
      set { _target_type = value; }
    }
    private long _target_id = default(long);
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    /// <summary>
    /// Two separate resource numbers sit under fields 5 and 6. They are independent, and setting
    /// one leaves the other unchanged.
    /// </summary>
    private long _resource_id = default(long);
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resource_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long resource_id
    {
      get { return _resource_id; }
      set { _resource_id = value; }
    }
    private long _thumbnail_resource_id = default(long);
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"thumbnail_resource_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long thumbnail_resource_id
    {
      get { return _thumbnail_resource_id; }
      set { _thumbnail_resource_id = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated HomeMemberPicture field, number 1. It keeps the same rules
    /// as the other list wrappers: the list is never null, reads append, and an empty list writes
    /// nothing.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeMemberPictureList")]
  public class HomeMemberPictureList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Readonly and never null. Deserializing adds to this instance's existing contents.
    /// </summary>
    private readonly System.Collections.Generic.List<HomeMemberPicture> _list = new System.Collections.Generic.List<HomeMemberPicture>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<HomeMemberPicture> list
    {
      get { return _list; }
    }

  }

    /// <summary>
    /// The widest record in this file, with fifteen optional fields numbered 1 to 15. Because every
    /// number is 15 or below, each field key fits in a single byte.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeMessage")]
  public class HomeMessage : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private long _id = default(long);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// type and cond_type are separate numeric fields, and nothing here checks one against the
    /// other.
    /// </summary>
    private long _type = default(long);
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _target_id = default(long);
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private string _message = "";
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private long _cond_type = default(long);
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cond_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cond_type
    {
      get { return _cond_type; }
      set { _cond_type = value; }
    }
    /// <summary>
    /// cond1, cond2 and cond3 are three independent longs. A value of 0 in any of them is not
    /// written and reads back as 0.
    /// </summary>
    private long _cond1 = default(long);
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cond1", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cond1
    {
      get { return _cond1; }
      set { _cond1 = value; }
    }
    private long _cond2 = default(long);
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cond2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cond2
    {
      get { return _cond2; }
      set { _cond2 = value; }
    }
    private long _cond3 = default(long);
    [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cond3", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cond3
    {
      get { return _cond3; }
      set { _cond3 = value; }
    }
    /// <summary>
    /// The start and end times and dates are kept as raw strings. No parsing or format check
    /// happens here, and nothing ensures a start comes before its end. Empty strings are not
    /// written.
    /// </summary>
    private string _cond_start_time = "";
    [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cond_start_time", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cond_start_time
    {
      get { return _cond_start_time; }
      set { _cond_start_time = value; }
    }
    private string _cond_end_time = "";
    [ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"cond_end_time", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cond_end_time
    {
      get { return _cond_end_time; }
      set { _cond_end_time = value; }
    }
    private string _cond_start_date = "";
    [ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cond_start_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cond_start_date
    {
      get { return _cond_start_date; }
      set { _cond_start_date = value; }
    }
    private string _cond_end_date = "";
    [ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"cond_end_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cond_end_date
    {
      get { return _cond_end_date; }
      set { _cond_end_date = value; }
    }
    private long _resource_id = default(long);
    [ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"resource_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long resource_id
    {
      get { return _resource_id; }
      set { _resource_id = value; }
    }
    /// <summary>
    /// open_date and close_date are also plain strings, stored and returned unchanged.
    /// </summary>
    private string _open_date = "";
    [ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"open_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _close_date = "";
    /// <summary>
    /// Field 15 is the highest number that still fits a one-byte key: (15 &lt;&lt; 3) | 2 gives
    /// 122. A new field 16 would give 130, which needs a second byte.
    /// </summary>
    [ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"close_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated HomeMessage field, number 1. Its list follows the same
    /// append-on-read rule as the other list wrappers.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HomeMessageList")]
  public class HomeMessageList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly System.Collections.Generic.List<HomeMessage> _list = new System.Collections.Generic.List<HomeMessage>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<HomeMessage> list
    {
      get { return _list; }
    }

  }

    /// <summary>
    /// A record of fourteen optional fields: numeric codes, display text, and open and close dates
    /// kept as strings.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Item")]
  public class Item : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private long _id = default(long);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _description = "";
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    private long _type = default(long);
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Inside this property's set accessor, value means the implicit setter parameter and not the
    /// property itself. So _value = value stores the incoming number and does not recurse.
    /// </summary>
    private long _value = default(long);
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    private long _target_id = default(long);
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"target_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private long _feature_id = default(long);
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"feature_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long feature_id
    {
      get { return _feature_id; }
      set { _feature_id = value; }
    }
    private long _resource_id = default(long);
    [ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"resource_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long resource_id
    {
      get { return _resource_id; }
      set { _resource_id = value; }
    }
    /// <summary>
    /// duration and expire are separate longs with no link enforced between them. Their units are
    /// not set by these classes.
    /// </summary>
    private long _duration = default(long);
    [ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"duration", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    private long _expire = default(long);
    [ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"expire", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long expire
    {
      get { return _expire; }
      set { _expire = value; }
    }
    /// <summary>
    /// Stored as a signed long, so a negative price is accepted. It would be written with the
    /// ten-byte varint.
    /// </summary>
    private long _price = default(long);
    [ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"price", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long price
    {
      get { return _price; }
      set { _price = value; }
    }
    /// <summary>
    /// Held as a long, not a bool. Any value other than 0 is written, and 0 is omitted.
    /// </summary>
    private long _disp_flag = default(long);
    [ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"disp_flag", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long disp_flag
    {
      get { return _disp_flag; }
      set { _disp_flag = value; }
    }
    private string _open_date = "";
    [ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"open_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    /// <summary>
    /// Dates stay as text. Comparing them means parsing them elsewhere, because nothing in this
    /// class does so.
    /// </summary>
    private string _close_date = "";
    [ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"close_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated Item field, number 1.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ItemList")]
  public class ItemList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Readonly and never null. Each decoded Item is added in the order it appears on the wire.
    /// </summary>
    private readonly System.Collections.Generic.List<Item> _list = new System.Collections.Generic.List<Item>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Item> list
    {
      get { return _list; }
    }

  }

    /// <summary>
    /// A small record of five optional fields: one label and four numbers.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ItemVip")]
  public class ItemVip : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private long _item_id = default(long);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private long _type = default(long);
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _label = "";
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"label", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string label
    {
      get { return _label; }
      set { _label = value; }
    }
    /// <summary>
    /// As in Item, value inside the setter binds to the implicit parameter, so this assignment
    /// stores the new number.
    /// </summary>
    private long _value = default(long);
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    private long _target_id = default(long);
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated ItemVip field, number 1.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ItemVipList")]
  public class ItemVipList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly System.Collections.Generic.List<ItemVip> _list = new System.Collections.Generic.List<ItemVip>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ItemVip> list
    {
      get { return _list; }
    }

  }

    /// <summary>
    /// A three-field record of id, level and value, all stored as longs.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"LevelGrowth")]
  public class LevelGrowth : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private long _id = default(long);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _level = default(long);
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The setter parameter value shadows the property named value, so the backing field gets the
    /// assigned number.
    /// </summary>
    private long _value = default(long);
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated LevelGrowth field, number 1. Elements keep their wire order,
    /// and no sorting by level happens here.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"LevelGrowthList")]
  public class LevelGrowthList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly System.Collections.Generic.List<LevelGrowth> _list = new System.Collections.Generic.List<LevelGrowth>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<LevelGrowth> list
    {
      get { return _list; }
    }

  }

    /// <summary>
    /// A record of four numeric and text fields plus open and close dates as strings.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"LoginBonus")]
  public class LoginBonus : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private long _id = default(long);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A plain number with no object reference. These classes keep no link to any other record, so
    /// any lookup by this value happens outside them.
    /// </summary>
    private long _seq_id = default(long);
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seq_id
    {
      get { return _seq_id; }
      set { _seq_id = value; }
    }
    private long _type = default(long);
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _title = "";
    [ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// Like the other longs, a value of 0 is omitted on write, so 0 and an absent field decode the
    /// same way.
    /// </summary>
    private long _disable_period = default(long);
    [ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"disable_period", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long disable_period
    {
      get { return _disable_period; }
      set { _disable_period = value; }
    }
    private string _open_date = "";
    [ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"open_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string open_date
    {
      get { return _open_date; }
      set { _open_date = value; }
    }
    private string _close_date = "";
    [ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"close_date", DataFormat = ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string close_date
    {
      get { return _close_date; }
      set { _close_date = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated LoginBonus field, number 1.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"LoginBonusList")]
  public class LoginBonusList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private readonly System.Collections.Generic.List<LoginBonus> _list = new System.Collections.Generic.List<LoginBonus>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<LoginBonus> list
    {
      get { return _list; }
    }

  }

    /// <summary>
    /// A three-field record pairing a login count with a reward number under its own id.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"LoginBonusSeq")]
  public class LoginBonusSeq : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    private long _id = default(long);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Signed and unchecked, so 0 or negative counts are stored as given.
    /// </summary>
    private long _login_num = default(long);
    [ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"login_num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long login_num
    {
      get { return _login_num; }
      set { _login_num = value; }
    }
    private long _reward_id = default(long);
    [ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
  }

    /// <summary>
    /// Wire message holding a repeated LoginBonusSeq field, number 1. Like every list wrapper in
    /// this file, it has no setter, never returns a null list, and appends on read.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"LoginBonusSeqList")]
  public class LoginBonusSeqList : ProtoBuf.IExtensible
  {
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Readonly and never null. An empty list produces an empty message, with zero bytes for this
    /// field.
    /// </summary>
    private readonly System.Collections.Generic.List<LoginBonusSeq> _list = new System.Collections.Generic.List<LoginBonusSeq>();
    [ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<LoginBonusSeq> list
    {
      get { return _list; }
    }

  }

}
