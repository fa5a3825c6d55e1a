/*
 * Holds one talk line as a protobuf-net message: three optional 64-bit integers tagged 1 to 3 and
 * a string tagged 4. Each property only reads and writes its backing field. Zero and the empty
 * string are the defaults and are skipped when writing. FeatureTalkList carries these lines as its
 * repeated field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureTalk")]
    public class FeatureTalk : IExtensible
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
        private long _feature_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }
        private long _chapter_id = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long chapter_id
        {
            get { return _chapter_id; }
            set { _chapter_id = value; }
        }
        /// <summary>
        /// Written after key byte 34 (tag 4 shifted left three bits, plus wire type 2) as a length
        /// and UTF-8 bytes. The class keeps the text exactly as set, with no trimming or length
        /// limit.
        /// </summary>
        private string _message = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
    }
}
