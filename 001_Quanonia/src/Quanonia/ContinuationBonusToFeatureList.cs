/*
 * Defines protobuf-net message contracts for six record kinds, each paired with a wrapper class
 * whose only member is a repeated field holding those records, so a whole table travels as one
 * message. On read, a serializer fills a wrapper by appending each length-delimited entry found
 * under field 1 to its read-only list; on write, it emits the list the same way. The classes hold
 * no logic: every property only stores and returns its backing field, and fields the contract does
 * not declare are kept in a per-instance extension object so they survive a read-then-write round
 * trip. Every scalar declares its type's default, so a zero or empty value is left off the wire
 * and cannot be told apart from an absent one.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Quanonia {
    /// <summary>
    /// The contract name sets the message name used when protobuf-net builds a schema; on the wire
    /// only the field numbers below matter, so renaming the class or its properties keeps old data
    /// readable, but renumbering a field does not.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ContinuationBonus")]
    public class ContinuationBonus : IExtensible
    {
        /// <summary>
        /// Starts null and is created only when the serializer asks with createIfMissing true, such
        /// as when it meets a field number this class does not declare; those raw fields are
        /// written back out on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the extension store is reachable only through IExtensible and
        /// not from the class's public surface.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The initializer is what a reader sees when field 1 is missing, because protobuf-net
        /// leaves unread members at their constructed values.
        /// </summary>
        private long _id = default(long);
        /// <summary>
        /// With IsRequired false and a declared default of 0, an id of 0 is not written at all;
        /// TwosComplement means a plain varint, so id 300 becomes tag byte 0x08 then 0xAC 0x02,
        /// while any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Field 2 as a varint gets tag byte 0x10 ((2 &lt;&lt; 3) | 0), followed by the value's
        /// varint bytes.
        /// </summary>
        private long _seq_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }

        /// <summary>
        /// Field 3; like the other longs here it keeps whatever value it is given, since nothing in
        /// the setter checks the range.
        /// </summary>
        private long _reward_id = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
    }

    /// <summary>
    /// Wraps ContinuationBonus rows so they can be serialized as one message; an empty list writes
    /// zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ContinuationBonusList")]
    public class ContinuationBonusList : IExtensible
    {
        /// <summary>
        /// Same lazy extension store as in ContinuationBonus, held separately for the wrapper
        /// message itself.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Readonly and created up front, so the getter never returns null and deserialization adds
        /// to this one instance rather than replacing it.
        /// </summary>
        private readonly List<ContinuationBonus> _list = new List<ContinuationBonus>();
        /// <summary>
        /// Each element is written as its own length-delimited record with tag byte 0x0A (field 1,
        /// wire type 2); two rows yield two such records, and reading two serialized lists back to
        /// back into one instance gives one list with the rows of both, in order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ContinuationBonus> list
        {
            // No setter is offered, so callers change contents through the list itself;
            // deserializing into an instance that already holds rows appends to them instead of
            // clearing them.
            get { return _list; }
        }
    }

    /// <summary>
    /// Pairs a numeric id with a string; both fall back to their defaults when absent on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DefaultName")]
    public class DefaultName : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Zero is the declared default, so a row whose id is 0 carries only its name on the wire.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Starts as an empty string instead of null, so a reader that finds no field 2 gets ""
        /// back.
        /// </summary>
        private string _name = "";
        /// <summary>
        /// Strings travel as length-delimited UTF-8 under tag byte 0x12 ((2 &lt;&lt; 3) | 2); an
        /// empty string matches the declared default and is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    /// <summary>
    /// Holds DefaultName rows in the same repeated-field-1 layout as the other wrappers.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DefaultNameList")]
    public class DefaultNameList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Same append-only, never-null list pattern as ContinuationBonusList.
        /// </summary>
        private readonly List<DefaultName> _list = new List<DefaultName>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DefaultName> list
        {
            get { return _list; }
        }
    }

    /// <summary>
    /// The widest long-based record here: an id, a feature_id, a string name and ten further long
    /// values under field numbers 3 and 5 to 13.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Encore")]
    public class Encore : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Field 1, omitted on the wire when 0.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Carries feature_id as a raw long; nothing in this class ties it to a Feature row or
        /// checks that such a row exists.
        /// </summary>
        private long _feature_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }

        /// <summary>
        /// Stored as a long rather than an enum, so any value, including ones no code expects, is
        /// kept as written.
        /// </summary>
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Field 4 is the only string in this record; its wire type 2 tag is byte 0x22 ((4 &lt;&lt;
        /// 3) | 2).
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A plain long with default 0; the class attaches no unit or epoch to it.
        /// </summary>
        private long _appearance_time = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"appearance_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long appearance_time
        {
            get { return _appearance_time; }
            set { _appearance_time = value; }
        }

        /// <summary>
        /// The reward id fields 6 to 11 share one pattern: a varint long that is dropped from the
        /// wire when it equals 0.
        /// </summary>
        private long _firstclear_reward_id = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"firstclear_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long firstclear_reward_id
        {
            get { return _firstclear_reward_id; }
            set { _firstclear_reward_id = value; }
        }

        /// <summary>
        /// Field 7, tag byte 0x38.
        /// </summary>
        private long _rank_s_reward_id = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank_s_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank_s_reward_id
        {
            get { return _rank_s_reward_id; }
            set { _rank_s_reward_id = value; }
        }

        /// <summary>
        /// Field 8, tag byte 0x40.
        /// </summary>
        private long _clear_reward_id = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"clear_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long clear_reward_id
        {
            get { return _clear_reward_id; }
            set { _clear_reward_id = value; }
        }

        /// <summary>
        /// The three numbered drop reward ids use consecutive field numbers 9, 10 and 11 in that
        /// order.
        /// </summary>
        private long _drop_reward1_id = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"drop_reward1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long drop_reward1_id
        {
            get { return _drop_reward1_id; }
            set { _drop_reward1_id = value; }
        }

        private long _drop_reward2_id = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"drop_reward2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long drop_reward2_id
        {
            get { return _drop_reward2_id; }
            set { _drop_reward2_id = value; }
        }

        private long _drop_reward3_id = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"drop_reward3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long drop_reward3_id
        {
            get { return _drop_reward3_id; }
            set { _drop_reward3_id = value; }
        }

        /// <summary>
        /// Field 12; because the setter takes any long, a negative exp is stored and encoded as a
        /// ten-byte varint.
        /// </summary>
        private long _exp = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// Field 13, the last number in Encore; a new member needs a fresh number of 14 or above so
        /// it does not collide with data already written.
        /// </summary>
        private long _card_exp = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"card_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_exp
        {
            get { return _card_exp; }
            set { _card_exp = value; }
        }
    }

    /// <summary>
    /// Holds Encore rows under repeated field 1, the same layout as every other wrapper here.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EncoreList")]
    public class EncoreList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Never null; rows are appended during reading.
        /// </summary>
        private readonly List<Encore> _list = new List<Encore>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Encore> list
        {
            get { return _list; }
        }
    }

    /// <summary>
    /// All seven members are longs, so a row with every value at 0 serializes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EncoreAppear")]
    public class EncoreAppear : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Field 1, omitted when 0.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Same raw feature_id long as in Encore, with no check against other tables here.
        /// </summary>
        private long _feature_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long feature_id
        {
            get { return _feature_id; }
            set { _feature_id = value; }
        }

        /// <summary>
        /// Field 3; its name suggests a count, but the type allows negative values and nothing here
        /// rejects them.
        /// </summary>
        private long _streak = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"streak", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long streak
        {
            get { return _streak; }
            set { _streak = value; }
        }

        /// <summary>
        /// Kept as a long, not a double, so the class holds only whole-number values here; what
        /// scale they use is not set by this code.
        /// </summary>
        private long _encore_probability = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"encore_probability", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long encore_probability
        {
            get { return _encore_probability; }
            set { _encore_probability = value; }
        }

        /// <summary>
        /// The three weight fields 5 to 7 are independent longs; nothing here requires them to sum
        /// to any total or to be non-negative.
        /// </summary>
        private long _normal_weight = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"normal_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long normal_weight
        {
            get { return _normal_weight; }
            set { _normal_weight = value; }
        }

        /// <summary>
        /// Field 6, tag byte 0x30.
        /// </summary>
        private long _special_weight = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"special_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long special_weight
        {
            get { return _special_weight; }
            set { _special_weight = value; }
        }

        /// <summary>
        /// Field 7, the last in EncoreAppear; it is written only when non-zero, like the other
        /// weights.
        /// </summary>
        private long _secret_weight = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"secret_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long secret_weight
        {
            get { return _secret_weight; }
            set { _secret_weight = value; }
        }
    }

    /// <summary>
    /// Holds EncoreAppear rows in the repeated field 1 layout.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EncoreAppearList")]
    public class EncoreAppearList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Readonly list created at construction, so list is never null even after reading an empty
        /// message.
        /// </summary>
        private readonly List<EncoreAppear> _list = new List<EncoreAppear>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EncoreAppear> list
        {
            get { return _list; }
        }
    }

    /// <summary>
    /// Mixes longs, a double and a string across sixteen fields; fields 16 and above need a
    /// two-byte tag.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EncoreStage")]
    public class EncoreStage : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Field 1, omitted when 0.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// encore_id is only a raw long; nothing in this class links it to an Encore instance.
        /// </summary>
        private long _encore_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"encore_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long encore_id
        {
            get { return _encore_id; }
            set { _encore_id = value; }
        }

        /// <summary>
        /// Field 3, a varint long with default 0.
        /// </summary>
        private long _group_id = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }

        /// <summary>
        /// A single per-row weight; this class does no normalizing or range checking.
        /// </summary>
        private long _weight = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// The only floating-point member of EncoreStage; its default is 0.0, so a coefficient of
        /// exactly 0 is not written and reads back as 0.
        /// </summary>
        private double _ep_coefficient = default(double);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ep_coefficient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double ep_coefficient
        {
            get { return _ep_coefficient; }
            set { _ep_coefficient = value; }
        }

        /// <summary>
        /// Field 6 is a string that defaults to "", so a missing value reads as empty, not null.
        /// </summary>
        private string _information = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"information", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string information
        {
            get { return _information; }
            set { _information = value; }
        }

        /// <summary>
        /// advantage1 to advantage5 occupy consecutive fields 7 to 11 and each is dropped from the
        /// wire when 0.
        /// </summary>
        private long _advantage1 = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"advantage1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long advantage1
        {
            get { return _advantage1; }
            set { _advantage1 = value; }
        }

        private long _advantage2 = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"advantage2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long advantage2
        {
            get { return _advantage2; }
            set { _advantage2 = value; }
        }

        /// <summary>
        /// Field 9, tag byte 0x48.
        /// </summary>
        private long _advantage3 = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"advantage3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long advantage3
        {
            get { return _advantage3; }
            set { _advantage3 = value; }
        }

        private long _advantage4 = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"advantage4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long advantage4
        {
            get { return _advantage4; }
            set { _advantage4 = value; }
        }

        /// <summary>
        /// Field 11, tag byte 0x58, the last of the five advantage fields.
        /// </summary>
        private long _advantage5 = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"advantage5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long advantage5
        {
            get { return _advantage5; }
            set { _advantage5 = value; }
        }

        /// <summary>
        /// The five rank_score fields 12 to 16 are stored as given; nothing here requires s to be
        /// above a or any other ordering between them.
        /// </summary>
        private long _rank_score_s = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"rank_score_s", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank_score_s
        {
            get { return _rank_score_s; }
            set { _rank_score_s = value; }
        }

        private long _rank_score_a = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"rank_score_a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank_score_a
        {
            get { return _rank_score_a; }
            set { _rank_score_a = value; }
        }

        private long _rank_score_b = default(long);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rank_score_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank_score_b
        {
            get { return _rank_score_b; }
            set { _rank_score_b = value; }
        }

        /// <summary>
        /// Field 15 is the highest number whose tag still fits in one byte: (15 &lt;&lt; 3) | 0 is
        /// 120.
        /// </summary>
        private long _rank_score_c = default(long);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"rank_score_c", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank_score_c
        {
            get { return _rank_score_c; }
            set { _rank_score_c = value; }
        }

        /// <summary>
        /// Field 16 needs a two-byte tag, because (16 &lt;&lt; 3) | 0 is 128, which varint-encodes
        /// as 0x80 0x01.
        /// </summary>
        private long _rank_score_d = default(long);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"rank_score_d", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long rank_score_d
        {
            get { return _rank_score_d; }
            set { _rank_score_d = value; }
        }
    }

    /// <summary>
    /// Holds EncoreStage rows in the repeated field 1 layout.
    /// </summary>
    [Serializable, ProtoContract(Name=@"EncoreStageList")]
    public class EncoreStageList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Same append-on-read, never-null list as the other wrappers.
        /// </summary>
        private readonly List<EncoreStage> _list = new List<EncoreStage>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<EncoreStage> list
        {
            get { return _list; }
        }
    }

    /// <summary>
    /// The largest contract, with twenty fields: longs, three doubles and seven strings, four of
    /// which are dates kept as plain text.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Feature")]
    public class Feature : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Field 1, omitted when 0.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A raw long stored as given, with no enum or range check.
        /// </summary>
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// title, description and boost_name are fields 3 to 5, each written as a length-delimited
        /// string and left out when empty.
        /// </summary>
        private string _title = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _description = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string _boost_name = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"boost_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string boost_name
        {
            get { return _boost_name; }
            set { _boost_name = value; }
        }

        /// <summary>
        /// Field 6 keeps a raw long id; this class does not resolve it against any other table.
        /// </summary>
        private long _album_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"album_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long album_resource_id
        {
            get { return _album_resource_id; }
            set { _album_resource_id = value; }
        }

        /// <summary>
        /// Field 7, a varint long with default 0.
        /// </summary>
        private long _navi_card_id = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"navi_card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long navi_card_id
        {
            get { return _navi_card_id; }
            set { _navi_card_id = value; }
        }

        /// <summary>
        /// boost_item_effect1 to 3 are fields 8 to 10; each is a separate long with no shared
        /// limit.
        /// </summary>
        private long _boost_item_effect1 = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"boost_item_effect1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long boost_item_effect1
        {
            get { return _boost_item_effect1; }
            set { _boost_item_effect1 = value; }
        }

        private long _boost_item_effect2 = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"boost_item_effect2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long boost_item_effect2
        {
            get { return _boost_item_effect2; }
            set { _boost_item_effect2 = value; }
        }

        /// <summary>
        /// Field 10, tag byte 0x50.
        /// </summary>
        private long _boost_item_effect3 = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"boost_item_effect3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long boost_item_effect3
        {
            get { return _boost_item_effect3; }
            set { _boost_item_effect3 = value; }
        }

        /// <summary>
        /// ep_a, ep_b and ep_n are fields 11 to 13 and default to 0.0; this class does not combine
        /// them into any formula.
        /// </summary>
        private double _ep_a = default(double);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ep_a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double ep_a
        {
            get { return _ep_a; }
            set { _ep_a = value; }
        }

        private double _ep_b = default(double);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ep_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double ep_b
        {
            get { return _ep_b; }
            set { _ep_b = value; }
        }

        /// <summary>
        /// Field 13, the last of the three doubles.
        /// </summary>
        private double _ep_n = default(double);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ep_n", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double ep_n
        {
            get { return _ep_n; }
            set { _ep_n = value; }
        }

        /// <summary>
        /// The three ep_gimmick longs are fields 14 to 16, so ep_gimmick_l at 16 takes a two-byte
        /// tag.
        /// </summary>
        private long _ep_gimmick_s = default(long);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"ep_gimmick_s", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ep_gimmick_s
        {
            get { return _ep_gimmick_s; }
            set { _ep_gimmick_s = value; }
        }

        private long _ep_gimmick_m = default(long);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"ep_gimmick_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ep_gimmick_m
        {
            get { return _ep_gimmick_m; }
            set { _ep_gimmick_m = value; }
        }

        /// <summary>
        /// Field 16; from here up, every Feature tag takes two bytes.
        /// </summary>
        private long _ep_gimmick_l = default(long);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ep_gimmick_l", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ep_gimmick_l
        {
            get { return _ep_gimmick_l; }
            set { _ep_gimmick_l = value; }
        }

        /// <summary>
        /// The four date fields 17 to 20 are plain strings: this class does no parsing or format
        /// checks, and an empty string is both the default and what a missing field reads as.
        /// </summary>
        private string _open_date = "";
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_date
        {
            get { return _open_date; }
            set { _open_date = value; }
        }

        private string _start_date = "";
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"start_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        /// <summary>
        /// Field 19, a string with default "".
        /// </summary>
        private string _end_date = "";
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"end_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        /// <summary>
        /// Field 20, the highest number in this file; its tag varint is 0xA2 0x01 because (20
        /// &lt;&lt; 3) | 2 is 162.
        /// </summary>
        private string _close_date = "";
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_date
        {
            get { return _close_date; }
            set { _close_date = value; }
        }
    }

    /// <summary>
    /// Holds Feature rows in the repeated field 1 layout shared by every wrapper here.
    /// </summary>
    [Serializable, ProtoContract(Name=@"FeatureList")]
    public class FeatureList : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Created once and never reassigned, so the list reference stays valid for the object's
        /// lifetime and reads only append to it.
        /// </summary>
        private readonly List<Feature> _list = new List<Feature>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Feature> list
        {
            get { return _list; }
        }
    }
}
