/*
 * Pairs two 64-bit integers, uid and block_uid, as protobuf fields 1 and 2, with plain get/set
 * access and no link checked between them. Unknown fields read from the wire are kept in the
 * extension store and written back.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Block message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding 0,
    /// "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Block")]
    public class Block : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        private long _block_uid = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Field 2 goes out under key 0x10; when both fields are 0 the encoded message is zero
        /// bytes long.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"block_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long block_uid
        {
            get { return _block_uid; }
            set { _block_uid = value; }
        }
    }
}
