/*
 * CardList carries any number of Card messages as one repeated field, number 1, through
 * protobuf-net.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CardList")]
    public class CardList : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Readonly and created up front, so never null; reading adds each decoded Card here, and
        /// an empty list writes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Card> _list = new global::System.Collections.Generic.List<Card>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Card> list
        {
            get { return _list; }
        }
    }
}
