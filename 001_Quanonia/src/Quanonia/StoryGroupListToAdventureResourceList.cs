/*
 * Declares protobuf-net message contracts for game data tables: each record class holds numbered
 * fields, and each matching ...List class wraps one repeated field at tag 1 of those records, so a
 * whole table decodes from a single message. Scalars are either int64 varints or strings, all
 * optional with declared defaults, so a field holding 0 or "" is left out when writing and comes
 * back as that default when absent on read. Every class keeps an extension slot where the
 * serializer can park fields whose tags it does not recognise. AdventureResourceList carries a
 * string-keyed map as repeated key/value entries, each value being a list of strings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System;

namespace Quanonia
{
  /// <summary>
  /// Container whose only content is the repeated StoryGroup field at tag 1; StoryGroup itself is
  /// declared elsewhere in the namespace.
  /// </summary>
  [Serializable, ProtoContract(Name = @"StoryGroupList")]
  public class StoryGroupList : IExtensible
  {
    /// <summary>
    /// The list is created once and exposed without a setter, so protobuf-net fills it by calling
    /// Add on this instance; deserializing into an object that already has items appends to them
    /// rather than replacing them.
    /// </summary>
    private readonly List<StoryGroup> _list = new List<StoryGroup>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<StoryGroup> list { get { return _list; } }

    /// <summary>
    /// Backing store for unknown fields, left null until GetExtensionObject is called with
    /// createIfMissing true, so objects without unknown data carry no extra allocation.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the slot is reachable only through an IExtensible
    /// reference; the serializer uses it to keep unrecognised fields and write them back on
    /// re-serialization.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Record of one tip entry: numeric id and type plus a message string, at tags 1 to 3.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Tips")]
  public class Tips : IExtensible
  {
    private long _id = default(long);
    /// <summary>
    /// TwosComplement on a long is the plain int64 varint encoding: small positive ids take one or
    /// two bytes, while any negative value always takes ten bytes, unlike the zigzag format.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private long _type = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Starts as "" rather than null, matching the DefaultValue attribute; because the two agree, a
    /// tip whose message is empty writes no tag 3 at all and reads back as "".
    /// </summary>
    private string _message = "";
    [ProtoMember(3, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table of Tips records; entries keep wire order, and duplicate ids are not merged by this
  /// class.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TipsList")]
  public class TipsList : IExtensible
  {
    private readonly List<Tips> _list = new List<Tips>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Tips> list { get { return _list; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Tutorial step record: a numeric step plus title and scene strings at tags 2 and 3.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Tutorial")]
  public class Tutorial : IExtensible
  {
    /// <summary>
    /// Defaults to 0, so a step numbered 0 is indistinguishable on the wire from a missing step
    /// field.
    /// </summary>
    private long _step = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long step
    {
      get { return _step; }
      set { _step = value; }
    }
    private string _title = "";
    [ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _scene = "";
    [ProtoMember(3, IsRequired = false, Name=@"scene", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string scene
    {
      get { return _scene; }
      set { _scene = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table of Tutorial records in wire order; nothing here sorts them by step.
  /// </summary>
  [Serializable, ProtoContract(Name = @"TutorialList")]
  public class TutorialList : IExtensible
  {
    private readonly List<Tutorial> _list = new List<Tutorial>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Tutorial> list { get { return _list; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Named group record with an id at tag 1 and a name at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UnitGroup")]
  public class UnitGroup : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table of UnitGroup records, filled through the same append-only list pattern as the other
  /// tables.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UnitGroupList")]
  public class UnitGroupList : IExtensible
  {
    private readonly List<UnitGroup> _list = new List<UnitGroup>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<UnitGroup> list { get { return _list; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Row linking a member id to a group id, with its own row id at tag 1; nothing here checks that
  /// group_id matches an existing UnitGroup.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UnitGroupMember")]
  public class UnitGroupMember : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Separate field from id: tag 1 is this row's own number, tag 2 refers to the group, tag 3 to
    /// the member.
    /// </summary>
    private long _group_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"group_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long group_id
    {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private long _member_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"member_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long member_id
    {
      get { return _member_id; }
      set { _member_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table of UnitGroupMember rows; one member may appear in several rows, since the list does no
  /// uniqueness checks.
  /// </summary>
  [Serializable, ProtoContract(Name = @"UnitGroupMemberList")]
  public class UnitGroupMemberList : IExtensible
  {
    private readonly List<UnitGroupMember> _list = new List<UnitGroupMember>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<UnitGroupMember> list { get { return _list; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Within namespace Quanonia this class is found before System.Version, which is imported only
  /// through the using directive, so unqualified Version in this namespace means this contract.
  /// </summary>
  [Serializable, ProtoContract(Name = @"Version")]
  public class Version : IExtensible
  {
    /// <summary>
    /// Two string fields (tags 1 and 2) come before the four numeric ones (tags 3 to 6); the tag
    /// numbers, not declaration order, fix the wire layout.
    /// </summary>
    private string _platform = "";
    [ProtoMember(1, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    private string _application = "";
    [ProtoMember(2, IsRequired = false, Name=@"application", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string application
    {
      get { return _application; }
      set { _application = value; }
    }
    /// <summary>
    /// Like the other long fields, a value of 0 is omitted on write, so a record with every numeric
    /// field at 0 encodes only its non-empty strings.
    /// </summary>
    private long _resource = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"resource", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long resource
    {
      get { return _resource; }
      set { _resource = value; }
    }
    private long _master = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"master", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long master
    {
      get { return _master; }
      set { _master = value; }
    }
    private long _term = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"term", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long term
    {
      get { return _term; }
      set { _term = value; }
    }
    private long _revision = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"revision", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long revision
    {
      get { return _revision; }
      set { _revision = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table of Version records; entries keep wire order and are not keyed by platform.
  /// </summary>
  [Serializable, ProtoContract(Name = @"VersionList")]
  public class VersionList : IExtensible
  {
    /// <summary>
    /// Holds Quanonia.Version items, not System.Version, by the lookup rule noted on the class.
    /// </summary>
    private readonly List<Version> _list = new List<Version>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Version> list { get { return _list; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// User record with eight optional fields: uid, level and card numbers as int64 at tags 1, 2 and
  /// 5 to 8, nickname and comment as strings at tags 3 and 4.
  /// </summary>
  [Serializable, ProtoContract(Name = @"VirtualUser")]
  public class VirtualUser : IExtensible
  {
    private long _uid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private long _level = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _nickname = "";
    [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _comment = "";
    [ProtoMember(4, IsRequired = false, Name=@"comment", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string comment
    {
      get { return _comment; }
      set { _comment = value; }
    }
    /// <summary>
    /// The card fields at tags 5 to 8 are plain numbers; nothing in this class ties card_id to any
    /// card table.
    /// </summary>
    private long _card_id = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    private long _card_property_id = default(long);
    [ProtoMember(6, IsRequired = false, Name=@"card_property_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long card_property_id
    {
      get { return _card_property_id; }
      set { _card_property_id = value; }
    }
    private long _card_level = default(long);
    [ProtoMember(7, IsRequired = false, Name=@"card_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long card_level
    {
      get { return _card_level; }
      set { _card_level = value; }
    }
    private long _active_skill_level = default(long);
    [ProtoMember(8, IsRequired = false, Name=@"active_skill_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long active_skill_level
    {
      get { return _active_skill_level; }
      set { _active_skill_level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Table of VirtualUser records, filled in wire order through the get-only list.
  /// </summary>
  [Serializable, ProtoContract(Name = @"VirtualUserList")]
  public class VirtualUserList : IExtensible
  {
    private readonly List<VirtualUser> _list = new List<VirtualUser>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<VirtualUser> list { get { return _list; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }



  /// <summary>
  /// Wrapper around a repeated string field, needed because a protobuf map value cannot itself be a
  /// bare repeated field.
  /// </summary>
  [Serializable, ProtoContract(Name = @"AdventureResource")]
  public class AdventureResource : IExtensible
  {
    /// <summary>
    /// Each string is one length-delimited tag 1 entry; an empty list writes nothing, and the
    /// getter still returns an empty list, never null.
    /// </summary>
    private readonly List<string> _data = new List<string>();
    [ProtoMember(1, Name=@"data", DataFormat = DataFormat.Default)]
    public List<string> data { get { return _data; } }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Encodes a string-to-AdventureResource map the way protobuf maps are laid out: a repeated
  /// nested message whose key sits at tag 1 and value at tag 2.
  /// </summary>
  [Serializable, ProtoContract(Name = @"AdventureResourceList")]
  public class AdventureResourceList : IExtensible
  {
    /// <summary>
    /// Kept as a list of entries, not a Dictionary, so order is preserved and a repeated key yields
    /// two entries; any lookup by key has to scan this list or build its own index.
    /// </summary>
    private readonly List<AdventureResourceList.ListEntry> _list = new List<AdventureResourceList.ListEntry>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<AdventureResourceList.ListEntry> list { get { return _list; } }

    /// <summary>
    /// Nested entry message; the nested type is named ListEntry both in C# and on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ListEntry")]
    public class ListEntry : IExtensible
    {
      /// <summary>
      /// An entry with an empty key writes no tag 1 and reads back with key "", the same as an
      /// entry whose key was never set.
      /// </summary>
      private string _key = "";
      [ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string key
      {
        get { return _key; }
        set { _key = value; }
      }
      /// <summary>
      /// Defaults to null rather than an empty AdventureResource, so an entry read without a tag 2
      /// field leaves value null and callers reading data must check for it.
      /// </summary>
      private AdventureResource _value = null;
      [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public AdventureResource value
      {
        get { return _value; }
        set { _value = value; }
      }
      private IExtension extensionObject;
      /// <summary>
      /// Entries keep their own unknown-field slot, separate from the one on the enclosing list.
      /// </summary>
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The outer list's slot holds unknown fields found at the table level, alongside the entries.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


}
