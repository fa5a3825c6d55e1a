/*
 * Converts card records and their list wrappers between objects and the protobuf wire format,
 * using hand-written overloads on a partial TypeModel class. Each Write overload rejects
 * subclasses, emits every non-zero scalar under its field number and wire type, and then re-emits
 * any unknown fields kept from an earlier read. Each Read overload loops over field headers, fills
 * fields by number, and stores unrecognised numbers as extension data on the object. A list type
 * is a wrapper message whose field 1 repeats a length-delimited child. The list Write and Read
 * overloads hand each element to the child overload inside a StartSubItem/EndSubItem pair, and
 * that pair sets the byte limits the child reader stops at.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Quanonia;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads one Card message until ReadFieldHeader returns zero or less, which marks the end of
    /// the current message or sub-item. The value argument is either an existing instance to merge
    /// into or null. Null is replaced by a new Card on the first field seen, so fields of an
    /// existing object that the stream never mentions keep their current values.
    /// </summary>
    static Quanonia.Card Read(Quanonia.Card value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // A single scratch variable serves every numeric case; it is assigned just before use
            // in each branch, so no value leaks from one field to the next.
            global::System.Int64 longValue;
            switch (num)
            {
                case 1:
                    // The instance is created lazily and registered with NoteObject before any
                    // field is assigned, so the reader tracks the object under construction. The
                    // guard is repeated in every case because any field number, or an unknown one,
                    // may be the first to arrive.
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Numeric fields read a varint as a signed int64. If the same field number
                    // appears twice in one message, the later value overwrites the earlier one;
                    // for example, field 1 sent as 7 and then 9 leaves id at 9.
                    longValue = (source.ReadInt64());
                    value.id = longValue;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.member_id = longValue;
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.costume_id = longValue;
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // The string is read as a length-delimited UTF-8 payload. It is assigned only
                    // when the result is non-null, so a null read leaves the name the target
                    // already held.
                    global::System.String nameText = (source.ReadString());
                    if (nameText != null) value.name = nameText;
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.rarity = longValue;
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.type = longValue;
                    break;
                case 7:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.feature_id = longValue;
                    break;
                case 8:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.level_growth_id = longValue;
                    break;
                case 9:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.kirameki_awakening_receipe_id = longValue;
                    break;
                case 10:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.tokimeki_awakening_receipe_id = longValue;
                    break;
                case 11:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    // This flag is stored as an int64, not a bool, so any varint value is kept
                    // exactly as read, whether 0, 1 or 2.
                    value.is_limitbreak_material = longValue;
                    break;
                case 12:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.exp = longValue;
                    break;
                case 13:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.leaf = longValue;
                    break;
                case 14:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.fragment = longValue;
                    break;
                case 15:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Field 15 and fields 17 through 22 follow the same null-skipping string
                    // pattern as field 4, so each leaves the existing text in place when the read
                    // yields null.
                    global::System.String skillVoiceText = (source.ReadString());
                    if (skillVoiceText != null) value.skill_voice = skillVoiceText;
                    break;
                case 16:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.interlude_voice_group_id = longValue;
                    break;
                case 17:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    global::System.String voice1Text = (source.ReadString());
                    if (voice1Text != null) value.interlude_voice_no1 = voice1Text;
                    break;
                case 18:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    global::System.String voice2Text = (source.ReadString());
                    if (voice2Text != null) value.interlude_voice_no2 = voice2Text;
                    break;
                case 19:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    global::System.String voice3Text = (source.ReadString());
                    if (voice3Text != null) value.interlude_voice_no3 = voice3Text;
                    break;
                case 20:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    global::System.String voice4Text = (source.ReadString());
                    if (voice4Text != null) value.interlude_voice_no4 = voice4Text;
                    break;
                case 21:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    global::System.String voice5Text = (source.ReadString());
                    if (voice5Text != null) value.interlude_voice_no5 = voice5Text;
                    break;
                case 22:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    global::System.String openDateText = (source.ReadString());
                    if (openDateText != null) value.open_date = openDateText;
                    break;
                // A field number outside 1–22 is not dropped. AppendExtensionData keeps it on the
                // object so a later Write can emit it again, and this needs a non-null target,
                // which is why the creation guard runs first here too.
                default:
                    if (((object)value) == null)
                    {
                        Quanonia.Card created = new Quanonia.Card();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // An empty message yields no field headers, so the loop body never runs. This last guard
        // makes the method return an instance even then; for example, a zero-length sub-item
        // produces a fresh Card holding only what its constructor sets.
        if (((object)value) == null)
        {
            Quanonia.Card created = new Quanonia.Card();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a CardList as repeated field 1, one length-delimited Card per element in list order.
    /// The value must be non-null, because GetType is called on it before anything else.
    /// </summary>
    static void Write(Quanonia.CardList value, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type comparison means this overload serialises only CardList itself; a derived
        // type leads to ThrowUnexpectedSubtype being called with the expected and actual types
        // before any bytes are written.
        if (value.GetType() != typeof(Quanonia.CardList))
        {
            ThrowUnexpectedSubtype(typeof(Quanonia.CardList), value.GetType());
        }
        { List<Quanonia.Card> list = value.list; if (((object)list) != null) {
            // A null list writes no field 1 entries at all, so the message body matches that of an
            // empty list and contains only any extension data.
            global::System.Collections.Generic.List<Quanonia.Card> items = list;
            foreach (Quanonia.Card item in items)
            {
                // WireType.String is protobuf's length-delimited type. For field 1 the header byte
                // is (1 << 3) | 2 = 0x0A, and one header is written per element rather than a
                // single packed block.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the length prefix and EndSubItem fills it in once
                // the child is written. Each Start must be matched by an End with its own token,
                // in this order, with only the child's fields written between them.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                // Overload resolution on the element type routes this to the Card writer, which
                // writes the child's fields inside the sub-item just opened.
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }}
        // Unknown fields captured when this list was read are written after the known field, so a
        // read-then-write round trip keeps data this code does not model.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads a CardList in which each field 1 occurrence is one Card sub-message and every other
    /// field number becomes extension data. As in the Card reader, a null argument is replaced
    /// lazily and the result is never null.
    /// </summary>
    static Quanonia.CardList Read(Quanonia.CardList value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        Quanonia.CardList created = new Quanonia.CardList();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    { List<Quanonia.Card> list = value.list; if (list == null) list = new global::System.Collections.Generic.List<Quanonia.Card>();
                    // The field number just read is saved so the do/while can keep consuming
                    // consecutive headers with that same number. TryReadFieldHeader advances only
                    // when the next header matches; otherwise it leaves the header for the outer
                    // while loop. For example, headers 1, 1, 1, 5 give three items in one pass,
                    // after which field 5 reaches the default case.
                    int fieldNumber = source.FieldNumber;
                    do {
                        global::System.Collections.Generic.List<Quanonia.Card> items = list;
                        // StartSubItem reads the length prefix and bounds the reader to that many
                        // bytes, so the nested Read sees ReadFieldHeader return zero at the end of
                        // the child instead of running on into the next sibling.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing a typed null picks the Card overload and makes it build a new
                        // Card for each element, instead of merging every element into one shared
                        // object.
                        Quanonia.Card item = Read((Quanonia.Card)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // Items are appended in wire order and duplicates are kept, so the list
                        // preserves whatever sequence the sender wrote.
                        items.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break; }
                // Any field other than 1 is stored as extension data, which the matching Write
                // emits again after the list entries.
                default:
                    if (((object)value) == null)
                    {
                        Quanonia.CardList created = new Quanonia.CardList();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (((object)value) == null)
        {
            Quanonia.CardList created = new Quanonia.CardList();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a CardMaxLevel as up to seven int64 varints, fields 1 through 7. Each field is
    /// written only when non-zero; for example, init_max_lv = 50 gives the bytes 0x10 0x32, while
    /// limitbreak_rank4 = 0 writes nothing.
    /// </summary>
    static void Write(Quanonia.CardMaxLevel value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(Quanonia.CardMaxLevel))
        {
            ThrowUnexpectedSubtype(typeof(Quanonia.CardMaxLevel), value.GetType());
        }
        { global::System.Int64 fieldValue = value.id; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.init_max_lv; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.awakening; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.limitbreak_rank1; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.limitbreak_rank2; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.limitbreak_rank3; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.limitbreak_rank4; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        // Extension data kept from a previous read is appended after the seven known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads a CardMaxLevel by field number. Because the writer omits zero values, a field missing
    /// from the stream keeps whatever the target already held, for example the value from a new
    /// instance's constructor.
    /// </summary>
    static Quanonia.CardMaxLevel Read(Quanonia.CardMaxLevel value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            global::System.Int64 longValue;
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // A repeated field number in one message overwrites the earlier value,
                    // matching the Card reader.
                    longValue = (source.ReadInt64());
                    value.id = longValue;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.init_max_lv = longValue;
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.awakening = longValue;
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.limitbreak_rank1 = longValue;
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.limitbreak_rank2 = longValue;
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.limitbreak_rank3 = longValue;
                    break;
                case 7:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.limitbreak_rank4 = longValue;
                    break;
                // Field numbers above 7 or otherwise unknown are kept as extension data instead of
                // causing an error.
                default:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // The guard makes an empty message return a new CardMaxLevel, so callers and the list
        // reader never receive null.
        if (((object)value) == null)
        {
            Quanonia.CardMaxLevel created = new Quanonia.CardMaxLevel();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a CardMaxLevelList in the same shape as CardList: the exact type is checked, a null
    /// list writes nothing, and each element becomes a field 1 sub-message with header byte 0x0A.
    /// </summary>
    static void Write(Quanonia.CardMaxLevelList value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(Quanonia.CardMaxLevelList))
        {
            ThrowUnexpectedSubtype(typeof(Quanonia.CardMaxLevelList), value.GetType());
        }
        { List<Quanonia.CardMaxLevel> list = value.list; if (((object)list) != null) {
            global::System.Collections.Generic.List<Quanonia.CardMaxLevel> items = list;
            foreach (Quanonia.CardMaxLevel item in items)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The length prefix is reserved here and completed by EndSubItem after the
                // CardMaxLevel overload has written the element's fields.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }}
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads a CardMaxLevelList by collecting consecutive field 1 sub-messages, each decoded by the
    /// CardMaxLevel reader, and keeping other fields as extension data.
    /// </summary>
    static Quanonia.CardMaxLevelList Read(Quanonia.CardMaxLevelList value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevelList created = new Quanonia.CardMaxLevelList();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    { List<Quanonia.CardMaxLevel> list = value.list; if (list == null) list = new global::System.Collections.Generic.List<Quanonia.CardMaxLevel>();
                    // Runs of field 1 are consumed in the inner loop; a header with any other
                    // number ends the run and goes back to the outer switch.
                    int fieldNumber = source.FieldNumber;
                    do {
                        global::System.Collections.Generic.List<Quanonia.CardMaxLevel> items = list;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // A typed null gives every element its own new CardMaxLevel, built inside
                        // the byte limits set by StartSubItem.
                        Quanonia.CardMaxLevel item = Read((Quanonia.CardMaxLevel)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        items.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break; }
                default:
                    if (((object)value) == null)
                    {
                        Quanonia.CardMaxLevelList created = new Quanonia.CardMaxLevelList();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (((object)value) == null)
        {
            Quanonia.CardMaxLevelList created = new Quanonia.CardMaxLevelList();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a CardPictureRelease as four int64 varints, fields 1 through 4, each omitted when
    /// zero. For example, awakening = 1 gives 0x10 0x01, and a non-zero limit_state2 begins with
    /// the header byte 4 &lt;&lt; 3 = 0x20.
    /// </summary>
    static void Write(Quanonia.CardPictureRelease value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(Quanonia.CardPictureRelease))
        {
            ThrowUnexpectedSubtype(typeof(Quanonia.CardPictureRelease), value.GetType());
        }
        { global::System.Int64 fieldValue = value.id; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.awakening; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.limit_state1; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.limit_state2; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        // Stored unknown fields follow the four known ones, keeping data from newer senders across
        // a round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads a CardPictureRelease. Fields 1–4 map to id, awakening, limit_state1 and limit_state2;
    /// zero values absent from the stream leave the target's existing values unchanged.
    /// </summary>
    static Quanonia.CardPictureRelease Read(Quanonia.CardPictureRelease value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            global::System.Int64 longValue;
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureRelease created = new Quanonia.CardPictureRelease();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.id = longValue;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureRelease created = new Quanonia.CardPictureRelease();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.awakening = longValue;
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureRelease created = new Quanonia.CardPictureRelease();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.limit_state1 = longValue;
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureRelease created = new Quanonia.CardPictureRelease();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    longValue = (source.ReadInt64());
                    value.limit_state2 = longValue;
                    break;
                default:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureRelease created = new Quanonia.CardPictureRelease();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    // Unknown field numbers are kept on the object, and the non-null guard above
                    // ensures there is an object to hold them.
                    source.AppendExtensionData(value);
                    break;
            }
        }
        // As in the other readers, a message with no fields still returns a new instance.
        if (((object)value) == null)
        {
            Quanonia.CardPictureRelease created = new Quanonia.CardPictureRelease();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a CardPictureReleaseList as repeated field 1, one length-delimited CardPictureRelease
    /// per element in list order; a null list contributes no entries.
    /// </summary>
    static void Write(Quanonia.CardPictureReleaseList value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(Quanonia.CardPictureReleaseList))
        {
            ThrowUnexpectedSubtype(typeof(Quanonia.CardPictureReleaseList), value.GetType());
        }
        { List<Quanonia.CardPictureRelease> list = value.list; if (((object)list) != null) {
            global::System.Collections.Generic.List<Quanonia.CardPictureRelease> items = list;
            foreach (Quanonia.CardPictureRelease item in items)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }}
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads a CardPictureReleaseList, decoding each field 1 occurrence as a CardPictureRelease
    /// sub-message and storing everything else as extension data.
    /// </summary>
    static Quanonia.CardPictureReleaseList Read(Quanonia.CardPictureReleaseList value, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureReleaseList created = new Quanonia.CardPictureReleaseList();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    { List<Quanonia.CardPictureRelease> list = value.list; if (list == null) list = new global::System.Collections.Generic.List<Quanonia.CardPictureRelease>();
                    // Saving the field number lets TryReadFieldHeader pull in the next header only
                    // when it repeats field 1, so consecutive elements are read without another
                    // pass through the switch.
                    int fieldNumber = source.FieldNumber;
                    do {
                        global::System.Collections.Generic.List<Quanonia.CardPictureRelease> items = list;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from a typed null, so the child reader creates a
                        // separate object per entry.
                        Quanonia.CardPictureRelease item = Read((Quanonia.CardPictureRelease)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        items.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break; }
                default:
                    if (((object)value) == null)
                    {
                        Quanonia.CardPictureReleaseList created = new Quanonia.CardPictureReleaseList();
                        global::ProtoBuf.ProtoReader.NoteObject(created, source);
                        value = created;
                    }
                    source.AppendExtensionData(value);
                    break;
            }
        }
        if (((object)value) == null)
        {
            Quanonia.CardPictureReleaseList created = new Quanonia.CardPictureReleaseList();
            global::ProtoBuf.ProtoReader.NoteObject(created, source);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a CardProperty as twelve fields: eleven int64 varints and one double at field 7, each
    /// skipped when it equals zero. As with the other writers, the value must be non-null and of
    /// exactly this type.
    /// </summary>
    static void Write(Quanonia.CardProperty value, ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(Quanonia.CardProperty))
        {
            ThrowUnexpectedSubtype(typeof(Quanonia.CardProperty), value.GetType());
        }
        { global::System.Int64 fieldValue = value.id; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.card_id; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.awakening_type; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.score_attribute; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.min_score; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.max_score; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Double fieldValue = value.socre_coefficient; if (fieldValue != 0.0) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed64, dest);
            global::ProtoBuf.ProtoWriter.WriteDouble(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.active_skill_id; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.passive_skill_id_no1; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.passive_skill_growth_id_no1; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.passive_skill_id_no2; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        { global::System.Int64 fieldValue = value.passive_skill_growth_id_no2; if (fieldValue != 0L) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(fieldValue, dest); }}
        // Unknown fields carried on the object are written last, after the twelve known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
}
