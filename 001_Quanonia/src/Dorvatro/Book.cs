/*
 * Book holds fifteen 64-bit integer values as a protocol buffer message through protobuf-net, and
 * each property is a plain get/set over its backing field with no checks. The serializer finds
 * each value by its ProtoMember number, writes it as a varint, and skips any value equal to zero,
 * so a new Book with nothing set serializes to zero bytes. Fields whose numbers are not listed
 * here are kept by the extension object and written back out, so a Book that is read and rewritten
 * keeps them.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Book")]
    public class Book : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds wire fields whose numbers match no ProtoMember here; it stays null until
        /// protobuf-net meets such a field or asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Hands the library a reference to the field so it can create the store lazily; with
        /// createIfMissing false and nothing stored, the result is null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Backing fields start at zero, the same value the DefaultValue attributes name; a field
        /// missing from the stream keeps this zero, so zero and absent read back the same.
        /// </summary>
        private long _id = default(long);
        private long _uid = default(long);
        private long _card_id = default(long);
        private long _level = default(long);
        private long _active_skill_level = default(long);
        private long _limitbreak_rank = default(long);
        private long _kirameki = default(long);
        private long _tokimeki = default(long);
        private long _interlude_voice1 = default(long);
        private long _interlude_voice2 = default(long);
        private long _interlude_voice3 = default(long);
        private long _interlude_voice4 = default(long);
        private long _interlude_voice5 = default(long);
        private long _sell = default(long);
        private long _buy_back = default(long);

        /// <summary>
        /// Field number 1 is what goes on the wire, not the name, which only shows in schema text;
        /// renumbering breaks data already written. For id = 300 the bytes are 08 AC 02: the key
        /// 1&lt;&lt;3 = 0x08, then the varint of 300.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// TwosComplement writes the raw varint, so a negative value such as -1 takes ten bytes,
        /// while a small positive such as 5 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// card_id has number 3 here and in Card, but level and the fields after it sit at
        /// different numbers in the two types (level is 4 here and 6 in Card), so bytes written as
        /// one type must not be read as the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"active_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_skill_level
        {
            get { return _active_skill_level; }
            set { _active_skill_level = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"limitbreak_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limitbreak_rank
        {
            get { return _limitbreak_rank; }
            set { _limitbreak_rank = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"kirameki", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long kirameki
        {
            get { return _kirameki; }
            set { _kirameki = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"tokimeki", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long tokimeki
        {
            get { return _tokimeki; }
            set { _tokimeki = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"interlude_voice1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice1
        {
            get { return _interlude_voice1; }
            set { _interlude_voice1 = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"interlude_voice2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice2
        {
            get { return _interlude_voice2; }
            set { _interlude_voice2 = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"interlude_voice3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice3
        {
            get { return _interlude_voice3; }
            set { _interlude_voice3 = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"interlude_voice4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice4
        {
            get { return _interlude_voice4; }
            set { _interlude_voice4 = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"interlude_voice5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice5
        {
            get { return _interlude_voice5; }
            set { _interlude_voice5 = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"sell", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sell
        {
            get { return _sell; }
            set { _sell = value; }
        }

        /// <summary>
        /// Number 15 gives the key 15&lt;&lt;3 = 0x78, the last one-byte key; fields numbered 16
        /// and above, as in Card, need two key bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"buy_back", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long buy_back
        {
            get { return _buy_back; }
            set { _buy_back = value; }
        }
    }
}
