/*
 * Holds seven signed 64-bit values as one protobuf-net message, each bound to its own field number
 * and written as a plain varint. Each property only reads or assigns its backing field, with no
 * checks or derived state. Field numbers, not property names, identify values on the wire, so
 * renumbering a member breaks data already stored.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Unit message as ProtoSerializer reads and writes it: fields 1 to 7. A field holding 0,
    /// "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Unit")]
    public class Unit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until protobuf-net asks for it with createIfMissing true; it keeps fields
        /// whose numbers this contract lacks, so they are written back on the next save rather than
        /// dropped.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Starting at zero matches the DefaultValue on uid, so a fresh Unit writes no bytes at all
        /// and reading an empty message yields all seven values as 0.
        /// </summary>
        private long _uid = default(long);
        private long _idx = default(long);
        private long _card_id_1 = default(long);
        private long _card_id_2 = default(long);
        private long _card_id_3 = default(long);
        private long _card_id_4 = default(long);
        private long _card_id_5 = default(long);

        /// <summary>
        /// TwosComplement means a plain varint with no zigzag step: uid 300 writes tag byte 08 then
        /// AC 02, while any negative value, such as -1, takes ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"card_id_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id_1
        {
            get { return _card_id_1; }
            set { _card_id_1 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"card_id_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id_2
        {
            get { return _card_id_2; }
            set { _card_id_2 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"card_id_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id_3
        {
            get { return _card_id_3; }
            set { _card_id_3 = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"card_id_4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id_4
        {
            get { return _card_id_4; }
            set { _card_id_4 = value; }
        }

        /// <summary>
        /// Field 7 still fits a one-byte tag (7 &lt;&lt; 3 = 56, written as 38), as does every
        /// field number up to 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"card_id_5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id_5
        {
            get { return _card_id_5; }
            set { _card_id_5 = value; }
        }
    }
}
