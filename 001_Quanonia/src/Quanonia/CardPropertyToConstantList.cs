#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Quanonia
{

    /// <summary>
    /// One card property row. Its twelve members use tags 1 through 12 with no gaps. A new member
    /// needs an unused tag. Changing an existing tag sends old bytes to the wrong property, or into
    /// the extension object as an unknown field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardProperty")]
    public class CardProperty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire whose tags match no member here. It stays null until the
        /// library asks for it with createIfMissing set, so a row that carries only known tags
        /// holds no extra buffer.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through an
        /// IExtensible reference. The field is passed by ref so the helper can create the extension
        /// on first need and store it back into this instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Backing store for tag 1. A new instance starts at zero, which matches the DefaultValue
        /// below, so an id that is never set is not written at all.
        /// </summary>
        private long _id = default(long);
        /// <summary>
        /// With IsRequired false and a zero DefaultValue, a value of 0 is omitted on write and a
        /// missing tag reads back as 0, so zero and missing cannot be told apart. TwosComplement
        /// writes the long as a plain varint. For example, 300 becomes the two bytes AC 02, while
        /// any negative value, such as -1, takes ten bytes because no zigzag mapping is applied.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        private long _card_id = default(long);
        /// <summary>
        /// card_id is a bare long. Nothing in these classes checks it against the id of any other
        /// row, so any link it expresses is not checked on read or write.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long card_id
        {
            get => _card_id;
            set => _card_id = value;
        }

        private long _awakening_type = default(long);
        /// <summary>
        /// Uses the same varint encoding as the other long members. This class gives the codes it
        /// holds no meaning, so any long value round-trips unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awakening_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long awakening_type
        {
            get => _awakening_type;
            set => _awakening_type = value;
        }

        private long _score_attribute = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score_attribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score_attribute
        {
            get => _score_attribute;
            set => _score_attribute = value;
        }

        /// <summary>
        /// min_score and max_score are independent fields. Neither the setters nor the serializer
        /// compare them, so no order between the two is enforced here.
        /// </summary>
        private long _min_score = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"min_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long min_score
        {
            get => _min_score;
            set => _min_score = value;
        }

        /// <summary>
        /// Like min_score, a maximum of 0 equals the default and is left off the wire; on read it
        /// comes back as 0.
        /// </summary>
        private long _max_score = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"max_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long max_score
        {
            get => _max_score;
            set => _max_score = value;
        }

        /// <summary>
        /// The property and its wire Name both use the spelling socre_coefficient. The Name string
        /// is only metadata in the binary format, so tag 7 alone decides where the value goes. A
        /// coefficient of exactly 0.0 equals the DefaultValue and is skipped on write.
        /// </summary>
        private double _socre_coefficient = default(double);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"socre_coefficient", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double socre_coefficient
        {
            get => _socre_coefficient;
            set => _socre_coefficient = value;
        }

        /// <summary>
        /// Tag 8. As with the other id members, 0 is both the unset state and the value that is
        /// left out on the wire.
        /// </summary>
        private long _active_skill_id = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"active_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long active_skill_id
        {
            get => _active_skill_id;
            set => _active_skill_id = value;
        }

        /// <summary>
        /// The passive skill members come in pairs: tags 9 and 10 for the first, tags 11 and 12 for
        /// the second. Each member is stored and written on its own, so setting one does not touch
        /// its partner.
        /// </summary>
        private long _passive_skill_id_no1 = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"passive_skill_id_no1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long passive_skill_id_no1
        {
            get => _passive_skill_id_no1;
            set => _passive_skill_id_no1 = value;
        }

        private long _passive_skill_growth_id_no1 = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"passive_skill_growth_id_no1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long passive_skill_growth_id_no1
        {
            get => _passive_skill_growth_id_no1;
            set => _passive_skill_growth_id_no1 = value;
        }

        private long _passive_skill_id_no2 = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"passive_skill_id_no2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long passive_skill_id_no2
        {
            get => _passive_skill_id_no2;
            set => _passive_skill_id_no2 = value;
        }

        /// <summary>
        /// Last member of the row. A new member would need tag 13 or above to avoid colliding with
        /// the twelve in use.
        /// </summary>
        private long _passive_skill_growth_id_no2 = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"passive_skill_growth_id_no2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long passive_skill_growth_id_no2
        {
            get => _passive_skill_growth_id_no2;
            set => _passive_skill_growth_id_no2 = value;
        }

    }

    /// <summary>
    /// Wrapper for a whole set of card property rows. It is written as one message, with the rows
    /// repeated under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardPropertyList")]
    public class CardPropertyList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The field is readonly and the property has only a getter, so the list instance is fixed
        /// for the wrapper's lifetime. Deserializing therefore adds rows to this list rather than
        /// replacing it, and reading into a wrapper that already holds rows appends to them. The
        /// list is never null; an empty one writes nothing and reads back empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CardProperty> _list = new global::System.Collections.Generic.List<CardProperty>();
        /// <summary>
        /// DataFormat.Default for a message type writes each row as a length-prefixed nested
        /// message under tag 1. There is one entry per row, in list order, and duplicate rows stay
        /// as separate entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CardProperty> list
            => _list;

    }

    /// <summary>
    /// One challenge row, with eighteen members on tags 1 through 18 mixing longs and strings. The
    /// same tag rules as the card property row apply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Challenge")]
    public class Challenge : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Tag 1, which is encoded as a varint. A challenge id of 0 is never written and reads back
        /// as 0.
        /// </summary>
        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// priority is only stored. Neither this class nor its list wrapper sorts by it, and the
        /// wrapper keeps rows in wire order.
        /// </summary>
        private long _priority = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long priority
        {
            get => _priority;
            set => _priority = value;
        }

        /// <summary>
        /// Strings start as the empty string, not null, so a new row, or one read without tag 4,
        /// has name "". Because "" equals the DefaultValue, an empty name is not written.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get => _name;
            set => _name = value;
        }

        /// <summary>
        /// description follows the same rule as name: "" is both the starting value and the value
        /// left off the wire.
        /// </summary>
        private string _description = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// target_type, target_a and target_b are three separate longs. This class attaches no
        /// meaning to them and checks nothing across them.
        /// </summary>
        private long _target_type = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"target_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long target_type
        {
            get => _target_type;
            set => _target_type = value;
        }

        private long _category = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long category
        {
            get => _category;
            set => _category = value;
        }

        private long _target_a = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"target_a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long target_a
        {
            get => _target_a;
            set => _target_a = value;
        }

        private long _target_b = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"target_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long target_b
        {
            get => _target_b;
            set => _target_b = value;
        }

        /// <summary>
        /// start_value, end_value and step_value are stored exactly as given. Nothing here derives
        /// one from the others or checks them against each other. A step of 0 is also the default,
        /// so it is omitted on write.
        /// </summary>
        private long _start_value = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"start_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long start_value
        {
            get => _start_value;
            set => _start_value = value;
        }

        private long _end_value = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"end_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long end_value
        {
            get => _end_value;
            set => _end_value = value;
        }

        private long _step_value = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"step_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long step_value
        {
            get => _step_value;
            set => _step_value = value;
        }

        private long _reward_id = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long reward_id
        {
            get => _reward_id;
            set => _reward_id = value;
        }

        /// <summary>
        /// condition, condition_value and condition_step use tags 14 to 16. Each is a separate long
        /// with no link enforced between them.
        /// </summary>
        private long _condition = default(long);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long condition
        {
            get => _condition;
            set => _condition = value;
        }

        private long _condition_value = default(long);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"condition_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long condition_value
        {
            get => _condition_value;
            set => _condition_value = value;
        }

        private long _condition_step = default(long);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"condition_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long condition_step
        {
            get => _condition_step;
            set => _condition_step = value;
        }

        /// <summary>
        /// Dates are kept as raw strings. No parsing or format check happens here, so whatever text
        /// was written reads back unchanged, and "" stands for both unset and omitted.
        /// </summary>
        private string _open_date = "";
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_date
        {
            get => _open_date;
            set => _open_date = value;
        }

        /// <summary>
        /// close_date is independent of open_date; this class enforces no order between them.
        /// </summary>
        private string _close_date = "";
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_date
        {
            get => _close_date;
            set => _close_date = value;
        }

    }

    /// <summary>
    /// Wrapper for a set of challenge rows, repeated under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengeList")]
    public class ChallengeList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// A fixed list that is appended to on read, like the other wrappers. Clearing or editing
        /// it changes what the wrapper writes next.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Challenge> _list = new global::System.Collections.Generic.List<Challenge>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Challenge> list
            => _list;

    }

    /// <summary>
    /// One chapter row, with twenty-eight members on tags 1 through 28: mostly longs and strings,
    /// plus four doubles for start and end coordinates.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Chapter")]
    public class Chapter : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// Chapter text members start as "" and are left off the wire while empty.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get => _name;
            set => _name = value;
        }

        private string _description = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// The resource id members on tags 4 through 8 hold separate numbers. A 0 in any of them
        /// looks the same as a missing tag.
        /// </summary>
        private long _top_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"top_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long top_resource_id
        {
            get => _top_resource_id;
            set => _top_resource_id = value;
        }

        private long _top_small_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"top_small_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long top_small_resource_id
        {
            get => _top_small_resource_id;
            set => _top_small_resource_id = value;
        }

        private long _bg_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bg_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long bg_resource_id
        {
            get => _bg_resource_id;
            set => _bg_resource_id = value;
        }

        private long _bg_model_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bg_model_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long bg_model_resource_id
        {
            get => _bg_model_resource_id;
            set => _bg_model_resource_id = value;
        }

        private long _icon_resource_id = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"icon_resource_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long icon_resource_id
        {
            get => _icon_resource_id;
            set => _icon_resource_id = value;
        }

        /// <summary>
        /// bar_color is text stored as given; no parsing or validation is done here.
        /// </summary>
        private string _bar_color = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"bar_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string bar_color
        {
            get => _bar_color;
            set => _bar_color = value;
        }

        private long _position_tmpl_id = default(long);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"position_tmpl_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long position_tmpl_id
        {
            get => _position_tmpl_id;
            set => _position_tmpl_id = value;
        }

        private long _quest_id = default(long);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"quest_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long quest_id
        {
            get => _quest_id;
            set => _quest_id = value;
        }

        /// <summary>
        /// complete_reward_id and perfect_reward_id use separate tags, 12 and 13, so a chapter can
        /// carry one without the other. A missing one reads as 0.
        /// </summary>
        private long _complete_reward_id = default(long);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"complete_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long complete_reward_id
        {
            get => _complete_reward_id;
            set => _complete_reward_id = value;
        }

        private long _perfect_reward_id = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"perfect_reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long perfect_reward_id
        {
            get => _perfect_reward_id;
            set => _perfect_reward_id = value;
        }

        /// <summary>
        /// unlock_chapter_ids is a single string, not a repeated field. The text is stored exactly
        /// as received, and splitting out any ids it contains happens outside these classes.
        /// </summary>
        private string _unlock_chapter_ids = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"unlock_chapter_ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string unlock_chapter_ids
        {
            get => _unlock_chapter_ids;
            set => _unlock_chapter_ids = value;
        }

        /// <summary>
        /// The four coordinates start at 0.0, which equals the DefaultValue. A point at exactly 0,0
        /// is therefore omitted on write and rebuilt as 0.0 on read.
        /// </summary>
        private double _start_x = default(double);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"start_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double start_x
        {
            get => _start_x;
            set => _start_x = value;
        }

        private double _start_y = default(double);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"start_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double start_y
        {
            get => _start_y;
            set => _start_y = value;
        }

        private double _end_x = default(double);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"end_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double end_x
        {
            get => _end_x;
            set => _end_x = value;
        }

        private double _end_y = default(double);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"end_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double end_y
        {
            get => _end_y;
            set => _end_y = value;
        }

        /// <summary>
        /// The seven weekday members use consecutive tags from 19 for sunday to 25 for saturday,
        /// and each is a separate long. Moving any of these tags would make stored data land on the
        /// wrong day.
        /// </summary>
        private long _sunday = default(long);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"sunday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sunday
        {
            get => _sunday;
            set => _sunday = value;
        }

        private long _monday = default(long);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"monday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long monday
        {
            get => _monday;
            set => _monday = value;
        }

        private long _tuesday = default(long);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"tuesday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long tuesday
        {
            get => _tuesday;
            set => _tuesday = value;
        }

        private long _wednesday = default(long);
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"wednesday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long wednesday
        {
            get => _wednesday;
            set => _wednesday = value;
        }

        private long _thursday = default(long);
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"thursday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long thursday
        {
            get => _thursday;
            set => _thursday = value;
        }

        private long _friday = default(long);
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"friday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long friday
        {
            get => _friday;
            set => _friday = value;
        }

        private long _saturday = default(long);
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"saturday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long saturday
        {
            get => _saturday;
            set => _saturday = value;
        }

        /// <summary>
        /// publish_date, open_date and close_date are three raw strings on tags 26 to 28. Like the
        /// challenge dates, they are not parsed.
        /// </summary>
        private string _publish_date = "";
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"publish_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string publish_date
        {
            get => _publish_date;
            set => _publish_date = value;
        }

        private string _open_date = "";
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_date
        {
            get => _open_date;
            set => _open_date = value;
        }

        private string _close_date = "";
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_date
        {
            get => _close_date;
            set => _close_date = value;
        }

    }

    /// <summary>
    /// Wrapper for a set of chapter rows, repeated under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChapterList")]
    public class ChapterList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The list is fixed and never null. Deserializing appends chapters to whatever it already
        /// holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Chapter> _list = new global::System.Collections.Generic.List<Chapter>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Chapter> list
            => _list;

    }

    /// <summary>
    /// A chapter term row with four members on tags 1 through 4. It pairs a chapter id with an open
    /// time and a close time held as text.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChapterTerm")]
    public class ChapterTerm : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// chapter_id is stored as a plain long. No check ties it to a chapter row's id, and
        /// nothing here stops several term rows from sharing one chapter id.
        /// </summary>
        private long _chapter_id = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long chapter_id
        {
            get => _chapter_id;
            set => _chapter_id = value;
        }

        /// <summary>
        /// open_time and close_time are raw strings. Nothing here parses them, compares them or
        /// requires the close to come after the open.
        /// </summary>
        private string _open_time = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_time
        {
            get => _open_time;
            set => _open_time = value;
        }

        private string _close_time = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_time
        {
            get => _close_time;
            set => _close_time = value;
        }

    }

    /// <summary>
    /// Wrapper for a set of chapter term rows, repeated under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChapterTermList")]
    public class ChapterTermList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The list is fixed and never null; rows read from the wire are appended in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChapterTerm> _list = new global::System.Collections.Generic.List<ChapterTerm>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChapterTerm> list
            => _list;

    }

    /// <summary>
    /// A constant row with nine members on tags 1 through 9. Both key and value are strings, so any
    /// typed value must be converted by whatever reads it. The long type member on tag 4 is stored
    /// alongside but not applied here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Constant")]
    public class Constant : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        private long _id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// Nothing here makes keys unique within a list. Duplicate keys simply become separate rows
        /// in wire order.
        /// </summary>
        private string _key = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string key
        {
            get => _key;
            set => _key = value;
        }

        private string _value = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string value
        {
            // The property is itself named value, but inside its setter the bare word value means
            // the incoming argument. The assignment therefore stores the new text rather than
            // reading the property's current value.
            get => _value;
            set => _value = value;
        }

        /// <summary>
        /// type and priority are plain longs. A 0 in either one is omitted on write.
        /// </summary>
        private long _type = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long type
        {
            get => _type;
            set => _type = value;
        }

        private long _priority = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long priority
        {
            get => _priority;
            set => _priority = value;
        }

        /// <summary>
        /// The date members on tags 6 and 7 and the time members on tags 8 and 9 are four separate
        /// raw strings. Each uses "" for unset, and no order among them is checked.
        /// </summary>
        private string _open_date = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_date
        {
            get => _open_date;
            set => _open_date = value;
        }

        private string _close_date = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_date
        {
            get => _close_date;
            set => _close_date = value;
        }

        private string _open_time = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"open_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string open_time
        {
            get => _open_time;
            set => _open_time = value;
        }

        private string _close_time = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"close_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string close_time
        {
            get => _close_time;
            set => _close_time = value;
        }

    }

    /// <summary>
    /// Wrapper for a set of constant rows, repeated under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConstantList")]
    public class ConstantList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// The list is fixed and never null. Deserializing into a wrapper that already holds
        /// constants appends the new rows after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Constant> _list = new global::System.Collections.Generic.List<Constant>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Constant> list
            => _list;

    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
