/*
 * Converts gacha records between objects and protobuf-net wire data. The Read overloads rebuild
 * Gacha, GachaGroupWeight, GachaLineup and the three list wrappers from a ProtoReader, and the
 * Write overloads emit GachaGroupWeight, GachaLineup, the list wrappers and GachaOption to a
 * ProtoWriter. Each list wrapper carries its items as repeated, length-delimited field 1 entries
 * and hands each one to the matching per-type overload, so list and item methods must agree on how
 * a nested message is framed. Readers create their target lazily and return an empty instance when
 * no fields arrive, and the per-item writers omit zero numbers and null or empty strings. Field
 * numbers a reader does not know are stored as extension data, and each writer appends that data
 * again after the known fields.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Quanonia;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills obj from the current message or sub-item, or builds a new Gacha when obj is null, and
    /// returns it. Field numbers 1 to 22 each map to one member: integers are read as int64 varints
    /// and the rest as strings. If a number repeats, the later value overwrites the earlier one.
    /// The GachaList reader passes null for every nested entry, so each list element it reads is a
    /// fresh instance.
    /// </summary>
    private static global::Quanonia.Gacha Read(global::Quanonia.Gacha obj, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Fields may arrive in any order because each one is dispatched by its
        // number alone.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The instance is created on the first field seen and registered with the
                    // reader through NoteObject. Every case repeats this check because any field
                    // can be the first to arrive.
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    // For example, an id of 150 arrives as the header byte 0x08 (field 1, wire
                    // type 0) followed by the varint bytes 0x96 0x01, and is stored unchanged.
                    long value = source.ReadInt64();
                    obj.id = value;
                    break;
                }

                case 2:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.type = value;
                    break;
                }

                case 3:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.priority = value;
                    break;
                }

                case 4:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    // The null check keeps the member's existing value if the reader yields null.
                    // An empty string is still assigned.
                    if (text != null)
                    {
                        obj.name = text;
                    }

                    break;
                }

                case 5:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.description = text;
                    }

                    break;
                }

                case 6:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.lineup_id = value;
                    break;
                }

                case 7:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.limit_count = value;
                    break;
                }

                case 8:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.limit_over = value;
                    break;
                }

                case 9:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.paid_reset_time = text;
                    }

                    break;
                }

                case 10:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.step_repeat = value;
                    break;
                }

                case 11:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.step_reset_time = text;
                    }

                    break;
                }

                case 12:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.gacha_option_id = value;
                    break;
                }

                case 13:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.ticket_id = value;
                    break;
                }

                case 14:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.promotion = text;
                    }

                    break;
                }

                case 15:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.introduce = text;
                    }

                    break;
                }

                case 16:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.banner_num = value;
                    break;
                }

                case 17:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.disable_period = value;
                    break;
                }

                case 18:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.open_date = text;
                    }

                    break;
                }

                case 19:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.close_date = text;
                    }

                    break;
                }

                case 20:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    long value = source.ReadInt64();
                    obj.open_week = value;
                    break;
                }

                case 21:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.open_time = text;
                    }

                    break;
                }

                case 22:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    string text = source.ReadString();
                    if (text != null)
                    {
                        obj.close_time = text;
                    }

                    break;
                }

                default:
                {
                    // A field number outside 1 to 22 is not dropped. It is captured as extension
                    // data on obj so that a later write of the same object can emit it again. The
                    // instance is created first because the captured data needs an owner.
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
                    }

                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }

        // This is reached only when the message carried no fields at all, such as a zero-length
        // sub-item. The caller then still gets an empty, registered Gacha instead of null.
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Quanonia.Gacha(), source);
        }

        return obj;
    }

    /// <summary>
    /// Emits the four int64 members as varint fields 1 to 4 in ascending order, followed by any
    /// stored extension data. The GachaGroupWeightList writer calls this once per element inside a
    /// sub-item, so it writes only the message body and no length of its own.
    /// </summary>
    private static void Write(global::Quanonia.GachaGroupWeight obj, ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a derived type throws here instead of
        // being written with this type's field layout.
        if (obj.GetType() != typeof(global::Quanonia.GachaGroupWeight))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaGroupWeight), obj.GetType());
        }

        long value = obj.gacha_id;
        // A zero value is omitted entirely. On reading, the member then keeps whatever a new
        // instance holds, so zero round-trips only because that default is zero.
        if (value != 0L)
        {
            // The header for field 1 with wire type Variant is (1 << 3) | 0 = 0x08. A gacha_id of
            // 300 then follows as the two varint bytes 0xAC 0x02.
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value, dest);
        }

        long value2 = obj.group_id;
        if (value2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value2, dest);
        }

        // Only zero is skipped, so negative weights are written too. As an int64 varint, a
        // negative value always takes ten bytes.
        long value3 = obj.weight;
        if (value3 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value3, dest);
        }

        long value4 = obj.bonus_weight;
        if (value4 != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value4, dest);
        }

        // Extension data captured by the reader's default case is appended after the known fields,
        // so unknown field numbers survive a read followed by a write.
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Uses the same lazy-creation pattern as the Gacha reader, for fields 1 to 4, all int64.
    /// GachaGroupWeightList calls it with null for each entry, so every list element becomes a
    /// separate new object.
    /// </summary>
    private static global::Quanonia.GachaGroupWeight Read(global::Quanonia.GachaGroupWeight obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeight(), source);
                    }

                    long value = source.ReadInt64();
                    obj.gacha_id = value;
                    break;
                }

                case 2:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeight(), source);
                    }

                    long value = source.ReadInt64();
                    obj.group_id = value;
                    break;
                }

                case 3:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeight(), source);
                    }

                    long value = source.ReadInt64();
                    obj.weight = value;
                    break;
                }

                case 4:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeight(), source);
                    }

                    long value = source.ReadInt64();
                    obj.bonus_weight = value;
                    break;
                }

                default:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeight(), source);
                    }

                    // Unknown field numbers are kept on obj rather than skipped, which lets the
                    // matching Write emit them again.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }

        // With no fields at all, the result is an empty, registered GachaGroupWeight whose four
        // members all hold their defaults.
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeight(), source);
        }

        return obj;
    }

    /// <summary>
    /// Writes each element as a repeated field 1 in list order, each one with a length prefix. A
    /// null list writes no entries, and an empty list produces the same bytes as a null one, so a
    /// reader cannot tell the two apart.
    /// </summary>
    private static void Write(global::Quanonia.GachaGroupWeightList obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaGroupWeightList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaGroupWeightList), obj.GetType());
        }

        List<global::Quanonia.GachaGroupWeight> list = obj.list;
        if (list != null)
        {
            // The list's own enumerator is used directly. Adding or removing elements during the
            // loop makes MoveNext throw.
            List<global::Quanonia.GachaGroupWeight>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::Quanonia.GachaGroupWeight current = enumerator.Current;
                // Wire type String marks a length-delimited payload. Its header is (1 << 3) | 2 =
                // 0x0A, followed by the byte length of the nested message.
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem must pair around the nested Write. EndSubItem
                // completes the length prefix for the bytes written between them, so leaving it
                // out leaves the entry without a valid length.
                SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                Write(current, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Rebuilds the wrapper from repeated field 1 entries. Any other field number is stored as
    /// extension data.
    /// </summary>
    private static global::Quanonia.GachaGroupWeightList Read(global::Quanonia.GachaGroupWeightList obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeightList(), source);
                    }

                    // Entries are appended to the list obj already holds, so reading into a
                    // populated object extends that list rather than replacing it.
                    List<global::Quanonia.GachaGroupWeight> list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.GachaGroupWeight>();
                    }

                    // The current field number is kept so the inner loop can keep consuming
                    // entries for as long as the next header repeats it.
                    int fieldNumber = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it carries the same
                    // number. With headers 1, 1, 2, the loop reads two items and leaves the header
                    // for field 2 to the outer switch.
                    do
                    {
                        // StartSubItem limits the reader to this entry's bytes. The nested Read's
                        // ReadFieldHeader therefore returns 0 at the end of the entry, and
                        // EndSubItem then moves past it.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes the item reader create a new GachaGroupWeight for
                        // every entry, even an empty one, so the list never receives null from
                        // this call.
                        global::Quanonia.GachaGroupWeight item = Read((global::Quanonia.GachaGroupWeight)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));

                    break;
                }

                default:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeightList(), source);
                    }

                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }

        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Quanonia.GachaGroupWeightList(), source);
        }

        return obj;
    }

    /// <summary>
    /// Emits seven int64 members as varint fields 1 to 7 in field-number order, then the extension
    /// data. The GachaLineupList writer wraps each call in a sub-item.
    /// </summary>
    private static void Write(global::Quanonia.GachaLineup obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaLineup))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaLineup), obj.GetType());
        }

        long value = obj.id;
        if (value != 0L)
        {
            // As in the other writers, a zero id is left out, and a nonzero one is preceded by the
            // single header byte 0x08.
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value, dest);
        }

        long value2 = obj.lineup_id;
        if (value2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value2, dest);
        }

        long value3 = obj.group_id;
        if (value3 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value3, dest);
        }

        long value4 = obj.card_id;
        if (value4 != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value4, dest);
        }

        long value5 = obj.weight;
        if (value5 != 0L)
        {
            // The header for field 5 is (5 << 3) | 0 = 0x28. Only zero is skipped, so a negative
            // weight is still written, taking ten bytes.
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value5, dest);
        }

        long value6 = obj.level;
        if (value6 != 0L)
        {
            ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value6, dest);
        }

        long value7 = obj.skill_level;
        if (value7 != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value7, dest);
        }

        // Unknown fields captured when this lineup was read are written back after field 7.
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads fields 1 to 7 as int64 into obj, creating it on the first field if obj is null. The
    /// GachaLineupList reader passes null for each entry, so each entry gets its own instance.
    /// </summary>
    private static global::Quanonia.GachaLineup Read(global::Quanonia.GachaLineup obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.id = value;
                    break;
                }

                case 2:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.lineup_id = value;
                    break;
                }

                case 3:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.group_id = value;
                    break;
                }

                case 4:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.card_id = value;
                    break;
                }

                case 5:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.weight = value;
                    break;
                }

                case 6:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.level = value;
                    break;
                }

                case 7:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    long value = source.ReadInt64();
                    obj.skill_level = value;
                    break;
                }

                default:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
                    }

                    // Field numbers above 7, or any other unrecognized ones, are preserved as
                    // extension data on the lineup.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }

        // An entry with no fields still yields a registered GachaLineup instead of null.
        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineup(), source);
        }

        return obj;
    }

    /// <summary>
    /// Each lineup becomes a length-delimited field 1 entry in list order. A null list contributes
    /// nothing but the wrapper's own extension data.
    /// </summary>
    private static void Write(global::Quanonia.GachaLineupList obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaLineupList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaLineupList), obj.GetType());
        }

        List<global::Quanonia.GachaLineup> list = obj.list;
        if (list != null)
        {
            List<global::Quanonia.GachaLineup>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::Quanonia.GachaLineup current = enumerator.Current;
                // The header byte 0x0A (field 1, wire type 2) precedes each entry's length and
                // body.
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // The nested Write must stay between these two calls, because EndSubItem completes
                // the length that frames the lineup's bytes.
                SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                Write(current, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Collects consecutive field 1 entries into lineups. Any other number is stored as extension
    /// data, and the outer loop resumes after each run of entries.
    /// </summary>
    private static global::Quanonia.GachaLineupList Read(global::Quanonia.GachaLineupList obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineupList(), source);
                    }

                    // Items go onto the list the wrapper already holds, so reading twice into one
                    // object appends rather than replaces.
                    List<global::Quanonia.GachaLineup> list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.GachaLineup>();
                    }

                    int fieldNumber = source.FieldNumber;
                    // The loop continues while the next header is again this field number. A
                    // different number stops it without being consumed, so the outer switch
                    // handles it.
                    do
                    {
                        // StartSubItem bounds the reader to one entry, so the nested reader stops
                        // at that entry's end rather than running into the next entry.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::Quanonia.GachaLineup item = Read((global::Quanonia.GachaLineup)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));

                    break;
                }

                default:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineupList(), source);
                    }

                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }

        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Quanonia.GachaLineupList(), source);
        }

        return obj;
    }

    /// <summary>
    /// Writes every Gacha as a length-delimited field 1 entry by calling the Gacha overload of
    /// Write between StartSubItem and EndSubItem, then appends the wrapper's extension data.
    /// </summary>
    private static void Write(global::Quanonia.GachaList obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaList), obj.GetType());
        }

        List<global::Quanonia.Gacha> list = obj.list;
        if (list != null)
        {
            List<global::Quanonia.Gacha>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::Quanonia.Gacha current = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                // Overload resolution on the Gacha element type selects the Gacha writer, so the
                // nested bytes use that type's field layout.
                Write(current, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads consecutive field 1 entries into Gacha objects through the Gacha reader. Unknown
    /// fields on the wrapper itself become extension data.
    /// </summary>
    private static global::Quanonia.GachaList Read(global::Quanonia.GachaList obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaList(), source);
                    }

                    List<global::Quanonia.Gacha> list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.Gacha>();
                    }

                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // Each Gacha is framed as its own sub-item, so the Gacha reader's loop
                        // ends at the entry boundary even though it knows nothing of the list.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes the Gacha reader create and register a new instance
                        // per entry, including an entry that carries no fields.
                        global::Quanonia.Gacha item = Read((global::Quanonia.Gacha)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));

                    break;
                }

                default:
                {
                    if (obj == null)
                    {
                        ProtoReader.NoteObject(obj = new global::Quanonia.GachaList(), source);
                    }

                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }

        if (obj == null)
        {
            ProtoReader.NoteObject(obj = new global::Quanonia.GachaList(), source);
        }

        return obj;
    }

    /// <summary>
    /// Emits a GachaOption as 18 fields in ascending field-number order: 15 int64 varints plus
    /// three strings at fields 7, 14 and 15. Zero numbers and null or empty strings are skipped,
    /// and extension data follows last.
    /// </summary>
    private static void Write(global::Quanonia.GachaOption obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaOption))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaOption), obj.GetType());
        }

        long value = obj.id;
        if (value != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value, dest);
        }

        long value2 = obj.count;
        if (value2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value2, dest);
        }

        long value3 = obj.single_price;
        if (value3 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value3, dest);
        }

        long value4 = obj.paid_single_price;
        if (value4 != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value4, dest);
        }

        long value5 = obj.discount_single;
        if (value5 != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value5, dest);
        }

        long value6 = obj.reward_id_single;
        if (value6 != 0L)
        {
            ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value6, dest);
        }

        string text = obj.reward_label_single;
        // Both null and empty strings are skipped, so an empty label and an absent one encode
        // identically.
        if (text != null && text != "")
        {
            // String fields use wire type 2. The header is (7 << 3) | 2 = 0x3A, followed by the
            // UTF-8 byte length and the bytes themselves.
            ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }

        long value7 = obj.lump_num;
        if (value7 != 0L)
        {
            ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value7, dest);
        }

        long value8 = obj.lump_price;
        if (value8 != 0L)
        {
            ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value8, dest);
        }

        long value9 = obj.paid_lump_price;
        if (value9 != 0L)
        {
            // This is the first header in this method above field 9. (10 << 3) | 0 = 80 still fits
            // in one byte, 0x50.
            ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value9, dest);
        }

        long value10 = obj.discount_lump;
        if (value10 != 0L)
        {
            ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value10, dest);
        }

        long value11 = obj.lump_bonus_lot;
        if (value11 != 0L)
        {
            ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value11, dest);
        }

        long value12 = obj.reward_id_lump;
        if (value12 != 0L)
        {
            ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value12, dest);
        }

        string text2 = obj.reward_label_lump;
        if (text2 != null && text2 != "")
        {
            ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(text2, dest);
        }

        // lump_bonus_lot_group_id is a string member, unlike the numeric ids around it, so it is
        // written length-delimited as field 15 with the header byte 0x7A.
        string text3 = obj.lump_bonus_lot_group_id;
        if (text3 != null && text3 != "")
        {
            ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
            ProtoWriter.WriteString(text3, dest);
        }

        long value13 = obj.oshimen_single;
        if (value13 != 0L)
        {
            // From field 16 on, the header no longer fits in one byte: (16 << 3) | 0 = 128 is
            // written as the two-byte varint 0x80 0x01.
            ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value13, dest);
        }

        long value14 = obj.oshimen_lump;
        if (value14 != 0L)
        {
            ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value14, dest);
        }

        long value15 = obj.oshimen_lump_bonus;
        if (value15 != 0L)
        {
            ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(value15, dest);
        }

        // Extension data goes last, after field 18, so unknown fields follow all known ones in the
        // output.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
}
