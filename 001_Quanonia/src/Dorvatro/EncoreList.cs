/*
 * EncoreList sends any number of Encore messages as repeated field 1 through protobuf-net.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EncoreList")]
    public class EncoreList : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Readonly and never null; every Encore decoded is added here, and an empty list adds no
        /// bytes to the output.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Encore> _list = new global::System.Collections.Generic.List<Encore>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Encore> list
        {
            get { return _list; }
        }
    }
}
