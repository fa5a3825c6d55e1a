/*
 * Holds one tutorial step as a protobuf-net message of six optional fields tagged 1 to 6: two
 * 64-bit integers followed by four strings. Each property only reads and writes its backing field,
 * and the defaults of zero and the empty string are skipped when writing. FeatureTutorialList
 * carries these steps as its repeated field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureTutorial")]
    public class FeatureTutorial : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        private long _feature_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }
        /// <summary>
        /// seq is plain data here. Neither this class nor FeatureTutorialList sorts by it, so steps
        /// stay in the order they were read.
        /// </summary>
        private long _seq = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long seq
        {
            get { return _seq; }
            set { _seq = value; }
        }
        /// <summary>
        /// cmd and the three val strings are stored as given, with no parsing. Any unset one reads
        /// as the empty string rather than null.
        /// </summary>
        private string _cmd = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
        private string _val1 = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"val1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string val1
        {
            get { return _val1; }
            set { _val1 = value; }
        }
        private string _val2 = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"val2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string val2
        {
            get { return _val2; }
            set { _val2 = value; }
        }
        private string _val3 = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"val3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string val3
        {
            get { return _val3; }
            set { _val3 = value; }
        }
    }
}
