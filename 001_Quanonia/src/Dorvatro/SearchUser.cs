/*
 * Holds one optional OtherUser, search, on field 1 and a repeated list of OtherUser entries,
 * recommend, on field 2. Each OtherUser may nest further users through its following field, so
 * both parts can carry chains.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The SearchUser message as ProtoSerializer reads and writes it: fields 1 to 2. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SearchUser")]
    public class SearchUser : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Null when the message has no field 1; a present but all-default user reads back
        /// non-null, so test for null rather than for empty fields.
        /// </summary>
        private OtherUser _search = null;
        private readonly global::System.Collections.Generic.List<OtherUser> _recommend = new global::System.Collections.Generic.List<OtherUser>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"search", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public OtherUser search
        {
            get { return _search; }
            set { _search = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"recommend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OtherUser> recommend
        {
            get { return _recommend; }
        }
    }
}
