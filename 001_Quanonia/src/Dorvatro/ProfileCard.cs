/*
 * Describes one card by id, level and active_skill_level, three 64-bit integers on protobuf fields
 * 1 to 3, with no range checks. Profile uses it for its two leader fields and ProfileUnit for its
 * card, so changing these field numbers changes the wire form of all three.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The ProfileCard message as ProtoSerializer reads and writes it: fields 1 to 3. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProfileCard")]
    public class ProfileCard : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Example: id 7, level 0, active_skill_level 2 encodes as 0x08 0x07 0x18 0x02; level is
        /// dropped and reads back as 0.
        /// </summary>
        private long _id = default(long);
        private long _level = default(long);
        private long _active_skill_level = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"active_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_skill_level
        {
            get { return _active_skill_level; }
            set { _active_skill_level = value; }
        }
    }
}
