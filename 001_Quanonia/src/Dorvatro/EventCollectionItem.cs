/*
 * Pairs an item_id with a quantity, both 64-bit integers on protobuf fields 1 and 2, with no check
 * that either is positive. EventCollection carries these in its item list.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The EventCollectionItem message as ProtoSerializer reads and writes it: fields 1 to 2. A
    /// field holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EventCollectionItem")]
    public class EventCollectionItem : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _item_id = default(long);
        /// <summary>
        /// A quantity of 0 is not written at all, so a reader cannot tell an explicit zero from a
        /// missing field; a negative quantity is encoded as a ten-byte varint.
        /// </summary>
        private long _quantity = default(long);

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
    }
}
