/*
 * Converts three message types (Stage, StageEvent and StageList) to and from the protobuf wire
 * format, with explicit code for every field, inside a TypeModel subclass. Each Write emits its
 * fields in ascending field-number order and skips any that hold their type's default value. It
 * then re-emits unknown fields that an earlier Read kept as extension data. Each Read loops over
 * field headers until the current message ends, creates the target object on the first field when
 * none is passed in, and keeps unrecognized fields as extension data so they survive a round trip.
 * StageList nests each Stage as a length-prefixed sub-message under field 1, so its Write and Read
 * call the Stage overloads between StartSubItem and EndSubItem; nothing in this file calls the
 * StageEvent methods.
 */
using Quanonia;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the body of one Stage as protobuf fields 1 through 37, followed by any extension
    /// data. When a Stage is nested, the enclosing Write (StageList's here) writes the field header
    /// and opens the length-delimited sub-item before calling, and closes it afterwards. This
    /// method therefore writes only the inner fields, never a length prefix of its own.
    /// </summary>
    private static void Write(Quanonia.Stage instance, global::ProtoBuf.ProtoWriter writer)
    {
        // The runtime type must match exactly, so an instance of a class derived from Stage goes
        // to ThrowUnexpectedSubtype instead of being written with only Stage's fields.
        if (instance.GetType() != typeof(Quanonia.Stage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Stage), instance.GetType());
        // Each member is read into a local once and written only when it differs from the default.
        // For example, id 0 produces no bytes at all, while id 5 produces the tag byte 8 ((1 << 3)
        // | 0 for varint) followed by the byte 5.
        long __id = instance.id;
        if(__id != default(long)) {
                // Variant is the varint wire type. WriteInt64 encodes the value as a 64-bit
                // varint, so small positive numbers take one byte, but a negative value such as -1
                // is sign-extended and always takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__id, writer);
        }
        string __name = instance.name;
        // A null name and an empty name are both skipped, so they produce identical bytes. After a
        // round trip the two cases cannot be told apart: name keeps whatever value a new Stage
        // starts with.
        if (__name != null && __name != "") {
                // The String wire type is length-delimited. For field 2 the tag is (2 << 3) | 2 =
                // 18, followed by the UTF-8 byte length and then the bytes, so "abc" is written as
                // 18, 3, 'a', 'b', 'c'.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__name, writer);
        }
        long __type = instance.type;
        if(__type != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__type, writer);
        }
        long __tutorial = instance.tutorial;
        if(__tutorial != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__tutorial, writer);
        }
        // Doubles are compared with 0.0. Negative zero compares equal to 0.0 and is skipped, so it
        // reads back as the Stage's starting value. NaN never equals anything, so it is always
        // written.
        double __x = instance.x;
        if(__x != default(double)) {
                // Fixed64 writes exactly eight bytes after the tag (5 << 3) | 1 = 41, regardless
                // of the value. The same framing applies to y at field 6.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed64, writer);
                global::ProtoBuf.ProtoWriter.WriteDouble(__x, writer);
        }
        double __y = instance.y;
        if(__y != default(double)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed64, writer);
                global::ProtoBuf.ProtoWriter.WriteDouble(__y, writer);
        }
        // information follows the same null-or-empty skip as name. Both go out as length-delimited
        // field 7.
        string __information = instance.information;
        if (__information != null && __information != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__information, writer);
        }
        // advantage1 through advantage5 occupy consecutive field numbers 8 through 12. Each block
        // stands alone, so a zero in one advantage does not shift the numbers of the others.
        long __advantage1 = instance.advantage1;
        if(__advantage1 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__advantage1, writer);
        }
        long __advantage2 = instance.advantage2;
        if(__advantage2 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__advantage2, writer);
        }
        long __advantage3 = instance.advantage3;
        if(__advantage3 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__advantage3, writer);
        }
        long __advantage4 = instance.advantage4;
        if(__advantage4 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__advantage4, writer);
        }
        long __advantage5 = instance.advantage5;
        if(__advantage5 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__advantage5, writer);
        }
        // These field numbers must stay in step with the case labels in the Stage Read below.
        // Changing only one side would send a value into a different member on decode, or into
        // extension data.
        long __chapter_id = instance.chapter_id;
        if(__chapter_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__chapter_id, writer);
        }
        long __unlock_stage_id = instance.unlock_stage_id;
        if(__unlock_stage_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__unlock_stage_id, writer);
        }
        long __secret_unlock_type = instance.secret_unlock_type;
        if(__secret_unlock_type != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__secret_unlock_type, writer);
        }
        long __secret_member_id = instance.secret_member_id;
        if(__secret_member_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__secret_member_id, writer);
        }
        long __secret_unlock_condition = instance.secret_unlock_condition;
        if(__secret_unlock_condition != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__secret_unlock_condition, writer);
        }
        // The four rank_score members plus rank_score_s map to fields 18 through 22 in s, a, b, c,
        // d order. Only non-zero scores appear in the output.
        long __rank_score_s = instance.rank_score_s;
        if(__rank_score_s != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__rank_score_s, writer);
        }
        long __rank_score_a = instance.rank_score_a;
        if(__rank_score_a != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__rank_score_a, writer);
        }
        long __rank_score_b = instance.rank_score_b;
        if(__rank_score_b != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__rank_score_b, writer);
        }
        long __rank_score_c = instance.rank_score_c;
        if(__rank_score_c != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__rank_score_c, writer);
        }
        long __rank_score_d = instance.rank_score_d;
        if(__rank_score_d != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__rank_score_d, writer);
        }
        // The six reward ids take fields 23 through 28. A reward id of 0 is indistinguishable from
        // an absent one once written.
        long __firstclear_reward_id = instance.firstclear_reward_id;
        if(__firstclear_reward_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__firstclear_reward_id, writer);
        }
        long __rank_s_reward_id = instance.rank_s_reward_id;
        if(__rank_s_reward_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__rank_s_reward_id, writer);
        }
        long __clear_reward_id = instance.clear_reward_id;
        if(__clear_reward_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__clear_reward_id, writer);
        }
        long __drop_reward1_id = instance.drop_reward1_id;
        if(__drop_reward1_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__drop_reward1_id, writer);
        }
        long __drop_reward2_id = instance.drop_reward2_id;
        if(__drop_reward2_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__drop_reward2_id, writer);
        }
        long __drop_reward3_id = instance.drop_reward3_id;
        if(__drop_reward3_id != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__drop_reward3_id, writer);
        }
        // From field 16 upward, the tag itself needs two varint bytes. For example, exp at field
        // 29 has tag (29 << 3) | 0 = 232, encoded as 0xE8 0x01.
        long __exp = instance.exp;
        if(__exp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__exp, writer);
        }
        long __card_exp = instance.card_exp;
        if(__card_exp != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__card_exp, writer);
        }
        // ep_coefficient is the only double outside x and y. Its Fixed64 tag (31 << 3) | 1 = 249
        // encodes as the two bytes 0xF9 0x01, followed by the eight value bytes.
        double __ep_coefficient = instance.ep_coefficient;
        if(__ep_coefficient != default(double)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.Fixed64, writer);
                global::ProtoBuf.ProtoWriter.WriteDouble(__ep_coefficient, writer);
        }
        // encore_stage_group_ids is written as one opaque string. Whatever separator or format it
        // holds is passed through untouched, with no splitting or checking here.
        string __encore_stage_group_ids = instance.encore_stage_group_ids;
        if (__encore_stage_group_ids != null && __encore_stage_group_ids != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__encore_stage_group_ids, writer);
        }
        // The date and time members (fields 33 through 37) are plain strings, written without
        // parsing or validation. Their format is whatever the caller stored.
        string __publish_date = instance.publish_date;
        if (__publish_date != null && __publish_date != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__publish_date, writer);
        }
        string __open_date = instance.open_date;
        if (__open_date != null && __open_date != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__open_date, writer);
        }
        string __close_date = instance.close_date;
        if (__close_date != null && __close_date != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__close_date, writer);
        }
        string __open_time = instance.open_time;
        if (__open_time != null && __open_time != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__open_time, writer);
        }
        string __close_time = instance.close_time;
        if (__close_time != null && __close_time != "") {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(__close_time, writer);
        }
        
        // This must come after the known fields. It writes back any unrecognized fields that Read
        // stored on this instance, so a Stage decoded from data carrying, say, field 40 emits that
        // field again after field 37.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);}
    /// <summary>
    /// Merges fields from reader into instance and returns it. When instance is null, a new Stage
    /// is created as soon as the first field arrives. Each field simply overwrites its member, so
    /// if the same number appears twice, the last value wins, and members absent from the data are
    /// left as they were.
    /// </summary>
    private static Quanonia.Stage Read(Quanonia.Stage instance, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
        // the loop. When called from StageList's Read, it stops at the end of one element rather
        // than the whole stream.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            case 1:
                // The same null check is repeated in every case so that whichever field arrives
                // first creates the object. NoteObject registers the new object with the reader
                // before any member is set on it.
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // The wire value is assigned without a range check. A repeated field 1 simply
                // replaces the earlier id.
                long __read_id = reader.ReadInt64();
                instance.id = __read_id;
                break;
            case 2:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                string __read_name = reader.ReadString();
                // The assignment is guarded, so a null result from ReadString leaves the existing
                // name untouched rather than clearing it.
                if(__read_name != null)
                instance.name = __read_name;
                break;
            case 3:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_type = reader.ReadInt64();
                instance.type = __read_type;
                break;
            case 4:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_tutorial = reader.ReadInt64();
                instance.tutorial = __read_tutorial;
                break;
            case 5:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // ReadDouble consumes the eight bytes written by WriteDouble for field 5. Any
                // double, including NaN, is stored as read.
                double __read_x = reader.ReadDouble();
                instance.x = __read_x;
                break;
            case 6:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                double __read_y = reader.ReadDouble();
                instance.y = __read_y;
                break;
            case 7:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // information follows the same null-guarded assignment as name.
                string __read_information = reader.ReadString();
                if(__read_information != null)
                instance.information = __read_information;
                break;
            case 8:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // Cases 8 through 12 mirror the advantage blocks in Write. The case number, not
                // the order in which fields arrive, decides which member receives the value.
                long __read_advantage1 = reader.ReadInt64();
                instance.advantage1 = __read_advantage1;
                break;
            case 9:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_advantage2 = reader.ReadInt64();
                instance.advantage2 = __read_advantage2;
                break;
            case 10:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_advantage3 = reader.ReadInt64();
                instance.advantage3 = __read_advantage3;
                break;
            case 11:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_advantage4 = reader.ReadInt64();
                instance.advantage4 = __read_advantage4;
                break;
            case 12:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_advantage5 = reader.ReadInt64();
                instance.advantage5 = __read_advantage5;
                break;
            case 13:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_chapter_id = reader.ReadInt64();
                instance.chapter_id = __read_chapter_id;
                break;
            case 14:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // unlock_stage_id is stored as a raw number; nothing here checks that it refers to
                // any existing Stage.
                long __read_unlock_stage_id = reader.ReadInt64();
                instance.unlock_stage_id = __read_unlock_stage_id;
                break;
            case 15:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_secret_unlock_type = reader.ReadInt64();
                instance.secret_unlock_type = __read_secret_unlock_type;
                break;
            case 16:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_secret_member_id = reader.ReadInt64();
                instance.secret_member_id = __read_secret_member_id;
                break;
            case 17:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_secret_unlock_condition = reader.ReadInt64();
                instance.secret_unlock_condition = __read_secret_unlock_condition;
                break;
            case 18:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // Fields 18 through 22 fill the rank scores in s, a, b, c, d order, matching
                // Write.
                long __read_rank_score_s = reader.ReadInt64();
                instance.rank_score_s = __read_rank_score_s;
                break;
            case 19:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_rank_score_a = reader.ReadInt64();
                instance.rank_score_a = __read_rank_score_a;
                break;
            case 20:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_rank_score_b = reader.ReadInt64();
                instance.rank_score_b = __read_rank_score_b;
                break;
            case 21:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_rank_score_c = reader.ReadInt64();
                instance.rank_score_c = __read_rank_score_c;
                break;
            case 22:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_rank_score_d = reader.ReadInt64();
                instance.rank_score_d = __read_rank_score_d;
                break;
            case 23:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // Fields 23 through 28 fill the reward ids, mirroring the reward blocks in Write.
                long __read_firstclear_reward_id = reader.ReadInt64();
                instance.firstclear_reward_id = __read_firstclear_reward_id;
                break;
            case 24:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_rank_s_reward_id = reader.ReadInt64();
                instance.rank_s_reward_id = __read_rank_s_reward_id;
                break;
            case 25:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_clear_reward_id = reader.ReadInt64();
                instance.clear_reward_id = __read_clear_reward_id;
                break;
            case 26:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_drop_reward1_id = reader.ReadInt64();
                instance.drop_reward1_id = __read_drop_reward1_id;
                break;
            case 27:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_drop_reward2_id = reader.ReadInt64();
                instance.drop_reward2_id = __read_drop_reward2_id;
                break;
            case 28:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_drop_reward3_id = reader.ReadInt64();
                instance.drop_reward3_id = __read_drop_reward3_id;
                break;
            case 29:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_exp = reader.ReadInt64();
                instance.exp = __read_exp;
                break;
            case 30:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_card_exp = reader.ReadInt64();
                instance.card_exp = __read_card_exp;
                break;
            case 31:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // Field 31 is the second Fixed64 double read in this method, after x and y.
                double __read_ep_coefficient = reader.ReadDouble();
                instance.ep_coefficient = __read_ep_coefficient;
                break;
            case 32:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // The group id string is stored exactly as received, with no splitting, and only
                // when the result is non-null.
                string __read_encore_stage_group_ids = reader.ReadString();
                if(__read_encore_stage_group_ids != null)
                instance.encore_stage_group_ids = __read_encore_stage_group_ids;
                break;
            case 33:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // Fields 33 through 37 are stored as raw strings. An empty string on the wire does
                // assign "", whereas an absent field leaves the member as it was.
                string __read_publish_date = reader.ReadString();
                if(__read_publish_date != null)
                instance.publish_date = __read_publish_date;
                break;
            case 34:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                string __read_open_date = reader.ReadString();
                if(__read_open_date != null)
                instance.open_date = __read_open_date;
                break;
            case 35:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                string __read_close_date = reader.ReadString();
                if(__read_close_date != null)
                instance.close_date = __read_close_date;
                break;
            case 36:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                string __read_open_time = reader.ReadString();
                if(__read_open_time != null)
                instance.open_time = __read_open_time;
                break;
            case 37:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                string __read_close_time = reader.ReadString();
                if(__read_close_time != null)
                instance.close_time = __read_close_time;
                break;
            // Field numbers with no case here, for example 38 written by a schema with more
            // members, are not discarded. The object is still created so the data has somewhere to
            // be kept.
            default:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.Stage();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                
                // AppendExtensionData consumes this field's value and keeps it on the instance for
                // Write to re-emit. Because the value is consumed, the next ReadFieldHeader starts
                // at the following field.
                reader.AppendExtensionData(instance);
                break;
        }
        // An empty message or empty sub-item never enters the loop. Creating the object here means
        // Read never returns null, so StageList always adds a real Stage with default members even
        // for an element with no fields.
        if (instance == null)
        {
            var __typed_instance = new Quanonia.Stage();
            global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
            instance = __typed_instance;
        }
        return instance;
    }
    /// <summary>
    /// Writes a StageEvent as ten int64 fields numbered 1 through 10, skipping zeros, then appends
    /// extension data. It follows the same pattern as the Stage Write.
    /// </summary>
    private static void Write(Quanonia.StageEvent instance, global::ProtoBuf.ProtoWriter writer)
    {
        // The exact type check rejects subclasses through ThrowUnexpectedSubtype, as for Stage.
        if (instance.GetType() != typeof(Quanonia.StageEvent)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.StageEvent), instance.GetType());
        // A term of 0 writes nothing. A term of 3 writes the tag 8 followed by the byte 3.
        long __term = instance.term;
        if(__term != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term, writer);
        }
        // time is an int64 varint like the others. Any unit or epoch it represents is decided by
        // the caller, not here.
        long __time = instance.time;
        if(__time != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__time, writer);
        }
        long __type = instance.type;
        if(__type != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__type, writer);
        }
        // term_param1 through term_param7 map to fields 4 through 10. The last tag is (10 << 3) |
        // 0 = 80, which still fits in one byte.
        long __term_param1 = instance.term_param1;
        if(__term_param1 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param1, writer);
        }
        long __term_param2 = instance.term_param2;
        if(__term_param2 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param2, writer);
        }
        long __term_param3 = instance.term_param3;
        if(__term_param3 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param3, writer);
        }
        long __term_param4 = instance.term_param4;
        if(__term_param4 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param4, writer);
        }
        long __term_param5 = instance.term_param5;
        if(__term_param5 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param5, writer);
        }
        long __term_param6 = instance.term_param6;
        if(__term_param6 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param6, writer);
        }
        long __term_param7 = instance.term_param7;
        if(__term_param7 != default(long)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(__term_param7, writer);
        }
        
        // Re-emits fields this schema does not know, kept by the StageEvent Read, after field 10.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);}
    /// <summary>
    /// Merges fields into a StageEvent, creating one on the first field when instance is null. Each
    /// case overwrites one member, so the last occurrence of a number wins.
    /// </summary>
    private static Quanonia.StageEvent Read(Quanonia.StageEvent instance, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // The loop ends when ReadFieldHeader returns 0 at the end of the message or sub-item.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            // The same lazy creation and NoteObject registration is repeated in every case,
            // because any field may be the first to arrive.
            case 1:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term = reader.ReadInt64();
                instance.term = __read_term;
                break;
            case 2:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_time = reader.ReadInt64();
                instance.time = __read_time;
                break;
            case 3:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_type = reader.ReadInt64();
                instance.type = __read_type;
                break;
            case 4:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // Cases 4 through 10 fill term_param1 through term_param7 in the same order Write
                // uses.
                long __read_term_param1 = reader.ReadInt64();
                instance.term_param1 = __read_term_param1;
                break;
            case 5:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term_param2 = reader.ReadInt64();
                instance.term_param2 = __read_term_param2;
                break;
            case 6:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term_param3 = reader.ReadInt64();
                instance.term_param3 = __read_term_param3;
                break;
            case 7:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term_param4 = reader.ReadInt64();
                instance.term_param4 = __read_term_param4;
                break;
            case 8:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term_param5 = reader.ReadInt64();
                instance.term_param5 = __read_term_param5;
                break;
            case 9:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term_param6 = reader.ReadInt64();
                instance.term_param6 = __read_term_param6;
                break;
            case 10:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                long __read_term_param7 = reader.ReadInt64();
                instance.term_param7 = __read_term_param7;
                break;
            // Unknown numbers go to extension data, so they can be written back by the StageEvent
            // Write.
            default:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageEvent();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                
                reader.AppendExtensionData(instance);
                break;
        }
        // This guarantees a non-null result even when the data held no fields.
        if (instance == null)
        {
            var __typed_instance = new Quanonia.StageEvent();
            global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
            instance = __typed_instance;
        }
        return instance;
    }
    /// <summary>
    /// Writes a StageList as an unpacked repeated field 1. Each Stage becomes its own
    /// length-delimited entry, in list order.
    /// </summary>
    private static void Write(Quanonia.StageList instance, global::ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(Quanonia.StageList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.StageList), instance.GetType());
        List<Quanonia.Stage> __list = instance.list;
        // A null list writes no field 1 entries, and neither does an empty list, because the loop
        // body never runs.
        if (__list != null) {
            List<Quanonia.Stage> __item = __list;
            foreach (Quanonia.Stage val in __item) {
                // Every element gets its own tag (1 << 3) | 2 = 10, so a list of three Stages
                // produces three separate field-1 entries.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // StartSubItem begins a length-delimited body, and the token returned here
                    // must be handed to the matching EndSubItem, which completes the length prefix
                    // for the bytes written in between.
                    SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                        // Overload resolution on the static type Stage selects the Stage Write,
                        // which writes only the inner fields, each inside this element's sub-item.
                        Write(val, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
            }
        }
        
        // Extension data for the list itself is written after all elements.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);}
    /// <summary>
    /// Reads StageList fields, creating the list object on the first field when instance is null.
    /// Each field-1 entry is decoded as one Stage.
    /// </summary>
    private static Quanonia.StageList Read(Quanonia.StageList instance, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            case 1:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageList();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                // When instance.list already holds a list, decoded Stages are appended after its
                // existing items rather than replacing them.
                List<Quanonia.Stage> __list = instance.list;
                if (__list == null) __list = new List<Quanonia.Stage>();
                
                // The current field number (1 here) is saved so that TryReadFieldHeader can look
                // for further entries with the same number.
                int num = reader.FieldNumber;
                // The first pass uses the header the outer ReadFieldHeader already consumed.
                // TryReadFieldHeader advances only when the next header is also field 1, so
                // consecutive elements are read in this inner loop. A different field ends the
                // loop and goes back to the switch, and any later field 1 enters this case again.
                do {
                    List<Quanonia.Stage> val = __list;
                    // StartSubItem reads the element's length prefix and limits the reader to that
                    // many bytes. This is what makes the inner Read's ReadFieldHeader return 0 at
                    // the end of the element.
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes the Stage Read create a fresh Stage for each element,
                        // so no two entries share an object.
                        Quanonia.Stage val_typed = Read((Quanonia.Stage)null, reader);
                    // EndSubItem must pair with the token from StartSubItem. It restores the outer
                    // limit so reading continues after this element.
                    global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                    // Elements are appended in wire order. Because the Stage Read never returns
                    // null, even an element with no fields adds a default Stage.
                    val.Add(val_typed);
                } while (reader.TryReadFieldHeader(num));
                
                break;
            // Any number other than 1 is kept as extension data on the StageList, after the object
            // is created if needed.
            default:
                if (instance == null)
                {
                    var __typed_instance = new Quanonia.StageList();
                    global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
                    instance = __typed_instance;
                }
                
                reader.AppendExtensionData(instance);
                break;
        }
        // An empty StageList message still yields a new, non-null StageList.
        if (instance == null)
        {
            var __typed_instance = new Quanonia.StageList();
            global::ProtoBuf.ProtoReader.NoteObject(__typed_instance, reader);
            instance = __typed_instance;
        }
        return instance;
    }
}
