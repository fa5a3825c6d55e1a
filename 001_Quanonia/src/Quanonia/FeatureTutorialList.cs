/*
 * Wraps FeatureTutorial steps as repeated field 1 of a protobuf-net message. The list has no
 * setter and is filled in place, appending in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureTutorialList")]
    public class FeatureTutorialList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private readonly List<FeatureTutorial> _list = new List<FeatureTutorial>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FeatureTutorial> list
        {
            get { return _list; }
        }
    }
}
