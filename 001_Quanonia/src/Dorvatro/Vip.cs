/*
 * Holds three 64-bit integers and two text values as one protobuf-net message. Each property is a
 * bare get/set, so item_id and item_id_queue are independent fields and nothing here keeps them
 * consistent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Vip message as ProtoSerializer reads and writes it: fields 1 to 5. A field holding 0, ""
    /// or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Vip")]
    public class Vip : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created on first request with createIfMissing true; it keeps unknown field numbers read
        /// from a stream so they are written out again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        private long _rank = default(long);
        private long _item_id = default(long);
        /// <summary>
        /// A single string, not a repeated field like the List members elsewhere, so it carries one
        /// text value that this class neither splits nor validates.
        /// </summary>
        private string _item_id_queue = "";
        /// <summary>
        /// Held as text with no date parsing; "" and a missing field read back the same way.
        /// </summary>
        private string _expire_date = "";

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// A plain varint: rank 3 writes tag 10 then 03, and rank 0 writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"item_id_queue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string item_id_queue
        {
            get { return _item_id_queue; }
            set { _item_id_queue = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"expire_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string expire_date
        {
            get { return _expire_date; }
            set { _expire_date = value; }
        }
    }
}
