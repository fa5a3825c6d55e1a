/*
 * Maps 29 values, twelve text and seventeen 64-bit integers, onto one protobuf-net message, each
 * under its own field number. Every property is a plain get/set over a backing field whose
 * starting value equals its DefaultValue, so a new User serializes to an empty message and an
 * empty message reads back as a new User. Strings hold whatever text they are given, including the
 * four ending in _date and opened_at, with no parsing or checks. Wire identity is the field number
 * alone, so reordering properties is harmless but renumbering breaks stored data.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The User message as ProtoSerializer reads and writes it: fields 1 to 29. A field holding 0,
    /// "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"User")]
    public class User : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Lazily created holder for fields numbered outside 1 to 29; protobuf-net stores them here
        /// on read and writes them back on write, so unknown fields survive a read-modify-write
        /// cycle.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _uid = default(long);
        /// <summary>
        /// Starts as "" rather than null so getters on a fresh or partly read User do not return
        /// null; assigning null is still allowed, is skipped on write just like "", and so reads
        /// back as "".
        /// </summary>
        private string _muid = "";
        private string _status = "";
        private string _session_id = "";
        private string _lastname = "";
        private string _firstname = "";
        private string _nickname = "";
        private string _comment = "";
        /// <summary>
        /// Stored as an integer, unlike birthday_last_date, which is a string; no conversion
        /// between the two happens here.
        /// </summary>
        private long _birthday = default(long);
        private long _birthday_count = default(long);
        private string _birthday_last_date = "";
        private long _home_background_id = default(long);
        private long _tutorial = default(long);
        /// <summary>
        /// A long rather than a bool, so any value is kept: only 0 is omitted on the wire, and 1
        /// and 2 both survive a round trip as distinct values.
        /// </summary>
        private long _is_clear_beginner = default(long);
        private long _active_unit = default(long);
        private long _oshimen_id = default(long);
        private string _last_oshimen_date = "";
        private long _leaf = default(long);
        private long _fragment = default(long);
        private long _friend_point = default(long);
        /// <summary>
        /// exp and level are independent fields; nothing in this class derives one from the other
        /// or keeps them in step.
        /// </summary>
        private long _exp = default(long);
        private long _level = default(long);
        private long _ap = default(long);
        private string _last_ap_date = "";
        private long _continue_login_num = default(long);
        private long _login_num = default(long);
        private long _total_login_num = default(long);
        private string _last_login_date = "";
        private string _opened_at = "";

        /// <summary>
        /// Longs use TwosComplement, a plain varint: uid 5 writes 08 05, but a negative uid such as
        /// -1 costs ten bytes because no zigzag step is applied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        /// <summary>
        /// Strings go out length-delimited as UTF-8: muid "ab" writes tag 12, length 02, then 61
        /// 62, and an empty string writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"muid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string muid
        {
            get { return _muid; }
            set { _muid = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string status
        {
            get { return _status; }
            set { _status = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"session_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string session_id
        {
            get { return _session_id; }
            set { _session_id = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lastname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lastname
        {
            get { return _lastname; }
            set { _lastname = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"firstname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string firstname
        {
            get { return _firstname; }
            set { _firstname = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"comment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"birthday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"birthday_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long birthday_count
        {
            get { return _birthday_count; }
            set { _birthday_count = value; }
        }

        /// <summary>
        /// Held as text; nothing here checks that it parses as a date, so an empty string and a
        /// missing field are indistinguishable after reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"birthday_last_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string birthday_last_date
        {
            get { return _birthday_last_date; }
            set { _birthday_last_date = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"home_background_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long home_background_id
        {
            get { return _home_background_id; }
            set { _home_background_id = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"tutorial", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long tutorial
        {
            get { return _tutorial; }
            set { _tutorial = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"is_clear_beginner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long is_clear_beginner
        {
            get { return _is_clear_beginner; }
            set { _is_clear_beginner = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"active_unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_unit
        {
            get { return _active_unit; }
            set { _active_unit = value; }
        }

        /// <summary>
        /// From field 16 on, the tag needs two bytes: oshimen_id gives (16 &lt;&lt; 3) | 0 = 128,
        /// written as 80 01, so fields 16 to 29 each cost one more byte than fields 1 to 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"oshimen_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long oshimen_id
        {
            get { return _oshimen_id; }
            set { _oshimen_id = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"last_oshimen_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string last_oshimen_date
        {
            get { return _last_oshimen_date; }
            set { _last_oshimen_date = value; }
        }

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"leaf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long leaf
        {
            get { return _leaf; }
            set { _leaf = value; }
        }

        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"fragment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long fragment
        {
            get { return _fragment; }
            set { _fragment = value; }
        }

        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"friend_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long friend_point
        {
            get { return _friend_point; }
            set { _friend_point = value; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// ap and last_ap_date are separate fields; setting one does not touch the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"ap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ap
        {
            get { return _ap; }
            set { _ap = value; }
        }

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"last_ap_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string last_ap_date
        {
            get { return _last_ap_date; }
            set { _last_ap_date = value; }
        }

        /// <summary>
        /// The three login counters are unrelated as far as this class goes; for example,
        /// total_login_num may be set lower than login_num without any error.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"continue_login_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long continue_login_num
        {
            get { return _continue_login_num; }
            set { _continue_login_num = value; }
        }

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"login_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long login_num
        {
            get { return _login_num; }
            set { _login_num = value; }
        }

        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"total_login_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long total_login_num
        {
            get { return _total_login_num; }
            set { _total_login_num = value; }
        }

        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"last_login_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string last_login_date
        {
            get { return _last_login_date; }
            set { _last_login_date = value; }
        }

        /// <summary>
        /// Highest field number in the contract; a new member needs a number not already taken,
        /// such as 30, so that existing data still maps to the right properties.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"opened_at", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string opened_at
        {
            get { return _opened_at; }
            set { _opened_at = value; }
        }
    }
}
