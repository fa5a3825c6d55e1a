/*
 * Chapter is a protobuf-net message of three 64-bit integers; each is read and set directly and
 * sent as a varint under its number only when it is not zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Chapter")]
    public class Chapter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields numbered other than 1 to 3; it stays null until one arrives.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Starting at zero matches the DefaultValue, so a missing field reads as zero and a zero
        /// is never sent.
        /// </summary>
        private long _uid = default(long);
        private long _chapter_id = default(long);
        private long _status = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long chapter_id
        {
            get { return _chapter_id; }
            set { _chapter_id = value; }
        }

        /// <summary>
        /// status is an unchecked long; status = 3 is written as 18 03, with the key 3&lt;&lt;3 =
        /// 0x18.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
