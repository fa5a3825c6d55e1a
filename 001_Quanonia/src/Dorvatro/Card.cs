/*
 * Card holds twenty 64-bit integer values as a protocol buffer message through protobuf-net, and
 * every property reads and writes its backing field directly with no range checks. Each value is
 * found on the wire by its ProtoMember number, 1 to 20, and is written as a varint only when it is
 * not zero. Fields with unknown numbers are stored in the extension object and written back out,
 * and CardList carries many Card values together.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Card")]
    public class Card : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until a field with a number not listed below is read or the library asks to
        /// create it; its contents go back on the wire when this Card is written.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Passes the field by reference so the store can be made on first need; with
        /// createIfMissing false and nothing stored, the result is null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Every backing field starts at zero, matching its DefaultValue, so a field absent from
        /// the stream leaves zero and a zero is never sent.
        /// </summary>
        private long _id = default(long);
        private long _uid = default(long);
        private long _card_id = default(long);
        private long _card_property_id = default(long);
        private long _exp = default(long);
        private long _level = default(long);
        private long _level_awake = default(long);
        private long _active_skill_exp = default(long);
        private long _active_skill_level = default(long);
        private long _limitbreak_rank = default(long);
        private long _awake_priority = default(long);
        private long _kirameki = default(long);
        private long _tokimeki = default(long);
        private long _interlude_voice1 = default(long);
        private long _interlude_voice2 = default(long);
        private long _interlude_voice3 = default(long);
        private long _interlude_voice4 = default(long);
        private long _interlude_voice5 = default(long);
        private long _protect = default(long);
        private long _resource_idx = default(long);

        /// <summary>
        /// Only the number 1 identifies this value on the wire; the Name string shows only in
        /// schema text, so renaming the property does not change the bytes, but renumbering breaks
        /// stored data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// id, uid and card_id take numbers 1 to 3, as they do in Book; from here on the numbers in
        /// the two types part ways.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"card_property_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_property_id
        {
            get { return _card_property_id; }
            set { _card_property_id = value; }
        }

        /// <summary>
        /// TwosComplement sends the plain varint: exp = 1000 takes two bytes, E8 07, after the key
        /// 0x28, while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// level is 6 here but 4 in Book, and exp, level_awake, active_skill_exp and awake_priority
        /// have no match there, so Card and Book bytes are not interchangeable even where the names
        /// agree.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"level_awake", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level_awake
        {
            get { return _level_awake; }
            set { _level_awake = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"active_skill_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_skill_exp
        {
            get { return _active_skill_exp; }
            set { _active_skill_exp = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"active_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_skill_level
        {
            get { return _active_skill_level; }
            set { _active_skill_level = value; }
        }

        /// <summary>
        /// limitbreak_rank is number 10 here and 6 in Book.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"limitbreak_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limitbreak_rank
        {
            get { return _limitbreak_rank; }
            set { _limitbreak_rank = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"awake_priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long awake_priority
        {
            get { return _awake_priority; }
            set { _awake_priority = value; }
        }

        /// <summary>
        /// kirameki and tokimeki are 12 and 13 here, but 7 and 8 in Book.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"kirameki", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long kirameki
        {
            get { return _kirameki; }
            set { _kirameki = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"tokimeki", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long tokimeki
        {
            get { return _tokimeki; }
            set { _tokimeki = value; }
        }

        /// <summary>
        /// The five interlude_voice values take numbers 14 to 18 here, not 9 to 13 as in Book.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"interlude_voice1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice1
        {
            get { return _interlude_voice1; }
            set { _interlude_voice1 = value; }
        }

        /// <summary>
        /// Number 15 is the last with a one-byte key, 15&lt;&lt;3 = 0x78.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"interlude_voice2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice2
        {
            get { return _interlude_voice2; }
            set { _interlude_voice2 = value; }
        }

        /// <summary>
        /// From number 16 on, the key needs two bytes: 16&lt;&lt;3 = 128 encodes as 80 01, so
        /// interlude_voice3 = 1 costs three bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"interlude_voice3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice3
        {
            get { return _interlude_voice3; }
            set { _interlude_voice3 = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"interlude_voice4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice4
        {
            get { return _interlude_voice4; }
            set { _interlude_voice4 = value; }
        }

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"interlude_voice5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long interlude_voice5
        {
            get { return _interlude_voice5; }
            set { _interlude_voice5 = value; }
        }

        /// <summary>
        /// protect is a plain long like the rest; nothing here limits it to particular values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"protect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long protect
        {
            get { return _protect; }
            set { _protect = value; }
        }

        /// <summary>
        /// resource_idx, number 20, gives the key 20&lt;&lt;3 = 160, which is sent as A0 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"resource_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long resource_idx
        {
            get { return _resource_idx; }
            set { _resource_idx = value; }
        }
    }
}
