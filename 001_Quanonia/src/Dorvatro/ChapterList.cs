/*
 * ChapterList holds any number of Chapter messages as repeated field 1 for protobuf-net.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Dorvatro
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChapterList")]
    public class ChapterList : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Readonly and never null; decoding adds each Chapter it finds, so merging into an
        /// instance already in use appends rather than replaces the entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Chapter> _list = new global::System.Collections.Generic.List<Chapter>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Chapter> list
        {
            get { return _list; }
        }
    }
}
