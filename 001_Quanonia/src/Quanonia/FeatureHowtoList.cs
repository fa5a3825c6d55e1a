/*
 * Wraps FeatureHowto entries as repeated field 1 of a protobuf-net message. The list is created
 * with the object and has no setter, so reading a message adds entries to it, and an empty list
 * writes nothing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureHowtoList")]
    public class FeatureHowtoList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private readonly List<FeatureHowto> _list = new List<FeatureHowto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FeatureHowto> list
        {
            get { return _list; }
        }
    }
}
