/*
 * Wraps FuncTutorial entries as repeated field 1 of a protobuf-net message. The list has no setter
 * and is filled in place, keeping wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FuncTutorialList")]
    public class FuncTutorialList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private readonly List<FuncTutorial> _list = new List<FuncTutorial>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<FuncTutorial> list
        {
            get { return _list; }
        }
    }
}
