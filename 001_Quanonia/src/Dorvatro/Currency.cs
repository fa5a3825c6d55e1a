/*
 * Holds three 64-bit coin counts, free_coin, pay_coin and total_coin, as protobuf fields 1 to 3.
 * Each is stored and returned as given: total_coin is its own field, not computed from the other
 * two, so nothing here keeps it equal to their sum. Unknown wire fields are kept and written back.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Currency message as ProtoSerializer reads and writes it: fields 1 to 3. A field holding
    /// 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Currency")]
    public class Currency : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _free_coin = default(long);
        private long _pay_coin = default(long);
        /// <summary>
        /// Example: free_coin 5, pay_coin 10, total_coin 0 writes only keys 0x08 and 0x10, and the
        /// reader sees total_coin 0, not 15.
        /// </summary>
        private long _total_coin = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"free_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long free_coin
        {
            get { return _free_coin; }
            set { _free_coin = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pay_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long pay_coin
        {
            get { return _pay_coin; }
            set { _pay_coin = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"total_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long total_coin
        {
            get { return _total_coin; }
            set { _total_coin = value; }
        }
    }
}
