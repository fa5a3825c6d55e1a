/*
 * Wraps Feed items as repeated field 1 of a protobuf-net message. The getter-only list is filled
 * in place on read and writes nothing when empty.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeedList")]
    public class FeedList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private readonly List<Feed> _list = new List<Feed>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Feed> list
        {
            get { return _list; }
        }
    }
}
