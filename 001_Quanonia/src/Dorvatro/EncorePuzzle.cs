/*
 * EncorePuzzle is a protobuf-net message of twelve 64-bit integers and three strings, numbers 1 to
 * 15, each a direct get/set with no checks. Integers go out as varints and strings as
 * length-prefixed UTF-8, and any value equal to its DefaultValue, zero or the empty string, is
 * left out. Fields with unknown numbers are kept in the extension object and written back.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EncorePuzzle")]
    public class EncorePuzzle : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until a field numbered outside 1 to 15 is read or the library asks to create the
        /// store.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        private long _feature_id = default(long);
        /// <summary>
        /// The string fields start as the empty string, matching their DefaultValue, so a field
        /// missing from the stream reads as "" rather than null.
        /// </summary>
        private string _puid = "";
        private long _status = default(long);
        private long _retry_count = default(long);
        private long _appear_stage_id = default(long);
        /// <summary>
        /// appear_stage_id and encore_stage_id are separate values, numbers 6 and 7, each sent only
        /// when it is non-zero.
        /// </summary>
        private long _encore_stage_id = default(long);
        private long _streak = default(long);
        private long _round_id = default(long);
        private long _score = default(long);
        private long _helper_uid = default(long);
        private long _helper_use = default(long);
        private long _boost_item_use_cnt = default(long);
        private string _appeared_at = "";
        private string _started_at = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }

        /// <summary>
        /// puid is field 3 with wire type 2, so its key is 0x1A, followed by the byte length and
        /// the UTF-8 bytes: puid = "ab" becomes 1A 02 61 62.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"puid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string puid
        {
            get { return _puid; }
            set { _puid = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// retry_count is stored as given; nothing here counts retries or limits the value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"retry_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long retry_count
        {
            get { return _retry_count; }
            set { _retry_count = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"appear_stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long appear_stage_id
        {
            get { return _appear_stage_id; }
            set { _appear_stage_id = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"encore_stage_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long encore_stage_id
        {
            get { return _encore_stage_id; }
            set { _encore_stage_id = value; }
        }

        /// <summary>
        /// streak, round_id and score are plain longs under numbers 8 to 10; score is number 10
        /// here, not 5 as in Encore.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"streak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long streak
        {
            get { return _streak; }
            set { _streak = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"round_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long round_id
        {
            get { return _round_id; }
            set { _round_id = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// helper_uid and helper_use are kept side by side, but nothing here ties one to the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"helper_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long helper_uid
        {
            get { return _helper_uid; }
            set { _helper_uid = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"helper_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long helper_use
        {
            get { return _helper_use; }
            set { _helper_use = value; }
        }

        /// <summary>
        /// boost_item_use_cnt, number 13, has the key 13&lt;&lt;3 = 0x68, so boost_item_use_cnt = 2
        /// writes 68 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"boost_item_use_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long boost_item_use_cnt
        {
            get { return _boost_item_use_cnt; }
            set { _boost_item_use_cnt = value; }
        }

        /// <summary>
        /// appeared_at and started_at are held as text and never parsed here, so whatever format
        /// the sender uses passes through unchanged; number 14 gives the key (14&lt;&lt;3)|2 =
        /// 0x72.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"appeared_at", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string appeared_at
        {
            get { return _appeared_at; }
            set { _appeared_at = value; }
        }

        /// <summary>
        /// started_at is number 15, with the key 0x7A, the last number with a one-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"started_at", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string started_at
        {
            get { return _started_at; }
            set { _started_at = value; }
        }
    }
}
