/*
 * Holds one user profile as ten protobuf fields: integers, three strings, two nested ProfileCard
 * messages and a repeated list of ProfileUnit entries. Properties are bare get/set over their
 * backing fields, so nothing checks or derives a value, and birthday is an integer while
 * constellation is separate text that nothing here keeps in step with it. Unlike OtherUser,
 * following here is a plain integer, not a nested user. Unknown fields are kept and written back
 * on the next write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The Profile message as ProtoSerializer reads and writes it: fields 1 to 10. A field holding
    /// 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Profile")]
    public class Profile : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        private string _name = "";
        /// <summary>
        /// A 64-bit integer; 0 is never written, so an absent birthday and a zero one read back the
        /// same.
        /// </summary>
        private long _birthday = default(long);
        private string _constellation = "";
        private string _comment = "";
        private long _following = default(long);
        /// <summary>
        /// Both leader cards start null and are left out while null; a card with every field at its
        /// default still goes out as key 0x3A (or 0x42 for field 8) with length 0x00 and reads back
        /// non-null.
        /// </summary>
        private ProfileCard _other_leader = null;
        private ProfileCard _owner_leader = null;
        private long _friendship = default(long);
        /// <summary>
        /// Read-only list: ProfileUnit entries are appended in wire order, each under key 0x52, and
        /// a read into an existing Profile adds to the units already there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProfileUnit> _unit = new global::System.Collections.Generic.List<ProfileUnit>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"birthday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"constellation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string constellation
        {
            get { return _constellation; }
            set { _constellation = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// A plain 64-bit integer under key 0x30, unlike the nested message of the same name in
        /// OtherUser.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"following", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long following
        {
            get { return _following; }
            set { _following = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"other_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProfileCard other_leader
        {
            get { return _other_leader; }
            set { _other_leader = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"owner_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ProfileCard owner_leader
        {
            get { return _owner_leader; }
            set { _owner_leader = value; }
        }

        /// <summary>
        /// Field 9 goes out under key 0x48; a value of 0 is dropped and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"friendship", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long friendship
        {
            get { return _friendship; }
            set { _friendship = value; }
        }

        [global::ProtoBuf.ProtoMember(10, Name = @"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProfileUnit> unit
        {
            get { return _unit; }
        }
    }
}
