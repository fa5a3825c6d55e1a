/*
 * Wraps FeatureEpReward rows as repeated field 1 of a protobuf-net message, with each row written
 * as its own length-prefixed entry after key byte 10.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureEpRewardList")]
    public class FeatureEpRewardList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills this same instance and
        /// appends to any rows already in it.
        /// </summary>
        private readonly List<FeatureEpReward> _list = new List<FeatureEpReward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FeatureEpReward> list
        {
            get { return _list; }
        }
    }
}
