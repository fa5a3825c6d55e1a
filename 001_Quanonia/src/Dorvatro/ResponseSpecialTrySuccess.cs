/*
 * Pairs a try_type integer with a success flag as protobuf fields 1 and 2, each stored and
 * returned as given.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The ResponseSpecialTrySuccess message as ProtoSerializer reads and writes it: fields 1 to 2.
    /// A field holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResponseSpecialTrySuccess")]
    public class ResponseSpecialTrySuccess : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _try_type = default(long);
        /// <summary>
        /// Written as varint 1 under key 0x10 when true; false matches the default and is left out,
        /// so a reply that omits field 2 reads as false, the same as an explicit failure.
        /// </summary>
        private bool _success = default(bool);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"try_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long try_type
        {
            get { return _try_type; }
            set { _try_type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
    }
}
