/*
 * Holds one function tutorial entry as a protobuf-net message of six optional fields tagged 1 to
 * 6: three 64-bit integers and three strings. Each property reads and writes only its backing
 * field. Zero and the empty string are the defaults, so they are skipped when writing and restored
 * when absent. FuncTutorialList carries these entries as its repeated field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FuncTutorial")]
    public class FuncTutorial : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _title = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private long _level = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// org_scene and scene are separate strings with no link enforced between them. Each is
        /// written only when non-empty.
        /// </summary>
        private string _org_scene = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"org_scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string org_scene
        {
            get { return _org_scene; }
            set { _org_scene = value; }
        }
        private string _scene = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scene", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string scene
        {
            get { return _scene; }
            set { _scene = value; }
        }
        /// <summary>
        /// The key byte for tag 6 as a varint is 48 (6 shifted left three bits, wire type 0). A
        /// negative value would take ten bytes under TwosComplement.
        /// </summary>
        private long _version = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
