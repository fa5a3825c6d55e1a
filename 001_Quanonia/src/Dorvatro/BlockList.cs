/*
 * Carries a repeated Block field so a list of blocks travels as one message, each block framed as
 * its own length-delimited record under field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// Repeated Block entries under field 1, appended into the list on read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BlockList")]
    public class BlockList : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// No setter, so reads append into this instance's list; nothing is written when it is
        /// empty, and it is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Block> _list = new global::System.Collections.Generic.List<Block>();

        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Block> list
        {
            get { return _list; }
        }
    }
}
