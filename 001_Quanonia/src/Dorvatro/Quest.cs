/*
 * Carries two repeated lists, Chapter entries on field 1 and Stage entries on field 2, and no
 * scalar fields. Each list is read-only and filled in place, so entries keep wire order and a read
 * into an existing Quest appends.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Quest message as ProtoSerializer reads and writes it: fields 1 to 2. A field holding 0,
    /// "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Quest")]
    public class Quest : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private readonly global::System.Collections.Generic.List<Chapter> _chapters = new global::System.Collections.Generic.List<Chapter>();
        /// <summary>
        /// The two lists are independent: nothing here links a stage to a chapter or checks counts,
        /// and with both empty the message has no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Stage> _stages = new global::System.Collections.Generic.List<Stage>();

        [global::ProtoBuf.ProtoMember(1, Name = @"chapters", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Chapter> chapters
        {
            get { return _chapters; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"stages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Stage> stages
        {
            get { return _stages; }
        }
    }
}
