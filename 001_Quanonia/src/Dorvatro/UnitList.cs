/*
 * Carries a collection of Unit messages as one protobuf-net message; each element is written as
 * its own length-delimited entry tagged 1, in list order.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// Repeated Unit entries under field 1, appended into the list on read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UnitList")]
    public class UnitList : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Created once with the object and never reassigned; the getter always returns this same
        /// instance, so additions made by callers are what gets written.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Unit> _list = new global::System.Collections.Generic.List<Unit>();

        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Unit> list
        {
            get { return _list; }
        }
    }
}
