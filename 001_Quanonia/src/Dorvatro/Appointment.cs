/*
 * Holds one appointment record as five optional protobuf fields, four 64-bit integers and one
 * string, which protobuf-net matches by field number rather than by name. Each property is a bare
 * get/set over its backing field, so values pass between the wire and callers with no checks.
 * Unknown fields met on read are kept aside and written back out on the next write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Appointment message as ProtoSerializer reads and writes it: fields 1 to 5. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Appointment")]
    public class Appointment : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Store for field numbers this class does not declare; it stays null until protobuf-net
        /// asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        private long _status = default(long);
        private long _short_min = default(long);
        private long _wait_min = default(long);
        private string _start_date = "";

        /// <summary>
        /// TwosComplement writes a plain varint: a uid of 300 goes out as key 0x08 then 0xAC 0x02,
        /// and any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long status
        {
            get { return _status; }
            set { _status = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"short_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long short_min
        {
            get { return _short_min; }
            set { _short_min = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"wait_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long wait_min
        {
            get { return _wait_min; }
            set { _wait_min = value; }
        }

        /// <summary>
        /// Written as length-delimited UTF-8 under key 0x2A; setting null drops the field, and a
        /// fresh instance read back then holds "" from the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"start_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
    }
}
