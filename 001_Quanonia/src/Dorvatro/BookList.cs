/*
 * BookList wraps a repeated Book field so a whole set of Book messages can be sent as one
 * protobuf-net message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BookList")]
    public class BookList : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Readonly and never null; on reading, each entry under field 1 is added to this list, so
        /// merging into an existing instance appends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Book> _list = new global::System.Collections.Generic.List<Book>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Book> list
        {
            get { return _list; }
        }
    }
}
