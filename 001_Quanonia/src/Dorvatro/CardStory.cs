/*
 * CardStory is a protobuf-net message of four 64-bit integers; each is a plain get/set whose value
 * is sent under its ProtoMember number as a varint and left out when it is zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CardStory")]
    public class CardStory : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Keeps fields from the stream whose numbers are not 1 to 4 so they are written back out;
        /// it stays null until needed.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// All four start at zero, the DefaultValue each declares, so a story with every value at
        /// zero serializes to no bytes.
        /// </summary>
        private long _uid = default(long);
        private long _card_id = default(long);
        private long _story_id = default(long);
        private long _choice_id = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get { return _card_id; }
            set { _card_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"story_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long story_id
        {
            get { return _story_id; }
            set { _story_id = value; }
        }

        /// <summary>
        /// choice_id = 2 is written as 20 02: the key 4&lt;&lt;3 = 0x20, then the varint 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"choice_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long choice_id
        {
            get { return _choice_id; }
            set { _choice_id = value; }
        }
    }
}
