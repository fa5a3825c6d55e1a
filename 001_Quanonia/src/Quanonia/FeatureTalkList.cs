/*
 * Wraps FeatureTalk lines as repeated field 1 of a protobuf-net message. The getter-only list is
 * filled in place on read and keeps lines in the order they arrived.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureTalkList")]
    public class FeatureTalkList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private readonly List<FeatureTalk> _list = new List<FeatureTalk>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FeatureTalk> list
        {
            get { return _list; }
        }
    }
}
