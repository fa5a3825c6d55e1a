/*
 * Describes one entry by item_id, quantity and item_type, three 64-bit integers on protobuf fields
 * 1 to 3, set and returned as given. ResponseSpecialTryAppear carries a list of these.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The SpecialTryProbabilityUp message as ProtoSerializer reads and writes it: fields 1 to 3. A
    /// field holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SpecialTryProbabilityUp")]
    public class SpecialTryProbabilityUp : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _item_id = default(long);
        private long _quantity = default(long);
        /// <summary>
        /// item_type goes out under key 0x18; for example item_id 300 and quantity 1 encode as 0x08
        /// 0xAC 0x02 0x10 0x01, with item_type 0 left out and read back as 0.
        /// </summary>
        private long _item_type = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long item_type
        {
            get { return _item_type; }
            set { _item_type = value; }
        }
    }
}
