/*
 * Groups one 64-bit value, ep, with a repeated list of EventCollectionItem entries as protobuf
 * fields 1 and 2. Items keep the order they had on the wire, and a read into an existing instance
 * appends to its list rather than replacing it.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The EventCollection message as ProtoSerializer reads and writes it: fields 1 to 2. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EventCollection")]
    public class EventCollection : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _ep = default(long);
        /// <summary>
        /// Each item is written as its own length-delimited record under key 0x12; the list is
        /// never null and an empty one sends nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EventCollectionItem> _item = new global::System.Collections.Generic.List<EventCollectionItem>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ep
        {
            get { return _ep; }
            set { _ep = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EventCollectionItem> item
        {
            get { return _item; }
        }
    }
}
