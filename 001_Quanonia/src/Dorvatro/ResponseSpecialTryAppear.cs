/*
 * Pairs a try_type integer with a repeated list of SpecialTryProbabilityUp entries on protobuf
 * fields 1 and 2. The list is read-only and filled in place, so a read into an existing instance
 * adds to its entries.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The ResponseSpecialTryAppear message as ProtoSerializer reads and writes it: fields 1 to 2.
    /// A field holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResponseSpecialTryAppear")]
    public class ResponseSpecialTryAppear : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _try_type = default(long);
        /// <summary>
        /// Each entry goes out as its own record under key 0x12; wire order is kept, and nothing
        /// here merges entries that share an item_id.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SpecialTryProbabilityUp> _item = new global::System.Collections.Generic.List<SpecialTryProbabilityUp>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"try_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long try_type
        {
            get { return _try_type; }
            set { _try_type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SpecialTryProbabilityUp> item
        {
            get { return _item; }
        }
    }
}
