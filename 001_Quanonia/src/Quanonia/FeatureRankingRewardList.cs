/*
 * Wraps FeatureRankingReward rows as repeated field 1 of a protobuf-net message. Each row is
 * written as key byte 10, a length, then the row's own fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureRankingRewardList")]
    public class FeatureRankingRewardList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// The list is readonly and has no setter, so deserializing into an existing object appends
        /// rows to this list rather than replacing it.
        /// </summary>
        private readonly List<FeatureRankingReward> _list = new List<FeatureRankingReward>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FeatureRankingReward> list
        {
            get { return _list; }
        }
    }
}
