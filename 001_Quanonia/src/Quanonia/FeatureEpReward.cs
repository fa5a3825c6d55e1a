/*
 * Holds one reward row as a protobuf-net message of six optional 64-bit integer fields, tagged 1
 * through 6 in declaration order. Each property reads and writes only its own backing field, and
 * each backing field starts at zero, the value its DefaultValue attribute names. A field at zero
 * is therefore left off the wire, and a field missing on read stays zero. FeatureEpRewardList
 * carries these rows as its repeated field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureEpReward")]
    public class FeatureEpReward : IExtensible
    {
        /// <summary>
        /// protobuf-net keeps fields read under tags this class does not declare here, so they are
        /// written back out again. It stays null until the library asks for it with createIfMissing
        /// true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private long _id = default(long);
        /// <summary>
        /// TwosComplement writes the value as a plain varint after key byte 8 (tag 1 shifted left
        /// three bits, wire type 0). A value of 300 takes two bytes, but any negative value such as
        /// -1 takes ten.
        /// </summary>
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
        private long _ep = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long ep
        {
            get { return _ep; }
            set { _ep = value; }
        }
        private long _loop_ep = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"loop_ep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long loop_ep
        {
            get { return _loop_ep; }
            set { _loop_ep = value; }
        }
        private long _reward_id = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
    }
}
