/*
 * Holds one ranking reward row as a protobuf-net message of seven optional fields tagged 1 through
 * 7: six 64-bit integers and one string. Each property reads and writes only its backing field.
 * That field starts at its DefaultValue, zero or the empty string, so those values are left off
 * the wire and come back the same when absent. Unknown tags go to the extension store.
 * FeatureRankingRewardList carries these rows as its repeated field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureRankingReward")]
    public class FeatureRankingReward : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _feature_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The setters store any value without checks. Nothing in this class keeps upper and lower
        /// in a given order relative to each other or to type.
        /// </summary>
        private long _upper = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"upper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long upper
        {
            get { return _upper; }
            set { _upper = value; }
        }
        private long _lower = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lower
        {
            get { return _lower; }
            set { _lower = value; }
        }
        /// <summary>
        /// This is the only string field. Its key byte is 50 (tag 6 shifted left three bits, plus
        /// wire type 2). A null value is not written, so it reads back as the empty string.
        /// </summary>
        private string _special = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"special", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string special
        {
            get { return _special; }
            set { _special = value; }
        }
        private long _reward_id = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
    }
}
