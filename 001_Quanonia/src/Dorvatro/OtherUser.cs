/*
 * Describes another user as ten optional protobuf fields: integer ids, levels and counts, three
 * strings, and one nested OtherUser under field 8. Every property is a bare get/set over its
 * backing field, so no value is checked or derived here. Because following has this same type, one
 * message can carry a chain of users, each nested inside the one before, and protobuf-net walks it
 * recursively on both read and write. Unknown fields are kept in the extension store and sent back
 * out on the next write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The OtherUser message as ProtoSerializer reads and writes it: fields 1 to 10. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"OtherUser")]
    public class OtherUser : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Made only when protobuf-net meets a field number this class lacks or is asked with
        /// createIfMissing true; null otherwise.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        /// <summary>
        /// Strings start as "" so a message without field 2 or 3 reads back with empty text, not
        /// null.
        /// </summary>
        private string _name = "";
        private string _comment = "";
        private long _card_id = default(long);
        private long _card_level = default(long);
        private long _active_skill_level = default(long);
        private string _last_access_date = "";
        /// <summary>
        /// Null means no nested user, and field 8 is then left out; a non-null OtherUser with every
        /// field at its default is still written, as key 0x42 then length 0x00, and reads back as a
        /// non-null empty instance.
        /// </summary>
        private OtherUser _following = null;
        private long _message = default(long);
        private long _level = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"card_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_level
        {
            get { return _card_level; }
            set { _card_level = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"active_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_skill_level
        {
            get { return _active_skill_level; }
            set { _active_skill_level = value; }
        }

        /// <summary>
        /// Kept as raw text; nothing here parses it or checks that it holds a date.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"last_access_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string last_access_date
        {
            get { return _last_access_date; }
            set { _last_access_date = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"following", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public OtherUser following
        {
            get { return _following; }
            set { _following = value; }
        }

        /// <summary>
        /// A 64-bit integer field under key 0x48, not text.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"message", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Field 10 is written under key 0x50; field numbers up to 15 keep the key to one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }
    }
}
