/*
 * Holds one entry of nine optional protobuf-net fields, tagged 1 through 9 in declaration order:
 * four 64-bit integers and five strings. Each property reads and writes only its own backing
 * field. Integers start at zero and strings at the empty string, matching their DefaultValue
 * attributes, so fields at those values are skipped when written and take those values when absent
 * on read. Fields read under other tags go to the extension store. FeatureHowtoList carries these
 * entries as its repeated field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"FeatureHowto")]
    public class FeatureHowto : IExtensible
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
        private long _no = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"no", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long no
        {
            get { return _no; }
            set { _no = value; }
        }
        /// <summary>
        /// Strings go on the wire as length-prefixed UTF-8 after key byte 26 (tag 3 shifted left
        /// three bits, plus wire type 2). An empty header is not written at all, and neither is a
        /// null one, so a null set here reads back as the empty string.
        /// </summary>
        private string _header = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string header
        {
            get { return _header; }
            set { _header = value; }
        }
        private string _body = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string body
        {
            get { return _body; }
            set { _body = value; }
        }
        private long _resource_id = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long resource_id
        {
            get { return _resource_id; }
            set { _resource_id = value; }
        }
        /// <summary>
        /// As a varint, tag 6 has key byte 48 (6 shifted left three bits, wire type 0). Values from
        /// 1 to 127 then take one more byte, and zero takes none because it is the default.
        /// </summary>
        private long _link_type = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"link_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long link_type
        {
            get { return _link_type; }
            set { _link_type = value; }
        }
        private string _link = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"link", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string link
        {
            get { return _link; }
            set { _link = value; }
        }
        private string _link_text = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"link_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string link_text
        {
            get { return _link_text; }
            set { _link_text = value; }
        }
        /// <summary>
        /// Tag 9 is still below 16, so its key fits in one byte: 9 shifted left three bits plus
        /// wire type 2 gives 74.
        /// </summary>
        private string _btn_term = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"btn_term", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string btn_term
        {
            get { return _btn_term; }
            set { _btn_term = value; }
        }
    }
}
