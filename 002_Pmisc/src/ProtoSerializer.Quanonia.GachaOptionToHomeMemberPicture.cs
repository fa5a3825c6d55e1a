/*
 * Converts several message types to and from the protocol buffers wire format through
 * protobuf-net's ProtoReader and ProtoWriter, with one static Read or Write overload per type.
 * Each Write checks the exact runtime type, emits only fields that differ from zero, null or the
 * empty string, and then replays any unknown fields the object kept. Each Read loops over field
 * headers until the reader reports zero, creates the object on its first field if the caller
 * passed null, and sends unknown field numbers to the object's extension storage. List wrappers
 * carry repeated field 1, and their Read and Write call the element overloads inside sub-item
 * markers so that each element gets its own length prefix.
 */
using System;
using System.Collections.Generic;
using Quanonia;
using ProtoBuf;
using ProtoBuf.Serializers;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a GachaOption from the current message, or from a sub-message when called between
    /// StartSubItem and EndSubItem, and returns it. The caller may pass an existing instance to
    /// merge into, or null to get a new one. Fields 1 to 18 map to fixed members: 7, 14 and 15 are
    /// strings and the rest are 64-bit integers.
    /// </summary>
    private static global::Quanonia.GachaOption Read(global::Quanonia.GachaOption obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader yields the next field number, or zero at the end of the enclosing
        // message, which ends the loop. A field that appears twice is overwritten, so the last
        // value on the wire wins.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The instance is created lazily on the first field seen and registered with
                    // the reader through NoteObject. The same guard is repeated in every case
                    // because any field can arrive first.
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long id = default(long);
                    // ReadInt64 decodes the varint. A field the writer skipped because it was zero
                    // never reaches this case, so the member keeps whatever value the instance
                    // already had.
                    id = reader.ReadInt64();
                    obj.id = id;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long count = default(long);
                    count = reader.ReadInt64();
                    obj.count = count;
                    break;
                case 3:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long single_price = default(long);
                    single_price = reader.ReadInt64();
                    obj.single_price = single_price;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long paid_single_price = default(long);
                    paid_single_price = reader.ReadInt64();
                    obj.paid_single_price = paid_single_price;
                    break;
                case 5:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long discount_single = default(long);
                    discount_single = reader.ReadInt64();
                    obj.discount_single = discount_single;
                    break;
                case 6:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long reward_id_single = default(long);
                    reward_id_single = reader.ReadInt64();
                    obj.reward_id_single = reward_id_single;
                    break;
                case 7:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    string reward_label_single = default(string);
                    reward_label_single = reader.ReadString();
                    // Only a non-null string replaces the current member, so a merged instance
                    // keeps its existing label when the read yields null.
                    if (reward_label_single != null)
                    {
                        obj.reward_label_single = reward_label_single;
                    }
                    break;
                case 8:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long lump_num = default(long);
                    lump_num = reader.ReadInt64();
                    obj.lump_num = lump_num;
                    break;
                case 9:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long lump_price = default(long);
                    lump_price = reader.ReadInt64();
                    obj.lump_price = lump_price;
                    break;
                case 10:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long paid_lump_price = default(long);
                    paid_lump_price = reader.ReadInt64();
                    obj.paid_lump_price = paid_lump_price;
                    break;
                case 11:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long discount_lump = default(long);
                    discount_lump = reader.ReadInt64();
                    obj.discount_lump = discount_lump;
                    break;
                case 12:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long lump_bonus_lot = default(long);
                    lump_bonus_lot = reader.ReadInt64();
                    obj.lump_bonus_lot = lump_bonus_lot;
                    break;
                case 13:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long reward_id_lump = default(long);
                    reward_id_lump = reader.ReadInt64();
                    obj.reward_id_lump = reward_id_lump;
                    break;
                case 14:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    string reward_label_lump = default(string);
                    reward_label_lump = reader.ReadString();
                    if (reward_label_lump != null)
                    {
                        obj.reward_label_lump = reward_label_lump;
                    }
                    break;
                case 15:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    string lump_bonus_lot_group_id = default(string);
                    lump_bonus_lot_group_id = reader.ReadString();
                    if (lump_bonus_lot_group_id != null)
                    {
                        obj.lump_bonus_lot_group_id = lump_bonus_lot_group_id;
                    }
                    break;
                case 16:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long oshimen_single = default(long);
                    oshimen_single = reader.ReadInt64();
                    obj.oshimen_single = oshimen_single;
                    break;
                case 17:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long oshimen_lump = default(long);
                    oshimen_lump = reader.ReadInt64();
                    obj.oshimen_lump = oshimen_lump;
                    break;
                case 18:
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    long oshimen_lump_bonus = default(long);
                    oshimen_lump_bonus = reader.ReadInt64();
                    obj.oshimen_lump_bonus = oshimen_lump_bonus;
                    break;
                default:
                    // Any field number outside 1 to 18 is kept rather than dropped.
                    // AppendExtensionData copies its raw bytes into the object's extension store,
                    // and the matching Write replays them. The cast requires GachaOption to
                    // implement IExtensible; otherwise it throws at run time.
                    if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        // When the input holds no fields at all, the loop never runs, and this line still returns
        // a fresh, registered instance. The method therefore never returns null.
        if (obj == null) { obj = new global::Quanonia.GachaOption(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Serializes a GachaOptionList as a run of field 1 entries, one per element, followed by any
    /// extension data the list kept.
    /// </summary>
    private static void Write(global::Quanonia.GachaOptionList obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance makes ThrowUnexpectedSubtype throw,
        // because this layout knows no extra members. obj must be non-null, since GetType is
        // called on it.
        if (obj.GetType() != typeof(global::Quanonia.GachaOptionList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaOptionList), obj.GetType());
        var list = obj.list;
        // A null list writes nothing for field 1, and an empty list writes nothing too, so both
        // produce the same bytes.
        if (list != null)
        {
            var tmp2 = list;
            foreach (var item in tmp2) {
                // Each element gets its own header rather than a packed block. Field 1 with wire
                // type String gives the tag byte (1 << 3) | 2 = 0x0A before every element.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-delimited region and returns a token. The nested
                // Write fills the region, and EndSubItem closes it with that token and records its
                // length. These three calls must stay in this order and balanced.
                var token = ProtoWriter.StartSubItem(item, writer);
                // Overload resolution picks the GachaOption writer for each element, so each
                // element is written with its own field layout.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    
        // Replays unknown fields collected by Read, so they survive a read-then-write round trip.
        // They are written after all known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Builds a GachaOptionList from the wire by reading one GachaOption for each field 1 entry.
    /// </summary>
    private static global::Quanonia.GachaOptionList Read(global::Quanonia.GachaOptionList obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.GachaOptionList(); ProtoReader.NoteObject(obj, reader); }
                    // Picks the list that items are added to: the existing obj.list, or a new List
                    // when that member is null.
                    var list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.GachaOption>();
                    }
                    // Remembers the field number of the header just read, so the loop below can
                    // keep consuming consecutive entries of that same field.
                    var oldEndList = reader.FieldNumber;
                    do {
                        // Each element is length-delimited. StartSubItem limits the reader to that
                        // element's bytes so the nested Read stops at its end, and EndSubItem
                        // moves past it.
                        var token = ProtoReader.StartSubItem(reader);
                        // Passing null makes the nested Read create a separate GachaOption for
                        // every element instead of merging into an earlier one.
                        var item = Read((global::Quanonia.GachaOption)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(oldEndList));
                    break;
                default:
                    if (obj == null) { obj = new global::Quanonia.GachaOptionList(); ProtoReader.NoteObject(obj, reader); }
                    // Unknown fields on the list wrapper itself go to the wrapper's own extension
                    // store, the same way as for elements.
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Quanonia.GachaOptionList(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes a GachaPickup's three integer members as varint fields 1 to 3 and skips each one that
    /// is zero.
    /// </summary>
    private static void Write(global::Quanonia.GachaPickup obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaPickup)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaPickup), obj.GetType());
        long gacha_id = obj.gacha_id;
        // Omitting a zero value is how absence is expressed. For instance, gacha_id 0, card_id 5
        // and priority 0 produce only the header byte 0x10 followed by 0x05.
        if (0 != gacha_id) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(gacha_id, writer);
        }
        long card_id = obj.card_id;
        if (0 != card_id) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(card_id, writer);
        }
        long priority = obj.priority;
        // Negative priorities are nonzero, so they are written. Under the usual protobuf rules, a
        // negative signed 64-bit varint takes ten bytes.
        if (0 != priority) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(priority, writer);
        }

        // Unknown fields kept from an earlier read follow field 3, so the known fields always come
        // first in the output.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads GachaPickup fields 1 to 3 into obj, creating it on the first field when obj is null. A
    /// message holding only field 3 yields an object whose gacha_id and card_id keep their initial
    /// values.
    /// </summary>
    private static global::Quanonia.GachaPickup Read(global::Quanonia.GachaPickup obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.GachaPickup(); ProtoReader.NoteObject(obj, reader); }
                    long gacha_id = default(long);
                    gacha_id = reader.ReadInt64();
                    obj.gacha_id = gacha_id;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Quanonia.GachaPickup(); ProtoReader.NoteObject(obj, reader); }
                    long card_id = default(long);
                    card_id = reader.ReadInt64();
                    obj.card_id = card_id;
                    break;
                case 3:
                    if (obj == null) { obj = new global::Quanonia.GachaPickup(); ProtoReader.NoteObject(obj, reader); }
                    long priority = default(long);
                    priority = reader.ReadInt64();
                    obj.priority = priority;
                    break;
                default:
                    // Field numbers above 3 are preserved through the extension store instead of
                    // failing the read.
                    if (obj == null) { obj = new global::Quanonia.GachaPickup(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        // An empty sub-message still becomes a non-null GachaPickup here. This happens, for
        // example, with the bytes of a pickup whose three fields were all zero.
        if (obj == null) { obj = new global::Quanonia.GachaPickup(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Uses the same framing as the option list: one length-delimited field 1 entry per
    /// GachaPickup, then the wrapper's extension data.
    /// </summary>
    private static void Write(global::Quanonia.GachaPickupList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.GachaPickupList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.GachaPickupList), obj.GetType());
        var list = obj.list;
        // Without a list there is nothing to frame, and only extension data is written.
        if (list != null)
        {
            var tmp2 = list;
            foreach (var item in tmp2) {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                // This calls the GachaPickup writer above, which checks each element's exact type,
                // so a single subclass element stops the whole write with an exception.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a GachaPickupList, turning each consecutive run of field 1 entries into GachaPickup
    /// elements in wire order.
    /// </summary>
    private static global::Quanonia.GachaPickupList Read(global::Quanonia.GachaPickupList obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.GachaPickupList(); ProtoReader.NoteObject(obj, reader); }
                    var list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.GachaPickup>();
                    }
                    // The field number saved here is what TryReadFieldHeader compares against when
                    // it decides whether the next entry is another pickup.
                    var oldEndList = reader.FieldNumber;
                    do {
                        var token = ProtoReader.StartSubItem(reader);
                        // A new GachaPickup is built for each entry, so three entries produce
                        // three distinct objects even if their bytes are identical.
                        var item = Read((global::Quanonia.GachaPickup)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(oldEndList));
                    break;
                default:
                    if (obj == null) { obj = new global::Quanonia.GachaPickupList(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Quanonia.GachaPickupList(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes a Help message: integer fields 1 to 3 as varints, then string fields 4 to 7 as
    /// length-delimited text, each only when it carries a value.
    /// </summary>
    private static void Write(global::Quanonia.Help obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.Help)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Help), obj.GetType());
        long id = obj.id;
        if (0 != id) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }
        long type = obj.type;
        if (0 != type) {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(type, writer);
        }
        long parent_id = obj.parent_id;
        if (0 != parent_id) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(parent_id, writer);
        }
        string platform = obj.platform;
        // A string is written only when it is neither null nor empty. For example, a title of "Hi"
        // becomes the header 0x2A, the length byte 2, and the two UTF-8 bytes.
        if (null != platform && !platform.Equals(""))
        {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            // WriteString emits the UTF-8 byte count as a varint prefix followed by the bytes, so
            // the length counts bytes, not characters.
            ProtoWriter.WriteString(platform, writer);
        }
        string title = obj.title;
        if (null != title && !title.Equals(""))
        {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(title, writer);
        }
        string body = obj.body;
        if (null != body && !body.Equals(""))
        {
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(body, writer);
        }
        string mail_body = obj.mail_body;
        if (null != mail_body && !mail_body.Equals(""))
        {
            ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(mail_body, writer);
        }

        // Extension data is appended after field 7, which keeps the known fields in ascending
        // field order.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a Help message into obj, or into a new instance, by dispatching on field numbers 1 to
    /// 7. Three of them are integers and four are strings.
    /// </summary>
    private static global::Quanonia.Help Read(global::Quanonia.Help obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    long id = default(long);
                    id = reader.ReadInt64();
                    obj.id = id;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    long type = default(long);
                    type = reader.ReadInt64();
                    obj.type = type;
                    break;
                case 3:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    long parent_id = default(long);
                    parent_id = reader.ReadInt64();
                    obj.parent_id = parent_id;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    string platform = default(string);
                    platform = reader.ReadString();
                    // A null result leaves platform unchanged, so merging into an existing Help
                    // keeps its earlier value in that case.
                    if (platform != null)
                    {
                        obj.platform = platform;
                    }
                    break;
                case 5:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    string title = default(string);
                    title = reader.ReadString();
                    if (title != null)
                    {
                        obj.title = title;
                    }
                    break;
                case 6:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    string body = default(string);
                    body = reader.ReadString();
                    if (body != null)
                    {
                        obj.body = body;
                    }
                    break;
                case 7:
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    string mail_body = default(string);
                    mail_body = reader.ReadString();
                    if (mail_body != null)
                    {
                        obj.mail_body = mail_body;
                    }
                    break;
                default:
                    // Field numbers above 7 are stashed on the Help instance and written back by
                    // the Help writer.
                    if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        // A Help with no fields on the wire comes back as a new, registered instance rather than
        // null.
        if (obj == null) { obj = new global::Quanonia.Help(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes each Help in the list as its own field 1 sub-message. Elements are written in the
    /// list's enumeration order.
    /// </summary>
    private static void Write(global::Quanonia.HelpList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.HelpList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.HelpList), obj.GetType());
        var list = obj.list;
        if (list != null)
        {
            var tmp2 = list;
            foreach (var item in tmp2) {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                // This resolves to the Help writer, which applies its own zero and empty-string
                // skipping inside the sub-message.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a HelpList by repeatedly decoding length-delimited Help entries under field 1.
    /// </summary>
    private static global::Quanonia.HelpList Read(global::Quanonia.HelpList obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.HelpList(); ProtoReader.NoteObject(obj, reader); }
                    var list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.Help>();
                    }
                    // The saved field number ties the inner loop to field 1 entries only.
                    var oldEndList = reader.FieldNumber;
                    do {
                        var token = ProtoReader.StartSubItem(reader);
                        // Each Help element is decoded from a null start, so no state carries over
                        // from the previous element.
                        var item = Read((global::Quanonia.Help)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(oldEndList));
                    break;
                default:
                    if (obj == null) { obj = new global::Quanonia.HelpList(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Quanonia.HelpList(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes a HomeBackground: id, resource_id, thumbnail_resource_id and is_default as varint
    /// fields 1, 3, 4 and 5, and label as string field 2.
    /// </summary>
    private static void Write(global::Quanonia.HomeBackground obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.HomeBackground)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.HomeBackground), obj.GetType());
        long id = obj.id;
        if (0 != id) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }
        string label = obj.label;
        // A label that is null or "" is left out of the output entirely.
        if (null != label && !label.Equals(""))
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(label, writer);
        }
        long resource_id = obj.resource_id;
        if (0 != resource_id) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(resource_id, writer);
        }
        long thumbnail_resource_id = obj.thumbnail_resource_id;
        if (0 != thumbnail_resource_id) {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(thumbnail_resource_id, writer);
        }
        // is_default is a long and is handled like the other integers. A value of 1 becomes the
        // header 0x28 followed by the byte 0x01, and 0 is omitted.
        long is_default = obj.is_default;
        if (0 != is_default) {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(is_default, writer);
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads HomeBackground fields 1 to 5 into obj and creates it on the first field when the
    /// caller passed null.
    /// </summary>
    private static global::Quanonia.HomeBackground Read(global::Quanonia.HomeBackground obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
                    long id = default(long);
                    id = reader.ReadInt64();
                    obj.id = id;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
                    string label = default(string);
                    label = reader.ReadString();
                    // label is assigned only when the read gives a non-null string.
                    if (label != null)
                    {
                        obj.label = label;
                    }
                    break;
                case 3:
                    if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
                    long resource_id = default(long);
                    resource_id = reader.ReadInt64();
                    obj.resource_id = resource_id;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
                    long thumbnail_resource_id = default(long);
                    thumbnail_resource_id = reader.ReadInt64();
                    obj.thumbnail_resource_id = thumbnail_resource_id;
                    break;
                case 5:
                    if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
                    long is_default = default(long);
                    is_default = reader.ReadInt64();
                    // Any long value is stored as read; no check limits is_default to 0 or 1.
                    obj.is_default = is_default;
                    break;
                default:
                    if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        // Guarantees a non-null result even for an empty sub-message, such as a background whose
        // values were all zero or empty.
        if (obj == null) { obj = new global::Quanonia.HomeBackground(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Frames every HomeBackground element as a field 1 sub-item with the tag byte 0x0A, then
    /// appends the list's extension data.
    /// </summary>
    private static void Write(global::Quanonia.HomeBackgroundList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.HomeBackgroundList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.HomeBackgroundList), obj.GetType());
        var list = obj.list;
        if (list != null)
        {
            var tmp2 = list;
            foreach (var item in tmp2) {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = ProtoWriter.StartSubItem(item, writer);
                // The HomeBackground writer runs between the sub-item markers, and its output
                // length becomes the element's prefix.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a HomeBackgroundList, one HomeBackground per field 1 entry, in the order they appear
    /// on the wire.
    /// </summary>
    private static global::Quanonia.HomeBackgroundList Read(global::Quanonia.HomeBackgroundList obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) { obj = new global::Quanonia.HomeBackgroundList(); ProtoReader.NoteObject(obj, reader); }
                    var list = obj.list;
                    if (list == null)
                    {
                        list = new List<global::Quanonia.HomeBackground>();
                    }
                    var oldEndList = reader.FieldNumber;
                    do {
                        // The sub-item token bounds the nested read to the element's own bytes.
                        var token = ProtoReader.StartSubItem(reader);
                        var item = Read((global::Quanonia.HomeBackground)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    } while (reader.TryReadFieldHeader(oldEndList));
                    break;
                default:
                    if (obj == null) { obj = new global::Quanonia.HomeBackgroundList(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Quanonia.HomeBackgroundList(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }

    /// <summary>
    /// Writes a HomeMemberPicture in field order 1 to 6. Label is the only string field; the other
    /// five members are varint longs, each skipped when it is zero.
    /// </summary>
    private static void Write(global::Quanonia.HomeMemberPicture obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Quanonia.HomeMemberPicture)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.HomeMemberPicture), obj.GetType());
        long id = obj.id;
        if (0 != id) {
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }
        string label = obj.label;
        // A null or empty label produces no bytes for field 2.
        if (null != label && !label.Equals(""))
        {
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            ProtoWriter.WriteString(label, writer);
        }
        long target_type = obj.target_type;
        // target_type and target_id are written independently, so one can appear on the wire
        // without the other.
        if (0 != target_type) {
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(target_type, writer);
        }
        long target_id = obj.target_id;
        if (0 != target_id) {
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(target_id, writer);
        }
        long resource_id = obj.resource_id;
        if (0 != resource_id) {
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(resource_id, writer);
        }
        long thumbnail_resource_id = obj.thumbnail_resource_id;
        if (0 != thumbnail_resource_id) {
            ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(thumbnail_resource_id, writer);
        }

        // Unknown fields kept on the picture object are written last, after field 6.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

}
