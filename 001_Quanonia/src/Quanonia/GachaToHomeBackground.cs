/*
 * Defines protobuf-net message contracts for seven record types (Gacha, GachaGroupWeight,
 * GachaLineup, GachaOption, GachaPickup, Help and HomeBackground) and six list wrappers, one for
 * each record type except HomeBackground. Each record is a flat set of long and string properties,
 * and each property is bound to a fixed field number. Each wrapper exposes a single repeated field
 * 1, and protobuf-net appends decoded records into it. On read, fields a class does not declare
 * are kept in its extension object, and absent fields keep their initializer values; on write,
 * members still equal to their DefaultValue are skipped. No type holds a reference to another;
 * values such as lineup_id or gacha_id are plain numbers.
 */
namespace Quanonia
{
    /// <summary>
    /// The contract name "Gacha" names the message when protobuf-net emits a schema. The binary
    /// form carries only field numbers, so renaming the class or a property keeps stored data
    /// readable, but changing any ProtoMember number does not. The 22 members use numbers 1 to 22
    /// with no gaps, so a new member needs number 23 or higher.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Gacha")]
    public class Gacha : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null and is filled only when protobuf-net reads a field number that no member
        /// below declares. Keeping those fields lets a read-then-write round trip send them back
        /// out instead of dropping them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false, the library helper returns whatever is stored, which is null
        /// if nothing was ever kept. With true, it creates the store through the ref field, so
        /// later calls see the same object. Every class below repeats this same pair of members.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The initializer and the DefaultValue attribute must agree. protobuf-net omits a member
        /// whose value equals its DefaultValue and leaves the initializer in place when the field
        /// is absent. If the initializer were 1 while DefaultValue stayed 0, setting id to 0 would
        /// write nothing and the copy read back would hold 1.
        /// </summary>
        private long _id = default(long);
        /// <summary>
        /// TwosComplement writes the long as a plain varint: small non-negative values take one or
        /// two bytes, while any negative value takes ten. As with every field in this file, an
        /// explicit 0 and a missing field look the same after a round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            // The accessors only store and return the backing field. No member in this file checks
            // range or sign, so any long, negatives included, is accepted and serialized as given.
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// type is an open long: this class defines no set of allowed values and rejects none, so
        /// an unexpected code survives serialization unchanged.
        /// </summary>
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// Nothing in this file sorts by priority. List wrappers keep elements in the order they
        /// were read or added, so any ordering by this value is up to the caller.
        /// </summary>
        private long _priority = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long priority
        {
            get => _priority;
            set => _priority = value;
        }

        /// <summary>
        /// Strings start as the empty string, which is also their DefaultValue. An empty name is
        /// therefore not written, and a name missing from the data reads back as "" rather than
        /// null. A null assigned through the setter stays null in memory until it is overwritten.
        /// </summary>
        private string _name = @"";
        /// <summary>
        /// DataFormat.Default on a string means length-prefixed UTF-8 bytes under field 4, so the
        /// encoded size grows with the text length plus a short length prefix.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get => _name;
            set => _name = value;
        }

        private string _description = @"";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// Holds a number only: the matching GachaLineup rows are not reachable from a Gacha
        /// object. A Gacha built or read without this field carries 0.
        /// </summary>
        private long _lineup_id = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"lineup_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lineup_id
        {
            get => _lineup_id;
            set => _lineup_id = value;
        }

        /// <summary>
        /// limit_count and limit_over are independent longs, and no relation between them is
        /// enforced. For example, limit_over 5 with limit_count 3 is stored and serialized exactly
        /// as given.
        /// </summary>
        private long _limit_count = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"limit_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limit_count
        {
            get => _limit_count;
            set => _limit_count = value;
        }

        private long _limit_over = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"limit_over", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long limit_over
        {
            get => _limit_over;
            set => _limit_over = value;
        }

        /// <summary>
        /// This class neither parses nor validates its text times and dates (this member,
        /// step_reset_time, open_date, close_date, open_time and close_time). Malformed text
        /// round-trips unchanged, and any comparison or conversion is left to the code that reads
        /// them.
        /// </summary>
        private string _paid_reset_time = @"";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"paid_reset_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string paid_reset_time
        {
            get => _paid_reset_time;
            set => _paid_reset_time = value;
        }

        /// <summary>
        /// step_repeat is a plain count with no link to step_reset_time in this class; setting one
        /// never changes the other.
        /// </summary>
        private long _step_repeat = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"step_repeat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long step_repeat
        {
            get => _step_repeat;
            set => _step_repeat = value;
        }

        private string _step_reset_time = @"";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"step_reset_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string step_reset_time
        {
            get => _step_reset_time;
            set => _step_reset_time = value;
        }

        /// <summary>
        /// gacha_option_id is matched against nothing automatically. A GachaOption whose id equals
        /// this value is not loaded or checked by Gacha.
        /// </summary>
        private long _gacha_option_id = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"gacha_option_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gacha_option_id
        {
            get => _gacha_option_id;
            set => _gacha_option_id = value;
        }

        /// <summary>
        /// ticket_id is another by-value number; 0 here means only that the field was absent or set
        /// to 0, and the two cases cannot be told apart after a round trip.
        /// </summary>
        private long _ticket_id = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"ticket_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long ticket_id
        {
            get => _ticket_id;
            set => _ticket_id = value;
        }

        private string _promotion = @"";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"promotion", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string promotion
        {
            get => _promotion;
            set => _promotion = value;
        }

        /// <summary>
        /// promotion and introduce are separate free-text members at fields 14 and 15; neither is
        /// derived from name or description.
        /// </summary>
        private string _introduce = @"";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"introduce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string introduce
        {
            get => _introduce;
            set => _introduce = value;
        }

        private long _banner_num = default(long);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"banner_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long banner_num
        {
            get => _banner_num;
            set => _banner_num = value;
        }

        /// <summary>
        /// disable_period is a long, not a date string like the members after it, so it is
        /// varint-encoded, while open_date and close_date are length-prefixed text.
        /// </summary>
        private long _disable_period = default(long);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"disable_period", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long disable_period
        {
            get => _disable_period;
            set => _disable_period = value;
        }

        private string _open_date = @"";
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_date
        {
            get => _open_date;
            set => _open_date = value;
        }

        private string _close_date = @"";
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_date
        {
            get => _close_date;
            set => _close_date = value;
        }

        /// <summary>
        /// open_week is numeric while the surrounding date and time members are text. Its encoding
        /// is not interpreted here, so any value round-trips as written.
        /// </summary>
        private long _open_week = default(long);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"open_week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long open_week
        {
            get => _open_week;
            set => _open_week = value;
        }

        private string _open_time = @"";
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_time
        {
            get => _open_time;
            set => _open_time = value;
        }

        private string _close_time = @"";
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_time
        {
            get => _close_time;
            set => _close_time = value;
        }
    }

    /// <summary>
    /// Wrapper whose only content is a repeated field 1 of Gacha messages, so a whole set of
    /// records can be serialized or read as one message.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaList")]
    public class GachaList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unknown fields found at the wrapper level, outside the list entries, are kept here,
        /// separately from those kept inside each Gacha.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Created once and never replaced, because the field is readonly and the property has no
        /// setter, so protobuf-net adds decoded items to this existing list. Merging a payload of
        /// three Gacha entries into an instance that already holds two leaves five items, not
        /// three.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Quanonia.Gacha> _list = new global::System.Collections.Generic.List<Quanonia.Gacha>();
        /// <summary>
        /// Each element is written as its own length-delimited field 1 entry in list order and is
        /// read back in that order. An empty list writes no bytes, and reading such data yields the
        /// empty list from the initializer, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quanonia.Gacha> list => _list;
    }

    /// <summary>
    /// Row pairing a gacha_id with a group_id and two weights. Nothing here makes the gacha_id and
    /// group_id pair unique, sums weights across rows, or links to a Gacha object.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaGroupWeight")]
    public class GachaGroupWeight : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _gacha_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gacha_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gacha_id
        {
            get => _gacha_id;
            set => _gacha_id = value;
        }

        private long _group_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long group_id
        {
            get => _group_id;
            set => _group_id = value;
        }

        /// <summary>
        /// An absent weight reads back as 0, the same as an explicit 0. This class computes no
        /// total and does no normalization, so a row with weight 30 stays 30 whatever other rows
        /// hold.
        /// </summary>
        private long _weight = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long weight
        {
            get => _weight;
            set => _weight = value;
        }

        /// <summary>
        /// Kept as a number separate from weight; this class neither adds the two nor chooses
        /// between them.
        /// </summary>
        private long _bonus_weight = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"bonus_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long bonus_weight
        {
            get => _bonus_weight;
            set => _bonus_weight = value;
        }
    }

    /// <summary>
    /// Same shape as GachaList: one readonly list bound to repeated field 1, appended to on read
    /// and never null.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaGroupWeightList")]
    public class GachaGroupWeightList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<Quanonia.GachaGroupWeight> _list = new global::System.Collections.Generic.List<Quanonia.GachaGroupWeight>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quanonia.GachaGroupWeight> list => _list;
    }

    /// <summary>
    /// Row with its own id plus lineup_id, group_id and card_id, all plain numbers. Nothing here
    /// requires any of them to be unique, so duplicate rows survive a round trip.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaLineup")]
    public class GachaLineup : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        private long _lineup_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lineup_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lineup_id
        {
            get => _lineup_id;
            set => _lineup_id = value;
        }

        private long _group_id = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long group_id
        {
            get => _group_id;
            set => _group_id = value;
        }

        private long _card_id = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get => _card_id;
            set => _card_id = value;
        }

        private long _weight = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long weight
        {
            get => _weight;
            set => _weight = value;
        }

        /// <summary>
        /// level and skill_level are stored as given, with no bounds or link to card_id, so a 0
        /// read back may mean either absent or explicitly 0.
        /// </summary>
        private long _level = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long level
        {
            get => _level;
            set => _level = value;
        }

        private long _skill_level = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long skill_level
        {
            get => _skill_level;
            set => _skill_level = value;
        }
    }

    /// <summary>
    /// Wrapper for GachaLineup rows with the same append-on-read list behaviour as the other list
    /// wrappers in this file.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaLineupList")]
    public class GachaLineupList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<Quanonia.GachaLineup> _list = new global::System.Collections.Generic.List<Quanonia.GachaLineup>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quanonia.GachaLineup> list => _list;
    }

    /// <summary>
    /// Record of 18 numbered members, most of them in single and lump pairs: price, paid price,
    /// discount, reward id and reward label. Every value is stored as given, and no price or
    /// discount is computed from another member.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaOption")]
    public class GachaOption : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        private long _count = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long count
        {
            get => _count;
            set => _count = value;
        }

        /// <summary>
        /// single_price and paid_single_price are independent fields. Setting one leaves the other
        /// at its own value, which is 0 unless it was set or read.
        /// </summary>
        private long _single_price = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"single_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long single_price
        {
            get => _single_price;
            set => _single_price = value;
        }

        private long _paid_single_price = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"paid_single_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long paid_single_price
        {
            get => _paid_single_price;
            set => _paid_single_price = value;
        }

        /// <summary>
        /// discount_single is not applied to either single price here. A discount of 20 on a price
        /// of 100 leaves single_price reading 100.
        /// </summary>
        private long _discount_single = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"discount_single", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long discount_single
        {
            get => _discount_single;
            set => _discount_single = value;
        }

        private long _reward_id_single = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"reward_id_single", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long reward_id_single
        {
            get => _reward_id_single;
            set => _reward_id_single = value;
        }

        /// <summary>
        /// The label is free text paired by name with reward_id_single, but the two are stored
        /// separately and neither is checked against the other.
        /// </summary>
        private string _reward_label_single = @"";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"reward_label_single", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward_label_single
        {
            get => _reward_label_single;
            set => _reward_label_single = value;
        }

        /// <summary>
        /// lump_num is a plain count, and lump_price is not derived from it. A lump_num of 10 with
        /// single_price 100 does not make lump_price 1000; lump_price stays whatever was set or
        /// read.
        /// </summary>
        private long _lump_num = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"lump_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lump_num
        {
            get => _lump_num;
            set => _lump_num = value;
        }

        private long _lump_price = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"lump_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lump_price
        {
            get => _lump_price;
            set => _lump_price = value;
        }

        private long _paid_lump_price = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"paid_lump_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long paid_lump_price
        {
            get => _paid_lump_price;
            set => _paid_lump_price = value;
        }

        private long _discount_lump = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"discount_lump", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long discount_lump
        {
            get => _discount_lump;
            set => _discount_lump = value;
        }

        /// <summary>
        /// lump_bonus_lot is a number at field 12, while the similarly named
        /// lump_bonus_lot_group_id at field 15 is text. The two are read and written independently.
        /// </summary>
        private long _lump_bonus_lot = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"lump_bonus_lot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long lump_bonus_lot
        {
            get => _lump_bonus_lot;
            set => _lump_bonus_lot = value;
        }

        private long _reward_id_lump = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"reward_id_lump", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long reward_id_lump
        {
            get => _reward_id_lump;
            set => _reward_id_lump = value;
        }

        private string _reward_label_lump = @"";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"reward_label_lump", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reward_label_lump
        {
            get => _reward_label_lump;
            set => _reward_label_lump = value;
        }

        /// <summary>
        /// This member is carried as a string, while the group_id members of GachaGroupWeight and
        /// GachaLineup are longs. Code that compares them has to convert one side, and an empty
        /// string is also what an absent field reads as.
        /// </summary>
        private string _lump_bonus_lot_group_id = @"";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"lump_bonus_lot_group_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string lump_bonus_lot_group_id
        {
            get => _lump_bonus_lot_group_id;
            set => _lump_bonus_lot_group_id = value;
        }

        /// <summary>
        /// oshimen_single, oshimen_lump and oshimen_lump_bonus are three independent longs at
        /// fields 16 to 18. Like every numeric member here, each is skipped on write while it is 0.
        /// </summary>
        private long _oshimen_single = default(long);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"oshimen_single", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long oshimen_single
        {
            get => _oshimen_single;
            set => _oshimen_single = value;
        }

        private long _oshimen_lump = default(long);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"oshimen_lump", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long oshimen_lump
        {
            get => _oshimen_lump;
            set => _oshimen_lump = value;
        }

        private long _oshimen_lump_bonus = default(long);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"oshimen_lump_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long oshimen_lump_bonus
        {
            get => _oshimen_lump_bonus;
            set => _oshimen_lump_bonus = value;
        }
    }

    /// <summary>
    /// Wrapper for GachaOption records; as with the other wrappers, merging into a filled instance
    /// appends rather than replaces.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaOptionList")]
    public class GachaOptionList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<Quanonia.GachaOption> _list = new global::System.Collections.Generic.List<Quanonia.GachaOption>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quanonia.GachaOption> list => _list;
    }

    /// <summary>
    /// Row linking a gacha_id to a card_id with a priority. Several rows with the same gacha_id, or
    /// the same pair, can coexist in a GachaPickupList because nothing deduplicates them.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaPickup")]
    public class GachaPickup : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _gacha_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gacha_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gacha_id
        {
            get => _gacha_id;
            set => _gacha_id = value;
        }

        private long _card_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get => _card_id;
            set => _card_id = value;
        }

        private long _priority = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long priority
        {
            get => _priority;
            set => _priority = value;
        }
    }

    /// <summary>
    /// Wrapper for GachaPickup rows, with a single readonly list at field 1.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"GachaPickupList")]
    public class GachaPickupList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<Quanonia.GachaPickup> _list = new global::System.Collections.Generic.List<Quanonia.GachaPickup>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quanonia.GachaPickup> list => _list;
    }

    /// <summary>
    /// Help record of seven members with its own extension store for unknown fields.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Help")]
    public class Help : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// parent_id is a number, not a reference to another Help, so no tree is built in this
        /// class. A parent_id of 0 cannot be told apart from one that was never set.
        /// </summary>
        private long _parent_id = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"parent_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long parent_id
        {
            get => _parent_id;
            set => _parent_id = value;
        }

        /// <summary>
        /// platform is free text and is not matched against any fixed set here, so any string,
        /// including an empty one, is accepted.
        /// </summary>
        private string _platform = @"";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string platform
        {
            get => _platform;
            set => _platform = value;
        }

        private string _title = @"";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string title
        {
            get => _title;
            set => _title = value;
        }

        /// <summary>
        /// body and mail_body are separate text members at fields 6 and 7; neither is filled from
        /// the other, so an empty mail_body stays empty even when body has text.
        /// </summary>
        private string _body = @"";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string body
        {
            get => _body;
            set => _body = value;
        }

        private string _mail_body = @"";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mail_body", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string mail_body
        {
            get => _mail_body;
            set => _mail_body = value;
        }
    }

    /// <summary>
    /// Wrapper for Help records; reading into it appends, and the list is never null.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HelpList")]
    public class HelpList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private readonly global::System.Collections.Generic.List<Quanonia.Help> _list = new global::System.Collections.Generic.List<Quanonia.Help>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Quanonia.Help> list => _list;
    }

    /// <summary>
    /// HomeBackground has no list wrapper declared alongside it in this namespace, unlike the other
    /// six record types.
    /// </summary>
    [System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HomeBackground")]
    public class HomeBackground : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        private string _label = @"";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string label
        {
            get => _label;
            set => _label = value;
        }

        /// <summary>
        /// resource_id and thumbnail_resource_id are independent numbers; setting one does not fill
        /// the other, and either reads as 0 when absent.
        /// </summary>
        private long _resource_id = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long resource_id
        {
            get => _resource_id;
            set => _resource_id = value;
        }

        private long _thumbnail_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"thumbnail_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long thumbnail_resource_id
        {
            get => _thumbnail_resource_id;
            set => _thumbnail_resource_id = value;
        }

        /// <summary>
        /// Carried as a long varint rather than a bool, so any value round-trips as written. An
        /// absent field reads as 0, and because of the DefaultValue a 0 is never written.
        /// </summary>
        private long _is_default = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"is_default", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long is_default
        {
            get => _is_default;
            set => _is_default = value;
        }
    }
}
