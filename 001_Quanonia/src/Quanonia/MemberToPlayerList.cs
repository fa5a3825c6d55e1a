/*
 * Declares protobuf-net message contracts for members, member messages, memorial photos,
 * multilingual text rows, offer walls, passive skills and players, and pairs each record type with
 * a wrapper whose only field is a repeated list at tag 1. Each record maps its properties to fixed
 * numeric tags. Long values are written as plain varints and strings as length-delimited fields,
 * and a value equal to its declared default of 0 or empty string can be left off the wire. Every
 * class keeps a lazily created extension object, so fields the reader does not know survive a read
 * and re-write. The types share no state and need no call order; protobuf-net builds and fills
 * them through the setters and the list getters.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Quanonia
{
    /// <summary>
    /// The contract name is what protobuf-net reports for this type, for example in a generated
    /// schema. The bytes on the wire depend only on the numeric tags below, so renaming a property
    /// is harmless, but renumbering or reusing a tag breaks reading data written before the change.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Member")]
    [Serializable]
    public class Member : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds any fields read from the stream whose tags match no property here. It stays null
        /// until protobuf-net asks for it with createIfMissing set, so a message without unknown
        /// fields allocates nothing extra.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so this hook is reachable only through IExtensible
        /// and not as a public member of Member. Extensible.GetExtensionObject creates the store in
        /// the ref field only when createIfMissing is true; otherwise it hands back whatever the
        /// field already holds.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Starts at 0 to match the DefaultValue attribute. protobuf-net skips writing a value
        /// equal to that default, so an id of 0 and an absent id read back identically.
        /// </summary>
        private long _id = default(long);
        /// <summary>
        /// TwosComplement writes the long as a standard varint with key (1 &lt;&lt; 3) | 0 = 0x08.
        /// An id of 1 then costs one byte, 300 costs two, and a negative id such as -1 is
        /// sign-extended to 64 bits and costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Initialized to an empty string rather than null, so a Member built in code, or read from
        /// a stream that omitted tag 2, returns "" here.
        /// </summary>
        private string _lastname = "";
        /// <summary>
        /// Strings use wire type 2. For tag 2 the key is (2 &lt;&lt; 3) | 2 = 18, followed by the
        /// UTF-8 byte length and then the bytes, so a two-character ASCII name costs four bytes in
        /// all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lastname
        {
            get { return _lastname; }
            set { _lastname = value; }
        }

        private string _firstname = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"firstname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string firstname
        {
            get { return _firstname; }
            set { _firstname = value; }
        }

        /// <summary>
        /// Held as free text. Nothing in this type parses or validates it, so callers get exactly
        /// the characters that were written.
        /// </summary>
        private string _birthday = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"birthday", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        private string _birthplace = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"birthplace", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string birthplace
        {
            get { return _birthplace; }
            set { _birthplace = value; }
        }

        private string _constellation = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"constellation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string constellation
        {
            get { return _constellation; }
            set { _constellation = value; }
        }

        /// <summary>
        /// Stored as a bare long; this class attaches no range or meaning to it, and any value
        /// including negatives round-trips.
        /// </summary>
        private long _personality = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"personality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long personality
        {
            get { return _personality; }
            set { _personality = value; }
        }

        /// <summary>
        /// Tag 8 varint; like every long here, a value of 0 is treated as unset and not written.
        /// </summary>
        private long _home_member_picture_id = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"home_member_picture_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long home_member_picture_id
        {
            get { return _home_member_picture_id; }
            set { _home_member_picture_id = value; }
        }

        private long _group_id = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }

        /// <summary>
        /// Tag 10 still fits a one-byte key: (10 &lt;&lt; 3) | 0 = 80. Adding tags 16 and above
        /// would need two key bytes each, which matters only for size, not correctness.
        /// </summary>
        private long _order = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long order
        {
            get { return _order; }
            set { _order = value; }
        }

        private long _reward_id = default(long);
        /// <summary>
        /// Highest tag on Member; its key byte is (11 &lt;&lt; 3) | 0 = 88. A new field should take
        /// 12 or later so older data keeps its meaning.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
    }

    /// <summary>
    /// Wrapper whose one field carries a sequence of Member records, so a whole set of members is
    /// read or written as a single message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MemberList")]
    [Serializable]
    public class MemberList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Readonly and created up front, so list is never null. protobuf-net adds decoded items
        /// into this same instance, which means merging a stream into an object that already holds
        /// members appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Member> _list = new global::System.Collections.Generic.List<Member>();
        /// <summary>
        /// No IsRequired or DefaultValue here because a repeated field has none. Each Member is
        /// written as its own nested entry with key (1 &lt;&lt; 3) | 2 = 10, so three members
        /// produce three such entries, and an empty list writes nothing and reads back empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Member> list
        {
            get { return _list; }
        }

    }

    /// <summary>
    /// Record with two numeric fields around a string type and a string body; the same field layout
    /// rules as Member apply.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MemberMessage")]
    [Serializable]
    public class MemberMessage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A plain long with no link to a Member object; nothing here checks that a matching Member
        /// exists.
        /// </summary>
        private long _member_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        /// <summary>
        /// type is a string here, while OfferWall and PassiveSkill declare a long type. The wire
        /// types differ (2 versus 0), so the fields are not interchangeable between these
        /// contracts.
        /// </summary>
        private string _type = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Numeric, written as a varint; 0 is the default and is omitted, so a reader cannot tell
        /// an explicit 0 from an absent value.
        /// </summary>
        private long _interval = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// Free text with no length limit or format enforced by this class.
        /// </summary>
        private string _body = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string body
        {
            get { return _body; }
            set { _body = value; }
        }
    }

    /// <summary>
    /// Holds MemberMessage records as repeated entries at tag 1, in the order they appear in the
    /// stream.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MemberMessageList")]
    [Serializable]
    public class MemberMessageList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Getter-only and never null; code that wants a fresh set must call Clear or build a new
        /// MemberMessageList, since the property cannot be reassigned.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MemberMessage> _list = new global::System.Collections.Generic.List<MemberMessage>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MemberMessage> list
        {
            get { return _list; }
        }

    }
    /// <summary>
    /// Small record of four longs, each a varint at tags 1 through 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MemorialPhoto")]
    [Serializable]
    public class MemorialPhoto : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Numeric frame value; 0 doubles as unset because it equals the default.
        /// </summary>
        private long _frame = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"frame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long frame
        {
            get { return _frame; }
            set { _frame = value; }
        }

        /// <summary>
        /// Together with character2 this forms two fixed slots at tags 3 and 4 rather than a
        /// repeated field, so a photo holds at most two such values and an unset slot reads as 0.
        /// </summary>
        private long _character1 = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"character1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long character1
        {
            get { return _character1; }
            set { _character1 = value; }
        }

        private long _character2 = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"character2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long character2
        {
            get { return _character2; }
            set { _character2 = value; }
        }
    }

    /// <summary>
    /// Collection of MemorialPhoto records at tag 1; ordering is kept as written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MemorialPhotoList")]
    [Serializable]
    public class MemorialPhotoList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Same readonly list rule as the other wrappers: read items are appended into this
        /// instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MemorialPhoto> _list = new global::System.Collections.Generic.List<MemorialPhoto>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MemorialPhoto> list
        {
            get { return _list; }
        }
    }
    /// <summary>
    /// Every field here, id included, is a string, unlike the long ids on the other records. Code
    /// that joins it to a numeric key has to convert explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Multilingual")]
    [Serializable]
    public class Multilingual : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// String id, so "1" and "01" are different keys to anything comparing them by text.
        /// </summary>
        private string _id = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Each language is its own tag, 2 through 5. Another language would take tag 6 or later,
        /// and readers without that property keep its bytes in the extension object.
        /// </summary>
        private string _en = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"en", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string en
        {
            get { return _en; }
            set { _en = value; }
        }

        /// <summary>
        /// Same string rules as en: initialized to "", omitted when empty.
        /// </summary>
        private string _ja = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ja", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ja
        {
            get { return _ja; }
            set { _ja = value; }
        }

        private string _ko = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ko", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string ko
        {
            get { return _ko; }
            set { _ko = value; }
        }

        /// <summary>
        /// Last language column at tag 5; an empty value is indistinguishable from one never set.
        /// </summary>
        private string _zh = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"zh", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string zh
        {
            get { return _zh; }
            set { _zh = value; }
        }
    }

    /// <summary>
    /// Wrapper holding Multilingual rows; lookups by id, if any, are not provided here and would
    /// have to scan list.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MultilingualList")]
    [Serializable]
    public class MultilingualList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Never null; an empty stream leaves it empty rather than null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Multilingual> _list = new global::System.Collections.Generic.List<Multilingual>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Multilingual> list
        {
            get { return _list; }
        }

    }
    /// <summary>
    /// Largest record here: nine longs and strings spread over tags 1 through 12.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OfferWall")]
    [Serializable]
    public class OfferWall : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A long, so this type field is written as a varint, unlike MemberMessage.type, which is a
        /// string.
        /// </summary>
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }

        private long _resource_type = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long resource_type
        {
            get { return _resource_type; }
            set { _resource_type = value; }
        }

        /// <summary>
        /// First of three fixed resource slots at tags 4, 5 and 6 rather than a repeated field;
        /// unused slots stay 0 and are not written.
        /// </summary>
        private long _resource_id_1 = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"resource_id_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long resource_id_1
        {
            get { return _resource_id_1; }
            set { _resource_id_1 = value; }
        }

        private long _resource_id_2 = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"resource_id_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long resource_id_2
        {
            get { return _resource_id_2; }
            set { _resource_id_2 = value; }
        }

        private long _resource_id_3 = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"resource_id_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long resource_id_3
        {
            get { return _resource_id_3; }
            set { _resource_id_3 = value; }
        }

        /// <summary>
        /// Plain long; this class neither sorts by it nor limits its range.
        /// </summary>
        private long _priority = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// Numeric interval with no unit fixed by this class; 0 is the default and is omitted.
        /// </summary>
        private long _interval = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// Free text; empty is the default and is not written.
        /// </summary>
        private string _btn_text = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"btn_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string btn_text
        {
            get { return _btn_text; }
            set { _btn_text = value; }
        }

        /// <summary>
        /// Stored as an unchecked string; no format or scheme check happens here.
        /// </summary>
        private string _link = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"link", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string link
        {
            get { return _link; }
            set { _link = value; }
        }

        /// <summary>
        /// Dates are kept as strings. Nothing here parses them or checks that open_date comes
        /// before close_date, so consumers must handle bad or empty text themselves.
        /// </summary>
        private string _open_date = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_date
        {
            get { return _open_date; }
            set { _open_date = value; }
        }

        private string _close_date = "";
        /// <summary>
        /// Tag 12 key is (12 &lt;&lt; 3) | 2 = 98, still a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_date
        {
            get { return _close_date; }
            set { _close_date = value; }
        }
    }

    /// <summary>
    /// Repeated OfferWall records at tag 1, each written as a nested length-delimited entry.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OfferWallList")]
    [Serializable]
    public class OfferWallList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<OfferWall> _list = new global::System.Collections.Generic.List<OfferWall>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OfferWall> list
        {
            get { return _list; }
        }

    }
    /// <summary>
    /// Record mixing long and string fields across tags 1 through 12.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PassiveSkill")]
    [Serializable]
    public class PassiveSkill : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        private long _level = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Display text as stored; no localisation lookup is done by this class, even though
        /// Multilingual exists alongside it.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _description = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// value is a string while invoke_value1 and invoke_value2 are longs; this type does no
        /// conversion between them, so numeric text in value stays text.
        /// </summary>
        private string _value = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// One of several long selector fields (invoke_type, stage_type); all default to 0 and are
        /// omitted at 0.
        /// </summary>
        private long _invoke_type = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"invoke_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long invoke_type
        {
            get { return _invoke_type; }
            set { _invoke_type = value; }
        }

        private long _invoke_value1 = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"invoke_value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long invoke_value1
        {
            get { return _invoke_value1; }
            set { _invoke_value1 = value; }
        }

        /// <summary>
        /// Second invoke slot at tag 9, with the same default and omission rule as invoke_value1.
        /// </summary>
        private long _invoke_value2 = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"invoke_value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long invoke_value2
        {
            get { return _invoke_value2; }
            set { _invoke_value2 = value; }
        }

        private long _stage_type = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"stage_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long stage_type
        {
            get { return _stage_type; }
            set { _stage_type = value; }
        }

        /// <summary>
        /// Plain long with no check against any stage data.
        /// </summary>
        private long _target_stage = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"target_stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long target_stage
        {
            get { return _target_stage; }
            set { _target_stage = value; }
        }

        /// <summary>
        /// Stored as a whole number; this class does not scale it or limit it to any range.
        /// </summary>
        private long _invoke_rate = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"invoke_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long invoke_rate
        {
            get { return _invoke_rate; }
            set { _invoke_rate = value; }
        }
    }

    /// <summary>
    /// Collection of PassiveSkill records; a skill at several levels would simply appear as several
    /// entries, since nothing here enforces unique ids.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PassiveSkillList")]
    [Serializable]
    public class PassiveSkillList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<PassiveSkill> _list = new global::System.Collections.Generic.List<PassiveSkill>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PassiveSkill> list
        {
            get { return _list; }
        }
    }
    /// <summary>
    /// Holds three long values at tags 1 to 3; with no id field, a Player is identified only by its
    /// position in PlayerList.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Player")]
    [Serializable]
    public class Player : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _level = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Varint like level; negative values are allowed by the type and would cost ten bytes
        /// each.
        /// </summary>
        private long _exp = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// Stored as given; no minimum or maximum is enforced here.
        /// </summary>
        private long _limit_follow = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"limit_follow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limit_follow
        {
            get { return _limit_follow; }
            set { _limit_follow = value; }
        }
    }

    /// <summary>
    /// Final wrapper, holding Player records at tag 1 with the same append-on-merge behaviour as
    /// the other lists.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PlayerList")]
    [Serializable]
    public class PlayerList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Created with the object and never reassigned, so list is safe to enumerate right after
        /// construction even before any data is read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Player> _list = new global::System.Collections.Generic.List<Player>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Player> list
        {
            get { return _list; }
        }

    }
}
