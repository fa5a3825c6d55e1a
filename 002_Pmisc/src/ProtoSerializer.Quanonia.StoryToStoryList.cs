/*
 * Converts Story and StoryGroup records, and the StoryGroupList and StoryList wrappers around
 * them, to and from the protobuf wire format through protobuf-net's ProtoWriter and ProtoReader.
 * Each Write method emits a record's non-default fields in ascending field-number order, then any
 * unknown fields kept from an earlier read. Each Read method consumes field headers until its
 * message or sub-item ends, creating the target object on demand. The list writers open a
 * length-delimited sub-item per element and hand it to the element's Write overload. The
 * StoryGroupList reader likewise brackets each entry in a sub-item and calls the element Read with
 * a null target, so every entry becomes a fresh object.
 */
using System;
using System.Collections.Generic;
using Quanonia;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one Story as protobuf fields 1 to 19 followed by its extension data. It writes no
    /// length prefix or end marker of its own. A caller that nests it, as the StoryList writer
    /// does, must already have written the field header and opened a sub-item.
    /// </summary>
    private static void Write(Quanonia.Story obj, ProtoBuf.ProtoWriter dest)
    {
        // Only an object whose runtime type is exactly Story is written; any subclass instance
        // goes to ThrowUnexpectedSubtype instead. obj must not be null, since GetType() is called
        // on it before anything else.
        if(obj.GetType() != typeof(Quanonia.Story)) ThrowUnexpectedSubtype(typeof(Quanonia.Story), obj.GetType());
        { // .Quanonia.Story id
            long val = obj.id;
            // Zero counts as unset and produces no bytes at all. A reader then sees no field and
            // keeps whatever value its target object already holds. A Story whose numbers are all
            // zero and whose strings are all null or empty writes only its extension data.
            if(val != 0L)
            {
                // The header is one varint holding (field << 3) | wire type. For field 1 with
                // Variant, whose wire type is 0, that is 8, which fits in a single byte.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                // Written as a plain varint, not zig-zag: 300 takes two bytes, 0xAC 0x02. Any
                // negative value is sign-extended to 64 bits and takes ten bytes. ReadInt64 in the
                // reader undoes the same encoding.
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story story_type
            long val = obj.story_type;
            if(val != 0L)
            {
                // Every numeric field from here to field 16 follows the same pattern: skip on
                // zero, otherwise a Variant header for its own number, then the value as an int64
                // varint.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story chapter
            string val = obj.chapter;
            // Null and "" are both skipped, so the reader cannot tell them apart. After a round
            // trip into a fresh Story, the field holds whatever the constructor gave it.
            if(val != null && val != "")
            {
                // Wire type String (2) marks a length-delimited field. For field 3 the header is
                // (3 << 3) | 2 = 26, one byte.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                // The text goes out as a varint byte length followed by its UTF-8 bytes. For
                // example, "abc" becomes header 26, length 3, then the three bytes.
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        { // .Quanonia.Story title
            string val = obj.title;
            if(val != null && val != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        { // .Quanonia.Story media_type
            long val = obj.media_type;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story feature_id
            long val = obj.feature_id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story target_id
            long val = obj.target_id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story sort_id
            long val = obj.sort_id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story prev_id
            long val = obj.prev_id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story card_lv
            long val = obj.card_lv;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story awakening_type
            long val = obj.awakening_type;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story limitbreak_rank
            long val = obj.limitbreak_rank;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story dear_point
            long val = obj.dear_point;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story media_id
            long val = obj.media_id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story has_choice
            long val = obj.has_choice;
            // has_choice is a long and gets the same zero test as the other numbers. Any nonzero
            // value, not only 1, is written and read back unchanged.
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story name_rank
            long val = obj.name_rank;
            if(val != 0L)
            {
                // Field 16 is the first whose header needs two bytes. (16 << 3) | 0 = 128, and as
                // a varint that is 0x80 0x01. Fields 1 to 15 all fit in one byte.
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.Story publish_date
            string val = obj.publish_date;
            // The date fields are carried as opaque strings. No parsing or format check happens
            // here, so any text is written exactly as held.
            if(val != null && val != "")
            {
                // Header for field 17 with wire type String: (17 << 3) | 2 = 138, sent as the two
                // bytes 0x8A 0x01.
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        { // .Quanonia.Story open_date
            string val = obj.open_date;
            if(val != null && val != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        { // .Quanonia.Story close_date
            string val = obj.close_date;
            if(val != null && val != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        // Emits the unknown fields that Read's default case stored on this object. They always
        // come after all the known fields, so a read-then-write round trip keeps them, but
        // possibly in a different position than in the input.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Fills obj from the current message or sub-item and returns it. A non-null obj is merged
    /// into: fields absent from the input keep their old values. A null obj makes the method build
    /// a new Story. Fields may arrive in any order. When a number repeats, the later value
    /// overwrites the earlier.
    /// </summary>
    private static Quanonia.Story Read(Quanonia.Story obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the
        // loop. Any positive value is a field number to dispatch on.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    long val;
                    // The object is created only when the first field arrives, and NoteObject
                    // registers it with the reader before any field is assigned. Every case
                    // repeats this check because any field may be the first one seen.
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    // The varint is consumed as a signed 64-bit value and assigned without a range
                    // check, so negative numbers written by Write come back intact.
                    val = source.ReadInt64();
                    obj.id = val;
                    break;
                }
                case 2:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.story_type = val;
                    break;
                }
                case 3:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadString();
                    // Only a non-null result replaces the current value, and that includes an
                    // empty string. A null leaves the previous chapter untouched instead of
                    // clearing it.
                    if(val != null)
                    {
                        obj.chapter = val;
                    }
                    break;
                }
                case 4:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadString();
                    if(val != null)
                    {
                        obj.title = val;
                    }
                    break;
                }
                case 5:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.media_type = val;
                    break;
                }
                case 6:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.feature_id = val;
                    break;
                }
                case 7:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.target_id = val;
                    break;
                }
                case 8:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.sort_id = val;
                    break;
                }
                case 9:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.prev_id = val;
                    break;
                }
                case 10:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.card_lv = val;
                    break;
                }
                case 11:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.awakening_type = val;
                    break;
                }
                case 12:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.limitbreak_rank = val;
                    break;
                }
                case 13:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.dear_point = val;
                    break;
                }
                case 14:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.media_id = val;
                    break;
                }
                case 15:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.has_choice = val;
                    break;
                }
                case 16:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadInt64();
                    obj.name_rank = val;
                    break;
                }
                case 17:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadString();
                    if(val != null)
                    {
                        obj.publish_date = val;
                    }
                    break;
                }
                case 18:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadString();
                    if(val != null)
                    {
                        obj.open_date = val;
                    }
                    break;
                }
                case 19:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    val = source.ReadString();
                    if(val != null)
                    {
                        obj.close_date = val;
                    }
                    break;
                }
                // An unrecognized field number is not discarded. AppendExtensionData stores it on
                // obj, and Write later emits it again, so data this serializer does not model
                // survives a round trip.
                default:
                {
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Reached with obj still null only when the input held no fields, such as a zero-length
        // sub-item. A new Story is created and registered then, so this method never returns null.
        if(obj == null)
        {
            ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Story(), source);
        }
       return obj;
    }
    /// <summary>
    /// Writes one StoryGroup as protobuf fields 1 to 26 plus extension data, using the same rules
    /// as the Story writer. Zero numbers and null or empty strings are omitted, fields go in
    /// ascending order, and the caller supplies any enclosing header and sub-item.
    /// </summary>
    private static void Write(Quanonia.StoryGroup obj, ProtoBuf.ProtoWriter dest)
    {
        // As with Story, only the exact runtime type StoryGroup is accepted. obj must be non-null
        // because GetType() runs first.
        if(obj.GetType() != typeof(Quanonia.StoryGroup)) ThrowUnexpectedSubtype(typeof(Quanonia.StoryGroup), obj.GetType());
        { // .Quanonia.StoryGroup id
            long val = obj.id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup name
            string val = obj.name;
            if(val != null && val != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member_cnt
            long val = obj.member_cnt;
            // member_cnt is written independently of the memberN fields. Nothing here checks it
            // against how many of them are nonzero.
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup card_id
            long val = obj.card_id;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member1
            long val = obj.member1;
            if(val != 0L)
            {
                // member1 through member20 take field numbers 5 through 24, so memberN always
                // travels as field N + 4. Renumbering any of them breaks data written earlier.
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member2
            long val = obj.member2;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member3
            long val = obj.member3;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member4
            long val = obj.member4;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member5
            long val = obj.member5;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member6
            long val = obj.member6;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member7
            long val = obj.member7;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member8
            long val = obj.member8;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member9
            long val = obj.member9;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member10
            long val = obj.member10;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member11
            long val = obj.member11;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member12
            long val = obj.member12;
            if(val != 0L)
            {
                // From member12 (field 16) onward, each header takes two varint bytes instead of
                // one.
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member13
            long val = obj.member13;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member14
            long val = obj.member14;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member15
            long val = obj.member15;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member16
            long val = obj.member16;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member17
            long val = obj.member17;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member18
            long val = obj.member18;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member19
            long val = obj.member19;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup member20
            long val = obj.member20;
            if(val != 0L)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        { // .Quanonia.StoryGroup open_date
            string val = obj.open_date;
            // open_date and close_date, like name, are skipped when null or empty and otherwise
            // written verbatim, with no date parsing.
            if(val != null && val != "")
            {
                // Header for field 25 with wire type String: (25 << 3) | 2 = 202, sent as 0xCA
                // 0x01.
                ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        { // .Quanonia.StoryGroup close_date
            string val = obj.close_date;
            if(val != null && val != "")
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val, dest);
            }
        }
        // Re-emits the unknown fields captured by the StoryGroup reader's default case, after
        // every known field.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Mirrors the Story reader. It loops until ReadFieldHeader returns 0, creates and registers a
    /// StoryGroup lazily on the first field, overwrites on repeated numbers, and merges into a
    /// non-null obj. The list reader always passes null here, so each list entry starts from a
    /// fresh object.
    /// </summary>
    private static Quanonia.StoryGroup Read(Quanonia.StoryGroup obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.id = val;
                    break;
                }
                case 2:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadString();
                    // A null string keeps the current name, while any non-null result is assigned,
                    // even an empty one.
                    if(val != null)
                    {
                        obj.name = val;
                    }
                    break;
                }
                case 3:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    // The count is stored as received. No check ties it to the memberN values read
                    // in other cases.
                    obj.member_cnt = val;
                    break;
                }
                case 4:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.card_id = val;
                    break;
                }
                case 5:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    // Each member slot is set only from its own field number. Slots absent from
                    // the input keep their constructor or prior values rather than being reset to
                    // zero.
                    obj.member1 = val;
                    break;
                }
                case 6:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member2 = val;
                    break;
                }
                case 7:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member3 = val;
                    break;
                }
                case 8:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member4 = val;
                    break;
                }
                case 9:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member5 = val;
                    break;
                }
                case 10:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member6 = val;
                    break;
                }
                case 11:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member7 = val;
                    break;
                }
                case 12:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member8 = val;
                    break;
                }
                case 13:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member9 = val;
                    break;
                }
                case 14:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member10 = val;
                    break;
                }
                case 15:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member11 = val;
                    break;
                }
                case 16:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member12 = val;
                    break;
                }
                case 17:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member13 = val;
                    break;
                }
                case 18:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member14 = val;
                    break;
                }
                case 19:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member15 = val;
                    break;
                }
                case 20:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member16 = val;
                    break;
                }
                case 21:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member17 = val;
                    break;
                }
                case 22:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member18 = val;
                    break;
                }
                case 23:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member19 = val;
                    break;
                }
                case 24:
                {
                    long val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadInt64();
                    obj.member20 = val;
                    break;
                }
                case 25:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadString();
                    if(val != null)
                    {
                        obj.open_date = val;
                    }
                    break;
                }
                case 26:
                {
                    string val;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    val = source.ReadString();
                    if(val != null)
                    {
                        obj.close_date = val;
                    }
                    break;
                }
                // Field numbers above 26, or any not listed, go into the object's extension data
                // so the StoryGroup writer can reproduce them.
                default:
                {
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An empty message still yields a registered StoryGroup rather than null, which keeps
        // every list entry non-null.
        if(obj == null)
        {
            ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroup(), source);
        }
       return obj;
    }
    /// <summary>
    /// Writes the wrapper's list as a repeated, non-packed field 1. Each element becomes its own
    /// length-delimited entry. A null list, or an empty one, writes no field 1 at all.
    /// </summary>
    private static void Write(Quanonia.StoryGroupList obj, ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(Quanonia.StoryGroupList)) ThrowUnexpectedSubtype(typeof(Quanonia.StoryGroupList), obj.GetType());
        { // .Quanonia.StoryGroupList list
            List<Quanonia.StoryGroup> list = obj.list;
            if(list != null)
            {
                foreach(Quanonia.StoryGroup val in list)
                {
                    // Wire type String is the length-delimited kind, which the reader relies on to
                    // know where each nested record ends.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // StartSubItem lets the writer emit the nested record's length prefix around
                    // it. The returned token must go back to EndSubItem for this same element,
                    // keeping nested sub-items balanced.
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    // Overload resolution picks Write(Quanonia.StoryGroup, ...) from the static
                    // type of val. The element is therefore checked for the exact StoryGroup type
                    // inside that call.
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // Unknown fields kept on the wrapper are written after all list entries.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a StoryGroupList by dispatching field 1 to the list-building loop below. Every other
    /// field number goes to extension data. Like the record readers, it creates the wrapper lazily
    /// and never returns null.
    /// </summary>
    private static Quanonia.StoryGroupList Read(Quanonia.StoryGroupList obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    List<Quanonia.StoryGroup> list;
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroupList(), source);
                    }
                    // Entries are added to the list obtained here. That is obj.list when it is
                    // already set, which makes repeated reads append to existing entries, and
                    // otherwise a newly created list.
                    list = obj.list;
                    if(list == null)
                    {
                        list = new List<Quanonia.StoryGroup>();
                    }
                    // The number of the field just read is saved so the loop can keep consuming
                    // consecutive entries with the same number without going back to the outer
                    // switch.
                    int origNum = source.FieldNumber;
                    do 
                    {
                        // Each entry is length-delimited. StartSubItem limits the reader to that
                        // entry's bytes, so the nested Read's loop sees 0 at the entry's end
                        // rather than running into the next entry.
                        var tok = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing a null target makes the StoryGroup reader build a new object for
                        // every entry, so entries never share or merge state.
                        Quanonia.StoryGroup item = Read((Quanonia.StoryGroup)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        list.Add(item);
                    } while(source.TryReadFieldHeader(origNum));
                    break;
                }
                default:
                {
                    if(obj == null)
                    {
                        ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroupList(), source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A wrapper with no fields at all is still created and registered here, so callers always
        // get a non-null StoryGroupList.
        if(obj == null)
        {
            ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.StoryGroupList(), source);
        }
       return obj;
    }
    /// <summary>
    /// Writes a StoryList the same way the StoryGroupList writer does. Each Story becomes its own
    /// length-delimited field 1 entry, nothing is written for a null or empty list, and extension
    /// data follows last.
    /// </summary>
    private static void Write(Quanonia.StoryList obj, ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(Quanonia.StoryList)) ThrowUnexpectedSubtype(typeof(Quanonia.StoryList), obj.GetType());
        { // .Quanonia.StoryList list
            List<Quanonia.Story> list = obj.list;
            if(list != null)
            {
                foreach(Quanonia.Story val in list)
                {
                    // Field 1 with wire type String gives header (1 << 3) | 2 = 10. Each Story is
                    // prefixed by it and then by its byte length.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // The token from StartSubItem must be closed by EndSubItem after the nested
                    // Write. That is what fixes this Story's length prefix and returns the writer
                    // to the wrapper's level.
                    var tok = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // Unknown fields held by the StoryList wrapper come after all of its Story entries.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
