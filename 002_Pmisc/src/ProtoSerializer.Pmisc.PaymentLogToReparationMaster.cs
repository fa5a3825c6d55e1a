/*
 * Converts several Pmisc message types to and from protobuf wire format with protobuf-net's
 * ProtoReader and ProtoWriter; the flat records carry long, double and string fields, and the list
 * wrappers each hold one repeated message field. Each Read loops over field headers, dispatches on
 * the field number, creates and registers the target object on first need, and passes unknown
 * numbers to extension data, so an empty stream still yields a new object. Each Write rejects
 * subclasses, emits only non-default values in ascending field order, then re-emits stored
 * extension data. List wrappers nest element calls inside length-delimited sub-items, so element
 * overloads must be called between StartSubItem and EndSubItem. The only state passed between
 * calls is the reader or writer.
 */
using System.Collections.Generic;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a PaymentLog from the current message: obj may be an existing instance to merge into,
    /// or null to have one created; fields absent from the stream keep whatever value obj already
    /// had.
    /// </summary>
    private static Pmisc.PaymentLog Read(Pmisc.PaymentLog obj, ProtoBuf.ProtoReader reader)
    {
        // Holds the field number of the header just read; it picks the branch below.
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; a repeated field number simply overwrites the earlier value, so the last
        // occurrence wins.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Scratch locals shared by the integer branches and the string branches; each branch
            // assigns before use.
            long num2;
            string text;
            // The nested inequality tests amount to a switch on field numbers 1 to 14; any other
            // number falls through to the innermost branch.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                if (num != 10)
                                                {
                                                    if (num != 11)
                                                    {
                                                        if (num != 12)
                                                        {
                                                            if (num != 13)
                                                            {
                                                                if (num != 14)
                                                                {
                                                                    // Every branch repeats this lazy creation so that
                                                                    // obj exists before the first assignment and is
                                                                    // registered with NoteObject exactly once, when it
                                                                    // is created.
                                                                    if (obj == null)
                                                                    {
                                                                        obj = new Pmisc.PaymentLog();
                                                                        // NoteObject records the new instance with the
                                                                        // reader so protobuf-net's reference tracking can
                                                                        // resolve it if the stream refers back to it.
                                                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                    }
                                                                    // Unknown field numbers, for example 15 or 20, are
                                                                    // not dropped: the raw field is kept as extension
                                                                    // data on obj so a later Write can emit it again.
                                                                    reader.AppendExtensionData(obj);
                                                                }
                                                                else
                                                                {
                                                                    if (obj == null)
                                                                    {
                                                                        obj = new Pmisc.PaymentLog();
                                                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                    }
                                                                    // Field 14 is the platform string; a null result
                                                                    // leaves any existing platform value untouched
                                                                    // rather than clearing it.
                                                                    text = reader.ReadString();
                                                                    if (text != null)
                                                                    {
                                                                        obj.platform = text;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (obj == null)
                                                                {
                                                                    obj = new Pmisc.PaymentLog();
                                                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                }
                                                                // Field 13 is read as a double into consumption;
                                                                // this is the only floating-point field in
                                                                // PaymentLog, the rest of the numeric fields use
                                                                // ReadInt64.
                                                                double num3 = reader.ReadDouble();
                                                                obj.consumption = num3;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (obj == null)
                                                            {
                                                                obj = new Pmisc.PaymentLog();
                                                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                            }
                                                            // Fields 6 to 12 are 64-bit integers; ReadInt64
                                                            // decodes the value according to the wire type in
                                                            // the header, so a varint 0xAC 0x02 yields 300.
                                                            num2 = reader.ReadInt64();
                                                            obj.sum_coin = num2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (obj == null)
                                                        {
                                                            obj = new Pmisc.PaymentLog();
                                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                        }
                                                        num2 = reader.ReadInt64();
                                                        obj.paid_coin = num2;
                                                    }
                                                }
                                                else
                                                {
                                                    if (obj == null)
                                                    {
                                                        obj = new Pmisc.PaymentLog();
                                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                    }
                                                    num2 = reader.ReadInt64();
                                                    obj.free_coin = num2;
                                                }
                                            }
                                            else
                                            {
                                                if (obj == null)
                                                {
                                                    obj = new Pmisc.PaymentLog();
                                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                }
                                                num2 = reader.ReadInt64();
                                                obj.total_price = num2;
                                            }
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                obj = new Pmisc.PaymentLog();
                                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                            }
                                            num2 = reader.ReadInt64();
                                            obj.count = num2;
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            obj = new Pmisc.PaymentLog();
                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                        }
                                        num2 = reader.ReadInt64();
                                        obj.unit_price = num2;
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        obj = new Pmisc.PaymentLog();
                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                    }
                                    num2 = reader.ReadInt64();
                                    obj.prod_id = num2;
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    obj = new Pmisc.PaymentLog();
                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                }
                                // Fields 2 to 5 are strings; each assignment is guarded so a null
                                // read keeps the prior value.
                                text = reader.ReadString();
                                if (text != null)
                                {
                                    obj.sub_type = text;
                                }
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                obj = new Pmisc.PaymentLog();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                            }
                            text = reader.ReadString();
                            if (text != null)
                            {
                                obj.type = text;
                            }
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            obj = new Pmisc.PaymentLog();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        text = reader.ReadString();
                        if (text != null)
                        {
                            obj.status = text;
                        }
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Pmisc.PaymentLog();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    text = reader.ReadString();
                    if (text != null)
                    {
                        obj.order_id = text;
                    }
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new Pmisc.PaymentLog();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field 1 is uid, read as a 64-bit integer.
                num2 = reader.ReadInt64();
                obj.uid = num2;
            }
        }
        // Reached when the stream had no fields at all, or only when obj was still null; this
        // guarantees a non-null, registered PaymentLog is always returned.
        if (obj == null)
        {
            obj = new Pmisc.PaymentLog();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PaymentLogList as a sequence of field-1 entries, one length-delimited PaymentLog
    /// sub-message per element; obj must be non-null, because GetType on null throws
    /// NullReferenceException.
    /// </summary>
    private static void Write(Pmisc.PaymentLogList obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived class would have members this writer does not
        // know about, so ThrowUnexpectedSubtype raises an error instead of silently writing a
        // partial message.
        if (obj.GetType() != typeof(Pmisc.PaymentLogList))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.PaymentLogList), obj.GetType());
        }
        List<Pmisc.PaymentLog> list = obj.list;
        // A null list writes no entries, which on the wire is indistinguishable from an empty
        // list; Read then produces an object whose list is whatever its constructor set.
        if (list != null)
        {
            // The struct enumerator of List is used directly, so enumeration does not box;
            // modifying the list during this loop makes MoveNext throw.
            List<Pmisc.PaymentLog>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Pmisc.PaymentLog paymentLog = enumerator.Current;
                // Each element gets its own header: field 1 with wire type String, which is
                // protobuf's length-delimited type and is used for nested messages as well as
                // text.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem reserves room for the length prefix of the nested message; the
                // returned token must be handed to the matching EndSubItem.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(paymentLog, writer);
                // Calls the PaymentLog overload of Write, which writes the element's fields inside
                // the open sub-item.
                Write(paymentLog, writer);
                // EndSubItem fills in the byte length of what was written since StartSubItem, so
                // the reader can tell where this element ends.
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Re-emits unknown fields kept by an earlier Read, placed after the list entries.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PaymentLogList, merging into obj when it is non-null; field 1 holds the elements and
    /// any other field number goes to extension data.
    /// </summary>
    private static Pmisc.PaymentLogList Read(Pmisc.PaymentLogList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Field 1 may appear several times, each occurrence carrying one PaymentLog; other
            // numbers are handled in the branch below.
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new Pmisc.PaymentLogList();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Keeps fields this model does not define so that writing the object again
                // preserves them.
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new Pmisc.PaymentLogList();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Starts from the list already on obj so that elements from an earlier occurrence
                // of field 1, or from a merged instance, are kept ahead of new ones.
                List<Pmisc.PaymentLog> list = obj.list;
                if (list == null)
                {
                    list = new List<Pmisc.PaymentLog>();
                }
                // Saves the number of the field just read so the loop below can keep consuming
                // entries while the next header carries the same number.
                int fieldNumber = reader.FieldNumber;
                // A do-while is used because the header already read guarantees at least one
                // element.
                do
                {
                    List<Pmisc.PaymentLog> list2 = list;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read stops at the element boundary instead of running
                    // into the next field.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null forces a fresh PaymentLog for each element; passing an existing
                    // one would merge consecutive elements into a single object.
                    Pmisc.PaymentLog item = Read((Pmisc.PaymentLog)null, reader);
                    // EndSubItem checks the nested read consumed exactly the announced length and
                    // restores the outer limit; skipping it would leave the reader confined to the
                    // element.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // Elements are appended in stream order, so three consecutive field-1 entries
                    // produce three list items in the order they were written.
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
        }
        // Guarantees a non-null result when the stream was empty.
        if (obj == null)
        {
            obj = new Pmisc.PaymentLogList();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a Present as up to fifteen varint fields followed by four string fields, skipping
    /// every value equal to its default so an all-default Present encodes as zero bytes plus any
    /// extension data.
    /// </summary>
    private static void Write(Pmisc.Present obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Pmisc.Present))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.Present), obj.GetType());
        }
        // Zero is treated as absent: the field is not written, and Read leaves the target field at
        // its existing value, which for a new object is 0, so the round trip holds.
        long id = obj.id;
        if (id != 0L)
        {
            // Field numbers 1 to 15 with wire type Variant fit in one header byte, (number << 3) |
            // 0; for field 1 that byte is 0x08.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // WriteInt64 in varint form takes one byte for 0 to 127 and up to ten bytes for
            // negative values, because a negative long is encoded as its 64-bit two's complement.
            global::ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        long uid = obj.uid;
        if (uid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(uid, writer);
        }
        long status = obj.status;
        if (status != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(status, writer);
        }
        long reward_type = obj.reward_type;
        if (reward_type != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(reward_type, writer);
        }
        long reward_id = obj.reward_id;
        if (reward_id != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(reward_id, writer);
        }
        long quantity = obj.quantity;
        if (quantity != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(quantity, writer);
        }
        long card_level = obj.card_level;
        if (card_level != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(card_level, writer);
        }
        long card_skill_level = obj.card_skill_level;
        if (card_skill_level != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(card_skill_level, writer);
        }
        long property_id = obj.property_id;
        if (property_id != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(property_id, writer);
        }
        long limitbreak_rank = obj.limitbreak_rank;
        if (limitbreak_rank != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(limitbreak_rank, writer);
        }
        // The local is named interlude_voice but holds interlude_voice1, which becomes field 11.
        long interlude_voice = obj.interlude_voice1;
        if (interlude_voice != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(interlude_voice, writer);
        }
        long interlude_voice2 = obj.interlude_voice2;
        if (interlude_voice2 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(interlude_voice2, writer);
        }
        long interlude_voice3 = obj.interlude_voice3;
        if (interlude_voice3 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(interlude_voice3, writer);
        }
        long interlude_voice4 = obj.interlude_voice4;
        if (interlude_voice4 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(interlude_voice4, writer);
        }
        long interlude_voice5 = obj.interlude_voice5;
        if (interlude_voice5 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            // Field 15 is the last number whose header fits in a single byte: (15 << 3) | 0 = 120.
            global::ProtoBuf.ProtoWriter.WriteInt64(interlude_voice5, writer);
        }
        // Strings are skipped when null or empty, so both cases read back as whatever value the
        // target already had, with no distinction between null and empty.
        string text = obj.message;
        if (text != null)
        {
            if (text != "")
            {
                // From field 16 on the header needs two bytes: (16 << 3) | 2 = 130, encoded as
                // varint 0x82 0x01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
                // WriteString writes the UTF-8 byte length as a varint and then the bytes, so the
                // length counts bytes rather than characters.
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        text = obj.reason;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        text = obj.reason_detail;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        text = obj.expire_date;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
                // expire_date is carried as a plain string; no parsing or format check happens
                // here.
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        // Unknown fields kept by an earlier Read are written after field 19, so they follow the
        // known fields in the output.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a Present, merging into obj when it is non-null; field numbers 1 to 15 are read as
    /// 64-bit integers, 16 to 19 as strings, and anything else is kept as extension data.
    /// </summary>
    private static Pmisc.Present Read(Pmisc.Present obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // Ends at the end of the current message or sub-item; when called from the PresentList
        // reader, that boundary is the length set by StartSubItem.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            long num2;
            string text;
            // The nested tests act as a switch on numbers 1 to 19, with the innermost branch for
            // all other numbers.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                if (num != 10)
                                                {
                                                    if (num != 11)
                                                    {
                                                        if (num != 12)
                                                        {
                                                            if (num != 13)
                                                            {
                                                                if (num != 14)
                                                                {
                                                                    if (num != 15)
                                                                    {
                                                                        if (num != 16)
                                                                        {
                                                                            if (num != 17)
                                                                            {
                                                                                if (num != 18)
                                                                                {
                                                                                    if (num != 19)
                                                                                    {
                                                                                        // Every branch creates and registers obj on first
                                                                                        // need, so exactly one instance is created per call
                                                                                        // no matter which field comes first.
                                                                                        if (obj == null)
                                                                                        {
                                                                                            obj = new Pmisc.Present();
                                                                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                                        }
                                                                                        // Unknown field numbers, such as 20, are stored raw
                                                                                        // on obj for re-emission by Write.
                                                                                        reader.AppendExtensionData(obj);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (obj == null)
                                                                                        {
                                                                                            obj = new Pmisc.Present();
                                                                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                                        }
                                                                                        // Field 19, expire_date; a null read keeps the
                                                                                        // previous value.
                                                                                        text = reader.ReadString();
                                                                                        if (text != null)
                                                                                        {
                                                                                            obj.expire_date = text;
                                                                                        }
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (obj == null)
                                                                                    {
                                                                                        obj = new Pmisc.Present();
                                                                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                                    }
                                                                                    text = reader.ReadString();
                                                                                    if (text != null)
                                                                                    {
                                                                                        obj.reason_detail = text;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (obj == null)
                                                                                {
                                                                                    obj = new Pmisc.Present();
                                                                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                                }
                                                                                text = reader.ReadString();
                                                                                if (text != null)
                                                                                {
                                                                                    obj.reason = text;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (obj == null)
                                                                            {
                                                                                obj = new Pmisc.Present();
                                                                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                            }
                                                                            text = reader.ReadString();
                                                                            if (text != null)
                                                                            {
                                                                                obj.message = text;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (obj == null)
                                                                        {
                                                                            obj = new Pmisc.Present();
                                                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                        }
                                                                        // Fields 11 to 15 map to interlude_voice1 through
                                                                        // interlude_voice5 in order: field 15 is
                                                                        // interlude_voice5.
                                                                        num2 = reader.ReadInt64();
                                                                        obj.interlude_voice5 = num2;
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (obj == null)
                                                                    {
                                                                        obj = new Pmisc.Present();
                                                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                    }
                                                                    num2 = reader.ReadInt64();
                                                                    obj.interlude_voice4 = num2;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (obj == null)
                                                                {
                                                                    obj = new Pmisc.Present();
                                                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                                }
                                                                num2 = reader.ReadInt64();
                                                                obj.interlude_voice3 = num2;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (obj == null)
                                                            {
                                                                obj = new Pmisc.Present();
                                                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                            }
                                                            num2 = reader.ReadInt64();
                                                            obj.interlude_voice2 = num2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (obj == null)
                                                        {
                                                            obj = new Pmisc.Present();
                                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                        }
                                                        num2 = reader.ReadInt64();
                                                        obj.interlude_voice1 = num2;
                                                    }
                                                }
                                                else
                                                {
                                                    if (obj == null)
                                                    {
                                                        obj = new Pmisc.Present();
                                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                    }
                                                    num2 = reader.ReadInt64();
                                                    obj.limitbreak_rank = num2;
                                                }
                                            }
                                            else
                                            {
                                                if (obj == null)
                                                {
                                                    obj = new Pmisc.Present();
                                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                                }
                                                num2 = reader.ReadInt64();
                                                obj.property_id = num2;
                                            }
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                obj = new Pmisc.Present();
                                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                            }
                                            num2 = reader.ReadInt64();
                                            obj.card_skill_level = num2;
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            obj = new Pmisc.Present();
                                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                        }
                                        num2 = reader.ReadInt64();
                                        obj.card_level = num2;
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        obj = new Pmisc.Present();
                                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                    }
                                    num2 = reader.ReadInt64();
                                    obj.quantity = num2;
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    obj = new Pmisc.Present();
                                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                                }
                                num2 = reader.ReadInt64();
                                obj.reward_id = num2;
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                obj = new Pmisc.Present();
                                global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                            }
                            num2 = reader.ReadInt64();
                            obj.reward_type = num2;
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            obj = new Pmisc.Present();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                        }
                        num2 = reader.ReadInt64();
                        obj.status = num2;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Pmisc.Present();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt64();
                    obj.uid = num2;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new Pmisc.Present();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field 1 is id; a repeated field 1 overwrites the earlier value.
                num2 = reader.ReadInt64();
                obj.id = num2;
            }
        }
        // Covers an empty message, so callers always receive a registered, non-null Present.
        if (obj == null)
        {
            obj = new Pmisc.Present();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PresentList as repeated field-1 entries, each a length-delimited Present; obj must
    /// be non-null for the GetType check.
    /// </summary>
    private static void Write(Pmisc.PresentList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Pmisc.PresentList))
        {
            // Rejects subclasses, since only PresentList's own members are written.
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.PresentList), obj.GetType());
        }
        List<Pmisc.Present> list = obj.list;
        // A null list contributes no entries, so it reads back the same as an empty list.
        if (list != null)
        {
            List<Pmisc.Present>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Pmisc.Present present = enumerator.Current;
                // Header 0x0A, that is (1 << 3) | 2, precedes each element's length prefix.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // The token ties this StartSubItem to the EndSubItem below; they must pair one to
                // one.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(present, writer);
                // Calls the Present overload above to write the element's fields inside the
                // sub-item.
                Write(present, writer);
                // Back-fills the element's byte length; an all-default Present writes a length of
                // 0, which still reads back as one new element.
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Re-emits unknown fields stored by an earlier Read.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PresentList; each field-1 occurrence adds one Present, and other fields go to
    /// extension data.
    /// </summary>
    private static Pmisc.PresentList Read(Pmisc.PresentList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new Pmisc.PresentList();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new Pmisc.PresentList();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Starts from the list already on obj so earlier elements are kept ahead of new
                // ones.
                List<Pmisc.Present> list = obj.list;
                if (list == null)
                {
                    list = new List<Pmisc.Present>();
                }
                // Used by TryReadFieldHeader to keep reading while the following entries are also
                // field 1.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<Pmisc.Present> list2 = list;
                    // Limits the reader to the element's length prefix for the nested Read.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Null makes Read create a separate Present for each element.
                    Pmisc.Present item = Read((Pmisc.Present)null, reader);
                    // Verifies the element was read to its end and restores the outer read limit.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
        }
        // Returns a new, registered PresentList when the stream held no fields.
        if (obj == null)
        {
            obj = new Pmisc.PresentList();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a Reparation as two optional varint fields; when both are 0 only extension data, if
    /// any, is written.
    /// </summary>
    private static void Write(Pmisc.Reparation obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Pmisc.Reparation))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.Reparation), obj.GetType());
        }
        // uid goes out as field 1 and is skipped when 0, so a zero uid and a missing uid read back
        // the same.
        long uid = obj.uid;
        if (uid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(uid, writer);
        }
        // reparation_id goes out as field 2 with header byte (2 << 3) | 0 = 0x10; a value of 1
        // encodes as 0x10 0x01.
        long reparation_id = obj.reparation_id;
        if (reparation_id != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(reparation_id, writer);
        }
        // Appends unknown fields kept from an earlier Read.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a Reparation, merging into obj when it is non-null; field 1 is uid, field 2 is
    /// reparation_id, and any other number is kept as extension data.
    /// </summary>
    private static Pmisc.Reparation Read(Pmisc.Reparation obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            long num2;
            // Both known fields are 64-bit integers, so one scratch local serves both branches.
            if (num != 1)
            {
                if (num != 2)
                {
                    if (obj == null)
                    {
                        obj = new Pmisc.Reparation();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // For example, a field 3 from a longer message layout is preserved here rather
                    // than discarded.
                    reader.AppendExtensionData(obj);
                }
                else
                {
                    if (obj == null)
                    {
                        obj = new Pmisc.Reparation();
                        global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    num2 = reader.ReadInt64();
                    obj.reparation_id = num2;
                }
            }
            else
            {
                if (obj == null)
                {
                    obj = new Pmisc.Reparation();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                num2 = reader.ReadInt64();
                obj.uid = num2;
            }
        }
        // Ensures a non-null, registered Reparation is returned even for an empty message.
        if (obj == null)
        {
            obj = new Pmisc.Reparation();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a ReparationList as repeated field-1 entries, each a length-delimited Reparation; obj
    /// must be non-null.
    /// </summary>
    private static void Write(Pmisc.ReparationList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Pmisc.ReparationList))
        {
            // Throws for any subclass of ReparationList, since only the declared members are
            // written.
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.ReparationList), obj.GetType());
        }
        List<Pmisc.Reparation> list = obj.list;
        // A null list writes no elements.
        if (list != null)
        {
            List<Pmisc.Reparation>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Pmisc.Reparation reparation = enumerator.Current;
                // Each element is preceded by header 0x0A, field 1 with the length-delimited wire
                // type.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // Reserves the length prefix for this element; the token must go to EndSubItem.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(reparation, writer);
                // Calls the Reparation overload above for the element's fields.
                Write(reparation, writer);
                // Writes the element's final length into the reserved prefix; a Reparation with
                // uid 5 and reparation_id 0 takes 2 bytes: 0x08 0x05.
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields from an earlier Read follow the list entries.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a ReparationList; each field-1 occurrence contributes one Reparation, and other fields
    /// go to extension data.
    /// </summary>
    private static Pmisc.ReparationList Read(Pmisc.ReparationList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    obj = new Pmisc.ReparationList();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    obj = new Pmisc.ReparationList();
                    global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Reuses the list already on obj so elements from an earlier occurrence of field 1
                // come first.
                List<Pmisc.Reparation> list = obj.list;
                if (list == null)
                {
                    list = new List<Pmisc.Reparation>();
                }
                // Remembers the field number so consecutive field-1 entries are read in this inner
                // loop.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    List<Pmisc.Reparation> list2 = list;
                    // Restricts reading to the element's length prefix.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Null forces a fresh Reparation per element instead of merging elements
                    // together.
                    Pmisc.Reparation item = Read((Pmisc.Reparation)null, reader);
                    // Checks that the element was read completely and restores the outer limit.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list2.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
        }
        // Returns a new, registered ReparationList when the stream had no fields.
        if (obj == null)
        {
            obj = new Pmisc.ReparationList();
            global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a ReparationMaster as two varint fields and eight string fields in order 1 to 10,
    /// each skipped when it holds its default; obj must be non-null.
    /// </summary>
    private static void Write(Pmisc.ReparationMaster obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Pmisc.ReparationMaster))
        {
            // Only the exact ReparationMaster type is accepted.
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.ReparationMaster), obj.GetType());
        }
        // id is written as field 1 only when non-zero.
        long id = obj.id;
        if (id != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        // reparation_user_type goes out as field 2 with header 0x10; 0 is skipped and reads back
        // as absent.
        long reparation_user_type = obj.reparation_user_type;
        if (reparation_user_type != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(reparation_user_type, writer);
        }
        // uids is written as a single string in field 3; any list structure inside it is not
        // examined here, it is copied byte for byte as UTF-8.
        string text = obj.uids;
        if (text != null)
        {
            // Null and empty are both skipped, so an empty uids string reads back as whatever the
            // target already holds.
            if (text != "")
            {
                // Header for field 3 with the length-delimited type is (3 << 3) | 2 = 0x1A,
                // followed by the UTF-8 byte length.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        // The same text local is reused for each string field; each one is read from obj before
        // its own null and empty checks.
        text = obj.message;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        text = obj.text;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        // reparation_items is also carried as one string, field 6, with no parsing here.
        text = obj.reparation_items;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        // open_date and close_date, fields 7 and 8, are written as plain strings without any date
        // validation.
        text = obj.open_date;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        text = obj.close_date;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        // install_date and after_install_date, fields 9 and 10, follow the same
        // skip-if-null-or-empty rule; all ten fields have one-byte headers because every number is
        // at most 15.
        text = obj.install_date;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        text = obj.after_install_date;
        if (text != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(text, writer);
            }
        }
        // Unknown fields kept from an earlier read are written last, after field 10.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
