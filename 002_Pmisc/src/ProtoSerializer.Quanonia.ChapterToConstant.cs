/*
 * Reads and writes Quanonia chapter, chapter-term and constant records in the protobuf wire
 * format, as one part of a partial ProtoSerializer type model. Each Write method emits only fields
 * that differ from their default, then appends any extension data the object carries; each Read
 * method loops over field headers, filling an object it creates lazily. The two list types nest
 * their elements as length-delimited sub-messages: the list writer calls the element Write for
 * each item between StartSubItem and EndSubItem, and the list reader calls the element Read with
 * null so every element starts as a fresh object. Field numbers here are the wire contract, so
 * Write and Read must keep the same numbers and wire types for each member.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class ProtoSerializer : TypeModel
{
#pragma warning disable 1591, 0169, 1574
    /// <summary>
    /// Writes one Chapter as up to 28 tagged fields in ascending field-number order, skipping every
    /// field that holds its default (zero for integers and doubles, null or empty for strings). For
    /// example, a Chapter with id 5 and everything else default produces just two bytes: the header
    /// (1 &lt;&lt; 3) | 0 = 8 and the varint 5.
    /// </summary>
    private static void Write(global::Quanonia.Chapter obj, ProtoWriter writer)
    {
        // Only the exact Chapter type is accepted, because this writer knows only Chapter's own
        // fields; a derived instance would lose its extra members, so it is rejected here before
        // anything is written.
        if((object)((object)obj).GetType() != (object)typeof(global::Quanonia.Chapter)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Chapter), ((object)obj).GetType()); }
        { var val = obj.id;
            // Zero is omitted because a reader that never sees field 1 leaves id at whatever the
            // object already held, so zero costs no bytes. A negative id is still written, and
            // with Variant int64 encoding it takes ten bytes.
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.name;
            // Null and empty strings are both skipped, so after a round trip an empty name is not
            // restored as "" but left at the reading object's existing value.
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                // String fields use the length-delimited wire type; for field 2 the header byte is
                // (2 << 3) | 2 = 18, followed by the UTF-8 byte length and the bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.description;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.top_resource_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.top_small_resource_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.bg_resource_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.bg_model_resource_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.icon_resource_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.bar_color;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.position_tmpl_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.quest_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.complete_reward_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.perfect_reward_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.unlock_chapter_ids;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.start_x;
            // The comparison uses double equality, so -0.0 counts as zero and is not written,
            // while NaN compares unequal to 0.0 and is written.
            if(val != (double)(0.0D))
            {
                // Doubles go out as eight fixed bytes rather than a varint; the header for field
                // 15 is (15 << 3) | 1 = 121.
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, WireType.Fixed64, writer);
                ProtoBuf.ProtoWriter.WriteDouble(val, writer);
            }
            else{}
        }
        { var val = obj.start_y;
            if(val != (double)(0.0D))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, WireType.Fixed64, writer);
                ProtoBuf.ProtoWriter.WriteDouble(val, writer);
            }
            else{}
        }
        { var val = obj.end_x;
            if(val != (double)(0.0D))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, WireType.Fixed64, writer);
                ProtoBuf.ProtoWriter.WriteDouble(val, writer);
            }
            else{}
        }
        { var val = obj.end_y;
            if(val != (double)(0.0D))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, WireType.Fixed64, writer);
                ProtoBuf.ProtoWriter.WriteDouble(val, writer);
            }
            else{}
        }
        { var val = obj.sunday;
            if(val != (long)(0L))
            {
                // From field 16 upward the header no longer fits in seven bits, so it takes two
                // varint bytes; field 19 with Variant gives (19 << 3) | 0 = 152, which is encoded
                // as two bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.monday;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.tuesday;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.wednesday;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.thursday;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.friday;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.saturday;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.publish_date;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.open_date;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.close_date;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        // Fields that an earlier Read stored as unknown are written back after the known ones, so
        // data from a newer schema survives a read-then-write cycle. The cast requires Chapter to
        // implement IExtensible; otherwise it throws InvalidCastException.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Fills obj from the reader, or a new Chapter when obj is null, until the reader reports no
    /// more fields in the current message or sub-item. A field that appears twice is simply
    /// assigned twice, so the last occurrence wins.
    /// </summary>
    private static global::Quanonia.Chapter Read(global::Quanonia.Chapter obj, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, which
        // ends the loop; any positive number is a field to dispatch.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                // The object is created only when the first field arrives and is registered with
                // the reader through NoteObject. The wire value is assigned directly, with no
                // check against the default.
                case 1: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.id = reader.ReadInt64(); break; }
                // The string is read from the stream before the object is created, and it is
                // assigned only when non-null, so a null result leaves the existing name in place.
                case 2: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.name = val;; break; }
                case 3: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.description = val;; break; }
                case 4: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.top_resource_id = reader.ReadInt64(); break; }
                case 5: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.top_small_resource_id = reader.ReadInt64(); break; }
                case 6: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.bg_resource_id = reader.ReadInt64(); break; }
                case 7: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.bg_model_resource_id = reader.ReadInt64(); break; }
                case 8: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.icon_resource_id = reader.ReadInt64(); break; }
                case 9: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.bar_color = val;; break; }
                case 10: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.position_tmpl_id = reader.ReadInt64(); break; }
                case 11: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.quest_id = reader.ReadInt64(); break; }
                case 12: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.complete_reward_id = reader.ReadInt64(); break; }
                case 13: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.perfect_reward_id = reader.ReadInt64(); break; }
                case 14: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.unlock_chapter_ids = val;; break; }
                // ReadDouble consumes the Fixed64 payload that Write produces for fields 15 to 18.
                case 15: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.start_x = reader.ReadDouble(); break; }
                case 16: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.start_y = reader.ReadDouble(); break; }
                case 17: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.end_x = reader.ReadDouble(); break; }
                case 18: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.end_y = reader.ReadDouble(); break; }
                case 19: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.sunday = reader.ReadInt64(); break; }
                case 20: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.monday = reader.ReadInt64(); break; }
                case 21: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.tuesday = reader.ReadInt64(); break; }
                case 22: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.wednesday = reader.ReadInt64(); break; }
                case 23: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.thursday = reader.ReadInt64(); break; }
                case 24: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.friday = reader.ReadInt64(); break; }
                case 25: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); } obj.saturday = reader.ReadInt64(); break; }
                case 26: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.publish_date = val;; break; }
                case 27: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.open_date = val;; break; }
                case 28: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }if ( val != null ) obj.close_date = val;; break; }
                // Any field number not listed above, including numbers from a newer schema, is
                // kept in the object's extension data, so Write can emit it again.
                default: if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }reader.AppendExtensionData((ProtoBuf.IExtensible)(obj)); break;
            }
        }
        // A message with no fields at all still yields a new, registered Chapter, so this method
        // never returns null.
        if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.Chapter()), reader); }
        return obj;
    }
    
    /// <summary>
    /// Writes every element of list as a repeated field 1, each one a length-prefixed Chapter
    /// sub-message; a null list writes no elements.
    /// </summary>
    private static void Write(global::Quanonia.ChapterList obj, ProtoWriter writer)
    {
        if((object)((object)obj).GetType() != (object)typeof(global::Quanonia.ChapterList)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.ChapterList), ((object)obj).GetType()); }
        { var val = obj.list;
            if (val == null){}
            else
            {
                var arr = val;
                // The count is taken once, so the loop covers exactly the elements present when
                // writing starts; an empty list writes nothing, and it reads back the same as a
                // null list.
                var count = arr.Count;
                for (var i = 0; i < count; i++)
                {
                    var elem = arr[i];
                    // Each element gets its own header, so three chapters produce three field-1
                    // entries rather than one packed block.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // StartSubItem and EndSubItem must bracket the nested Write so the writer can
                    // fill in the sub-message length; the token from this call must be passed to
                    // the matching EndSubItem.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Unknown fields captured on the list object itself are written after its elements.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a ChapterList, gathering every field-1 sub-message as a Chapter and keeping other
    /// fields as extension data; like the element reader, it creates the object lazily and never
    /// returns null.
    /// </summary>
    private static global::Quanonia.ChapterList Read(global::Quanonia.ChapterList obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1: {
                        // The list object must exist before its list member is read, so it is
                        // created here when the caller passed null.
                        if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterList()), reader); }
                        {var val = (global::System.Collections.Generic.List<global::Quanonia.Chapter>)obj.list;
                            if (val == null) { val = new global::System.Collections.Generic.List<global::Quanonia.Chapter>(); }
                            // The current field number is saved so the loop below keeps reading
                            // while the following headers repeat it.
                            var _tmpFieldNumber_ = reader.FieldNumber;List<global::Quanonia.Chapter> _tmp_;
                            // Each pass opens the sub-item, reads one Chapter into a new object
                            // via Read(null), and closes the sub-item so the outer reader resumes
                            // after that element's length. Elements are added to the list fetched
                            // from obj.list above, after anything it already holds.
                            do { ProtoBuf.SubItemToken  token = ProtoBuf.ProtoReader.StartSubItem(reader); (_tmp_ = val).Add( Read((global::Quanonia.Chapter)null, reader) );  ProtoBuf.ProtoReader.EndSubItem(token, reader); }
                            while (reader.TryReadFieldHeader(_tmpFieldNumber_));
                        }break; }
                default: if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterList()), reader); }reader.AppendExtensionData((ProtoBuf.IExtensible)(obj)); break;
            }
        }
        if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterList()), reader); }
        return obj;
    }
    
    /// <summary>
    /// Writes a ChapterTerm in the same way as Chapter: four fields, each omitted when zero, null
    /// or empty, followed by any extension data.
    /// </summary>
    private static void Write(global::Quanonia.ChapterTerm obj, ProtoWriter writer)
    {
        // As with Chapter, only the exact ChapterTerm type is accepted.
        if((object)((object)obj).GetType() != (object)typeof(global::Quanonia.ChapterTerm)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.ChapterTerm), ((object)obj).GetType()); }
        { var val = obj.id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.chapter_id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.open_time;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.close_time;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a ChapterTerm from fields 1 to 4 in the same way as the Chapter reader, creating the
    /// object lazily and returning a non-null object even for an empty message.
    /// </summary>
    private static global::Quanonia.ChapterTerm Read(global::Quanonia.ChapterTerm obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTerm()), reader); } obj.id = reader.ReadInt64(); break; }
                case 2: {if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTerm()), reader); } obj.chapter_id = reader.ReadInt64(); break; }
                // The time strings are stored exactly as read, with no parsing or format check,
                // and a null result leaves the field unchanged.
                case 3: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTerm()), reader); }if ( val != null ) obj.open_time = val;; break; }
                case 4: {var val = ((string)reader.ReadString()); if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTerm()), reader); }if ( val != null ) obj.close_time = val;; break; }
                // Unknown field numbers are kept as extension data rather than dropped.
                default: if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTerm()), reader); }reader.AppendExtensionData((ProtoBuf.IExtensible)(obj)); break;
            }
        }
        if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTerm()), reader); }
        return obj;
    }
    
    /// <summary>
    /// Writes each ChapterTerm in list as a length-prefixed field-1 sub-message, using the same
    /// pattern as the ChapterList writer.
    /// </summary>
    private static void Write(global::Quanonia.ChapterTermList obj, ProtoWriter writer)
    {
        if((object)((object)obj).GetType() != (object)typeof(global::Quanonia.ChapterTermList)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.ChapterTermList), ((object)obj).GetType()); }
        { var val = obj.list;
            if (val == null){}
            else
            {
                var arr = val;
                var count = arr.Count;
                for (var i = 0; i < count; i++)
                {
                    var elem = arr[i];
                    // The element header uses the String wire type because a nested message is
                    // length-delimited on the wire, just as a string is.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }

    /// <summary>
    /// Reads a ChapterTermList by collecting consecutive field-1 sub-messages as ChapterTerm
    /// objects; other fields become extension data.
    /// </summary>
    private static global::Quanonia.ChapterTermList Read(global::Quanonia.ChapterTermList obj, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1: {
                        if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTermList()), reader); }
                        {var val = (global::System.Collections.Generic.List<global::Quanonia.ChapterTerm>)obj.list;
                            if (val == null) { val = new global::System.Collections.Generic.List<global::Quanonia.ChapterTerm>(); }
                            var _tmpFieldNumber_ = reader.FieldNumber;List<global::Quanonia.ChapterTerm> _tmp_;
                            // Read is passed null so every element is a new ChapterTerm, and
                            // StartSubItem and EndSubItem keep the reader within that element's
                            // length.
                            do { ProtoBuf.SubItemToken  token = ProtoBuf.ProtoReader.StartSubItem(reader); (_tmp_ = val).Add( Read((global::Quanonia.ChapterTerm)null, reader) );  ProtoBuf.ProtoReader.EndSubItem(token, reader); }
                            while (reader.TryReadFieldHeader(_tmpFieldNumber_));
                        }break; }
                default: if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTermList()), reader); }reader.AppendExtensionData((ProtoBuf.IExtensible)(obj)); break;
            }
        }
        if(((object)obj) == null) { ProtoBuf.ProtoReader.NoteObject((object)(obj = new global::Quanonia.ChapterTermList()), reader); }
        return obj;
    }
    
    /// <summary>
    /// Writes a Constant as up to nine tagged fields, with the same rule of omitting zeros, nulls
    /// and empty strings. Both key and value are strings, so a constant whose value is "" puts no
    /// field 3 on the wire.
    /// </summary>
    private static void Write(global::Quanonia.Constant obj, ProtoWriter writer)
    {
        // Only the exact Constant type is accepted.
        if((object)((object)obj).GetType() != (object)typeof(global::Quanonia.Constant)) { TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Constant), ((object)obj).GetType()); }
        { var val = obj.id;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.key;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.value;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.type;
            // type and priority are int64 fields written as varints; a zero priority is omitted
            // and is indistinguishable on the wire from an unset one.
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.priority;
            if(val != (long)(0L))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(val, writer);
            }
            else{}
        }
        { var val = obj.open_date;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.close_date;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.open_time;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        { var val = obj.close_time;
            if (val == null){}
            else if (val == "")
            {
                /* field == default(T) */
            }
            else
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        // Extension data goes last, after field 9, as in the other writers here.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
#pragma warning restore 1591, 0169, 1574
}
