/*
 * Holds one feed item as a protobuf-net message of eleven optional fields tagged 1 to 11. Six are
 * 64-bit integers and five are strings, including the dates and times. Each property only reads
 * and writes its backing field, which starts at zero or the empty string as its DefaultValue
 * names. Those default values are skipped when writing and restored when a field is absent.
 * Unknown tags go to the extension store, and FeedList carries these items as its repeated field
 * 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace Quanonia
{
    [global::System.Serializable, ProtoContract(Name=@"Feed")]
    public class Feed : IExtensible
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
        private string _message = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// order is data only. FeedList keeps feeds in the order they were read and does not sort
        /// by this value.
        /// </summary>
        private long _order = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long order
        {
            get { return _order; }
            set { _order = value; }
        }
        private long _target = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long target
        {
            get { return _target; }
            set { _target = value; }
        }
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// min_level and max_level are stored as given, with no check that the first does not
        /// exceed the second. Zero is their default and is not written.
        /// </summary>
        private long _min_level = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"min_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long min_level
        {
            get { return _min_level; }
            set { _min_level = value; }
        }
        private long _max_level = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long max_level
        {
            get { return _max_level; }
            set { _max_level = value; }
        }
        /// <summary>
        /// Dates and times are kept as raw strings that nothing here parses or validates. An unset
        /// one stays the empty string, and a null one is not written.
        /// </summary>
        private string _open_date = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string open_date
        {
            get { return _open_date; }
            set { _open_date = value; }
        }
        private string _close_date = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string close_date
        {
            get { return _close_date; }
            set { _close_date = value; }
        }
        /// <summary>
        /// Tags 10 and 11 still fit one key byte. Each is shifted left three bits plus wire type 2,
        /// giving 82 and 90. Only tags from 16 upward would need two bytes.
        /// </summary>
        private string _open_time = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string open_time
        {
            get { return _open_time; }
            set { _open_time = value; }
        }
        private string _close_time = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string close_time
        {
            get { return _close_time; }
            set { _close_time = value; }
        }
    }
}
