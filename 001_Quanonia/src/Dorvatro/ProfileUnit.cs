/*
 * Pairs an index, idx, with an optional nested ProfileCard as protobuf fields 1 and 2; Profile
 * holds these in its repeated unit field.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The ProfileUnit message as ProtoSerializer reads and writes it: fields 1 to 2. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProfileUnit")]
    public class ProfileUnit : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// idx 0 is not written, so a unit at index 0 carries only its card on the wire.
        /// </summary>
        private long _idx = default(long);
        /// <summary>
        /// Null until set or read; left out while null, while a card with all fields at 0 is still
        /// sent as key 0x12 with length 0x00.
        /// </summary>
        private ProfileCard _card = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long idx
        {
            get { return _idx; }
            set { _idx = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProfileCard card
        {
            get { return _card; }
            set { _card = value; }
        }
    }
}
