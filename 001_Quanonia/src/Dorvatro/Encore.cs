/*
 * Encore is a protobuf-net message of six 64-bit integers, numbers 1 to 6, each a direct get/set
 * with no checks; each non-zero value is written as a varint under its number, and zeros are left
 * out.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Encore")]
    public class Encore : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null until the stream holds a field numbered outside 1 to 6; such fields are kept here
        /// and written again on output.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// The zero start values match the DefaultValue attributes, so absent and zero cannot be
        /// told apart after reading.
        /// </summary>
        private long _uid = default(long);
        private long _encore_id = default(long);
        private long _feature_id = default(long);
        private long _status = default(long);
        private long _score = default(long);
        private long _rank = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// encore_id is number 2 here; feature_id, at 3, also appears in EncorePuzzle, where it is
        /// number 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"encore_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long encore_id
        {
            get { return _encore_id; }
            set { _encore_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// score uses TwosComplement, so score = 1000 costs the key 0x28 plus E8 07, and a negative
        /// score would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// rank is a long with no range check; rank = 0 is not sent at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
    }
}
