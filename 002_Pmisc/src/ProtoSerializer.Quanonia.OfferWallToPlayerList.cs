/*
 * Converts the Quanonia offer-wall, passive-skill and player records, and the list wrappers that
 * hold them, to and from protobuf wire format with protobuf-net's ProtoWriter and ProtoReader.
 * Each list Write emits its items as repeated length-delimited field 1 and calls the matching item
 * Write between StartSubItem and EndSubItem. Each list Read reads those items back through the
 * matching item Read, bracketed by the reader's StartSubItem and EndSubItem. Item Writes leave out
 * members that hold their default value, and every Read builds its object on the first field it
 * meets, so a Read never returns null. Unknown fields are kept as extension data and written out
 * again by the matching Write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
/// <summary>
/// Hand-written TypeModel for the Quanonia master-data types. Every Write and Read pair must use the
/// same field numbers and wire types, or data written by one side is read into the wrong members or
/// sent to extension data.
/// </summary>
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Writes one OfferWall as fields 1 to 12 in field-number order, then any kept unknown fields;
    /// the exact-type check first throws for any subclass, because only the members of OfferWall
    /// itself are written here.
    /// </summary>
    private static void Write(global::Quanonia.OfferWall obj, global::ProtoBuf.ProtoWriter writer)
    { if(((object)obj).GetType() != typeof(global::Quanonia.OfferWall)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.OfferWall), ((object)obj).GetType());
        {
            // Each numeric member follows the same pattern: read it into val, and write a header
            // plus value only when it is not zero.
            long val = obj.id;
            // A zero is left out of the stream, and the reader then leaves the member at whatever
            // it already held. Example: id = 5 with every other member zero or empty writes only
            // the tag byte 8 ((1 << 3) | 0 for Variant) followed by the varint 5.
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                // WriteInt64 writes the long as a varint, so a negative value such as -1 takes the
                // full ten bytes, while small positive ids take one or two.
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.type;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.resource_type;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.resource_id_1;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.resource_id_2;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.resource_id_3;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.priority;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.interval;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            // String members use the String (length-delimited) wire type, and both null and "" are
            // left out, so on read the two cannot be told apart from an unset member.
            string val = obj.btn_text;
            // Example: btn_text = "OK" writes the tag byte 74 ((9 << 3) | 2), a length of 2, then
            // the UTF-8 bytes of "OK".
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        {
            string val = obj.link;
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        {
            string val = obj.open_date;
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        {
            string val = obj.close_date;
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        // This must come after the known fields so that unknown fields captured by Read travel
        // along unchanged. Removing it would drop those fields on a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fills obj from the current message or sub-item. It reads until ReadFieldHeader returns 0 or
    /// less, which marks the end of the sub-item or stream. When obj is null, a new OfferWall is
    /// created on the first field and registered with the reader through NoteObject. When obj is
    /// passed in, fields absent from the stream keep their existing values.
    /// </summary>
    private static global::Quanonia.OfferWall Read(global::Quanonia.OfferWall obj, global::ProtoBuf.ProtoReader reader)
    { int num;
        // Fields can arrive in any order and can repeat. A repeated scalar field simply overwrites
        // the value set earlier, so the last occurrence wins.
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            
            // The case number must match the field number used in Write above. The wire type is
            // not checked here, so ReadInt64 relies on the writer having used Variant.
            case 1 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.id = reader.ReadInt64();break;
            case 2 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.type = reader.ReadInt64();break;
            case 3 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.resource_type = reader.ReadInt64();break;
            case 4 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.resource_id_1 = reader.ReadInt64();break;
            case 5 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.resource_id_2 = reader.ReadInt64();break;
            case 6 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.resource_id_3 = reader.ReadInt64();break;
            case 7 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.priority = reader.ReadInt64();break;
            case 8 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.interval = reader.ReadInt64();break;
            // The result of ReadString is assigned only when it is non-null, so a null never
            // overwrites a string the object already holds. An empty string read from the stream
            // is still assigned.
            case 9 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp9 = reader.ReadString();if(tmp9 != null) obj.btn_text = tmp9;break;
            case 10 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp10 = reader.ReadString();if(tmp10 != null) obj.link = tmp10;break;
            case 11 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp11 = reader.ReadString();if(tmp11 != null) obj.open_date = tmp11;break;
            case 12 : if(obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp12 = reader.ReadString();if(tmp12 != null) obj.close_date = tmp12;break;

            // A field number with no case here, such as 13, is not discarded. AppendExtensionData
            // stores its raw bytes on obj so that Write can emit them again.
            default: if (obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }reader.AppendExtensionData(obj);break;
        }
        // Reached when the message had no fields at all, for example a zero-length sub-item
        // written for an OfferWall whose members were all default. This still yields a fresh
        // OfferWall rather than null.
        if (obj == null) { var tmp = new global::Quanonia.OfferWall(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
    /// <summary>
    /// Writes an OfferWallList as one field-1 entry per element, in list order, then any kept
    /// unknown fields.
    /// </summary>
    private static void Write(global::Quanonia.OfferWallList obj, global::ProtoBuf.ProtoWriter writer)
    { if(((object)obj).GetType() != typeof(global::Quanonia.OfferWallList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.OfferWallList), ((object)obj).GetType());
        {
            List<global::Quanonia.OfferWall> got = ((global::Quanonia.OfferWallList)obj).list;
            // A null list writes nothing. An empty list also writes nothing, so on read the two
            // look the same. Each element is written as a length-prefixed sub-message: the
            // StartSubItem token must be passed to the matching EndSubItem, which fills in the
            // length once Write(tmp) has finished.
            if (got != null) foreach (var tmp in got) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer); }
        }
        // Placed after the repeated field so that unknown fields read into this wrapper are
        // written back after its items.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Builds an OfferWallList from the stream, creating it on the first field when obj is null and
    /// registering it with NoteObject, the same way the item Read does.
    /// </summary>
    private static global::Quanonia.OfferWallList Read(global::Quanonia.OfferWallList obj, global::ProtoBuf.ProtoReader reader)
    { int num;
        // Only field 1 is known. Any other number goes to extension data, so the loop keeps going
        // until the end of the enclosing message.
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            
            // The do/while drains a run of consecutive field-1 entries in one case.
            // TryReadFieldHeader(read) consumes the next header only when it is field 1 again.
            // Otherwise the header stays for the outer loop, which restarts the case if field 1
            // appears again later. Each item is read with a null obj, so it becomes a fresh
            // OfferWall, and its EndSubItem must run before the next header is read. Example:
            // three OfferWall entries in a row mean one pass through the case and three calls to
            // got.Add.
            case 1 : if(obj == null) { var tmp = new global::Quanonia.OfferWallList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }List<global::Quanonia.OfferWall> got = ((global::Quanonia.OfferWallList)obj).list; if(got == null) got = new List<global::Quanonia.OfferWall>(); int read = reader.FieldNumber; do { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(reader); var item = Read((global::Quanonia.OfferWall)null, reader); ProtoBuf.ProtoReader.EndSubItem(tok, reader); got.Add(item); } while (reader.TryReadFieldHeader(read));break;

            // Unknown fields on the wrapper are kept in the same way as on the items.
            default: if (obj == null) { var tmp = new global::Quanonia.OfferWallList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }reader.AppendExtensionData(obj);break;
        }
        // An empty stream or sub-item still returns a new OfferWallList.
        if (obj == null) { var tmp = new global::Quanonia.OfferWallList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
    /// <summary>
    /// Writes one PassiveSkill as fields 1 to 12. Strings go at 3, 4 and 6 and longs at the other
    /// numbers, so any change to this order or to these numbers must also be made in the Read
    /// below.
    /// </summary>
    private static void Write(global::Quanonia.PassiveSkill obj, global::ProtoBuf.ProtoWriter writer)
    { if(((object)obj).GetType() != typeof(global::Quanonia.PassiveSkill)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.PassiveSkill), ((object)obj).GetType());
        {
            long val = obj.id;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.level;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            string val = obj.name;
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        {
            string val = obj.description;
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        {
            long val = obj.type;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            // value is a string on the wire even though most other members are longs. Reading
            // field 6 as a number would break the stream, so both sides must agree on the String
            // wire type.
            string val = obj.value;
            if (val != null && val != "") { global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(val, writer); }
        }
        {
            long val = obj.invoke_type;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.invoke_value1;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.invoke_value2;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.stage_type;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.target_stage;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.invoke_rate;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        // Emits unknown PassiveSkill fields captured by Read, after fields 1 to 12.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fills a PassiveSkill field by field, following the same creation, merge and extension-data
    /// rules as the OfferWall Read.
    /// </summary>
    private static global::Quanonia.PassiveSkill Read(global::Quanonia.PassiveSkill obj, global::ProtoBuf.ProtoReader reader)
    { int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            
            case 1 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.id = reader.ReadInt64();break;
            case 2 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.level = reader.ReadInt64();break;
            // The string cases 3, 4 and 6 use locals named after their field number, which keeps
            // the names distinct inside the shared switch scope.
            case 3 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp3 = reader.ReadString();if(tmp3 != null) obj.name = tmp3;break;
            case 4 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp4 = reader.ReadString();if(tmp4 != null) obj.description = tmp4;break;
            case 5 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.type = reader.ReadInt64();break;
            case 6 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }var tmp6 = reader.ReadString();if(tmp6 != null) obj.value = tmp6;break;
            case 7 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.invoke_type = reader.ReadInt64();break;
            case 8 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.invoke_value1 = reader.ReadInt64();break;
            case 9 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.invoke_value2 = reader.ReadInt64();break;
            case 10 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.stage_type = reader.ReadInt64();break;
            case 11 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.target_stage = reader.ReadInt64();break;
            // Field 12 is the last known number. Anything higher, or any gap in the numbering,
            // falls through to default.
            case 12 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.invoke_rate = reader.ReadInt64();break;

            // Unknown PassiveSkill fields are stored on obj for Write to emit again.
            default: if (obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }reader.AppendExtensionData(obj);break;
        }
        if (obj == null) { var tmp = new global::Quanonia.PassiveSkill(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
    /// <summary>
    /// Writes a PassiveSkillList in the same layout as OfferWallList: repeated field 1, one
    /// sub-message per skill.
    /// </summary>
    private static void Write(global::Quanonia.PassiveSkillList obj, global::ProtoBuf.ProtoWriter writer)
    { if(((object)obj).GetType() != typeof(global::Quanonia.PassiveSkillList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.PassiveSkillList), ((object)obj).GetType());
        {
            List<global::Quanonia.PassiveSkill> got = ((global::Quanonia.PassiveSkillList)obj).list;
            // The sub-item length is known only after Write(tmp) returns, which is why the item
            // Write sits between StartSubItem and EndSubItem and is not called before them.
            if (got != null) foreach (var tmp in got) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer); }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PassiveSkillList, creating the wrapper on demand as the other list Reads do.
    /// </summary>
    private static global::Quanonia.PassiveSkillList Read(global::Quanonia.PassiveSkillList obj, global::ProtoBuf.ProtoReader reader)
    { int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            
            // Reads each run of consecutive field-1 entries in the do/while. Each entry is read
            // into a new PassiveSkill through the null-obj Read and then added to got.
            case 1 : if(obj == null) { var tmp = new global::Quanonia.PassiveSkillList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }List<global::Quanonia.PassiveSkill> got = ((global::Quanonia.PassiveSkillList)obj).list; if(got == null) got = new List<global::Quanonia.PassiveSkill>(); int read = reader.FieldNumber; do { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(reader); var item = Read((global::Quanonia.PassiveSkill)null, reader); ProtoBuf.ProtoReader.EndSubItem(tok, reader); got.Add(item); } while (reader.TryReadFieldHeader(read));break;

            default: if (obj == null) { var tmp = new global::Quanonia.PassiveSkillList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }reader.AppendExtensionData(obj);break;
        }
        if (obj == null) { var tmp = new global::Quanonia.PassiveSkillList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
    /// <summary>
    /// Writes a Player using only fields 1 to 3, all longs. As elsewhere, zeros are left out, so a
    /// Player with level, exp and limit_follow all zero writes no bytes beyond its extension data.
    /// </summary>
    private static void Write(global::Quanonia.Player obj, global::ProtoBuf.ProtoWriter writer)
    { if(((object)obj).GetType() != typeof(global::Quanonia.Player)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Player), ((object)obj).GetType());
        {
            long val = obj.level;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            long val = obj.exp;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        {
            // limit_follow is field 3. Numbers from 4 up are not used by this type, and a reader
            // of this code keeps any such field as extension data.
            long val = obj.limit_follow;
            if (val != default(long)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, writer); }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a Player. Cases 1 to 3 must stay in step with the field numbers used by the Player
    /// Write.
    /// </summary>
    private static global::Quanonia.Player Read(global::Quanonia.Player obj, global::ProtoBuf.ProtoReader reader)
    { int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            
            case 1 : if(obj == null) { var tmp = new global::Quanonia.Player(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.level = reader.ReadInt64();break;
            case 2 : if(obj == null) { var tmp = new global::Quanonia.Player(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.exp = reader.ReadInt64();break;
            case 3 : if(obj == null) { var tmp = new global::Quanonia.Player(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }obj.limit_follow = reader.ReadInt64();break;

            default: if (obj == null) { var tmp = new global::Quanonia.Player(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }reader.AppendExtensionData(obj);break;
        }
        // An empty Player sub-item, which is what an all-zero Player writes, is read back as a new
        // Player with default members.
        if (obj == null) { var tmp = new global::Quanonia.Player(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        return obj;
    }
    /// <summary>
    /// Writes a PlayerList as repeated field 1, one length-prefixed Player per element, in list
    /// order.
    /// </summary>
    private static void Write(global::Quanonia.PlayerList obj, global::ProtoBuf.ProtoWriter writer)
    { if(((object)obj).GetType() != typeof(global::Quanonia.PlayerList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.PlayerList), ((object)obj).GetType());
        {
            List<global::Quanonia.Player> got = ((global::Quanonia.PlayerList)obj).list;
            // Because an all-zero Player writes an empty body, it still takes space on the wire as
            // a header and a zero length. Such an entry therefore still counts as an item when
            // read back.
            if (got != null) foreach (var tmp in got) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer); var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer); Write(tmp, writer); global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer); }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PlayerList using the same on-demand creation and extension-data handling as the
    /// other wrappers.
    /// </summary>
    private static global::Quanonia.PlayerList Read(global::Quanonia.PlayerList obj, global::ProtoBuf.ProtoReader reader)
    { int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            
            // The loop repeats while the next header is field 1 again. Each Player sub-item is
            // bracketed by StartSubItem and EndSubItem, so its Read stops at the end of that item
            // and does not run on into the next one.
            case 1 : if(obj == null) { var tmp = new global::Quanonia.PlayerList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }List<global::Quanonia.Player> got = ((global::Quanonia.PlayerList)obj).list; if(got == null) got = new List<global::Quanonia.Player>(); int read = reader.FieldNumber; do { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(reader); var item = Read((global::Quanonia.Player)null, reader); ProtoBuf.ProtoReader.EndSubItem(tok, reader); got.Add(item); } while (reader.TryReadFieldHeader(read));break;

            default: if (obj == null) { var tmp = new global::Quanonia.PlayerList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }reader.AppendExtensionData(obj);break;
        }
        if (obj == null) { var tmp = new global::Quanonia.PlayerList(); ProtoBuf.ProtoReader.NoteObject(tmp, reader); obj = tmp; }
        // The returned object is either the caller's obj, with fields from the stream applied on
        // top, or a new PlayerList. It is never null.
        return obj;
    }
}
