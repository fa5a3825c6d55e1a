/*
 * Reads and writes several Quanonia message types in protobuf wire format as part of a partial
 * TypeModel subclass. Each type has a Write overload and a Read overload. Write emits only
 * non-default fields in ascending field-number order, then appends any preserved unknown fields.
 * Read loops over field headers, branches on the field number, and creates its target object only
 * when it is first needed. Container types pass each element to the element type's own overload
 * inside a length-delimited sub-item, so PuzzleList drives Puzzle, and Puzzle in turn drives
 * CellInfo, Mission and StageEvent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes a PromotionList from the current message or sub-item. The obj argument may be null,
    /// in which case an instance is created on the first field or at the end. It may also be an
    /// existing instance, which the decoded fields then update instead of replacing.
    /// </summary>
    private static Quanonia.PromotionList Read(Quanonia.PromotionList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 once the bytes of the current message or sub-item run out, and
        // that ends the loop. Every positive value is the number of the next field, so the loop
        // runs once per top-level field record and not once per element.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            // Field 1 is the only field modeled here. Any other number, such as a field 2 record,
            // is kept as extension data rather than skipped or rejected.
            if (num != 1)
            {
                if (obj == null)
                {
                    // The instance is created lazily and registered with the reader through
                    // NoteObject before any of its fields are filled in. The same create-and-note
                    // step appears in every branch, because any branch can be the first one
                    // reached.
                    var __typeQuanonia_PromotionList = new Quanonia.PromotionList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_PromotionList, reader);
                    obj = __typeQuanonia_PromotionList;
                }
                // Copies the raw bytes of the unrecognised field into obj's extension storage. The
                // matching Write overload re-emits them through AppendExtensionData, so unknown
                // fields survive a read-write round trip.
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_PromotionList = new Quanonia.PromotionList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_PromotionList, reader);
                    obj = __typeQuanonia_PromotionList;
                }
                // Field 1 is a repeated nested Promotion. Each occurrence on the wire holds
                // exactly one element in its own length-delimited record.
                List<Quanonia.Promotion> __fieldValueallowNull = obj.list;
                __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.Promotion>();
                // The current field number is saved so the do/while below can keep consuming
                // records with this same number for as long as they follow each other directly.
                int __fieldNumber = reader.FieldNumber;
                do
                {
                    // StartSubItem limits the reader to the bytes of one element's length prefix,
                    // and EndSubItem checks that the element was fully consumed and restores the
                    // outer limit. The two calls must stay paired around the nested Read.
                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes the Promotion overload build a new instance for every
                    // element, so elements never merge into each other.
                    Quanonia.Promotion __item = Read((Quanonia.Promotion)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                    __fieldValueallowNull.Add(__item);
                }
                while (reader.TryReadFieldHeader(__fieldNumber));
            }
        }
        // A message with no fields, such as a zero-length sub-item, still produces a fresh
        // instance, so this method never returns null.
        if (obj == null)
        {
            var __typeQuanonia_PromotionList = new Quanonia.PromotionList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_PromotionList, reader);
            obj = __typeQuanonia_PromotionList;
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes a Puzzle as fields 1 to 8 in ascending order: three repeated nested lists, one
    /// nested Mission and four Int64 values. Unknown fields captured on read are emitted last.
    /// </summary>
    private static void Write(Quanonia.Puzzle obj, ProtoBuf.ProtoWriter writer)
    {
        // Only exact Puzzle instances are accepted. A subclass throws here, because only Puzzle's
        // own fields would be written and any extra state would be lost silently.
        if (obj.GetType() != typeof(Quanonia.Puzzle)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Puzzle), obj.GetType());
        List<Quanonia.CellInfo> __fieldValue = obj.cell_list;
        // A null cell_list writes nothing, and so does an empty one, because the loop body never
        // runs. Either way a reader sees no field 1 and leaves its cell_list as it was.
        if (__fieldValue != null)
        {
            List<Quanonia.CellInfo> __value = __fieldValue;
            foreach (var __item in __value)
            {
                // Each element gets its own header with wire type String, meaning
                // length-delimited. For field 1 that header is the single byte (1 << 3) | 2 = 10.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                
                // StartSubItem and EndSubItem bracket the nested Write so that the element's
                // encoded length is emitted as its prefix. A missing EndSubItem would leave the
                // length unresolved.
                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__item, writer);
                Write(__item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // Field 2 is a single nested Mission and is omitted entirely when null. Read then keeps
        // whatever mission the target already had.
        Quanonia.Mission __fieldValue2 = obj.mission;
        if (__fieldValue2 != null)
        {
            Quanonia.Mission __value = __fieldValue2;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            
            ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__value, writer);
            Write(__value, writer);
            ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
        }
        long __fieldValue3 = obj.id;
        // A zero id is treated as the default and not written, so a decoded Puzzle with no field 3
        // keeps its id at 0.
        if (__fieldValue3 != 0L)
        {
            long __value = __fieldValue3;
            // The Variant header for field 3 is the byte (3 << 3) | 0 = 24, followed by the value
            // as a varint.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        // Field 4 repeats the per-element pattern of field 1, with one length-delimited record for
        // each Mission in mission_list.
        List<Quanonia.Mission> __fieldValue4 = obj.mission_list;
        if (__fieldValue4 != null)
        {
            List<Quanonia.Mission> __value = __fieldValue4;
            foreach (var __item in __value)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                
                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__item, writer);
                Write(__item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // Field 5 does the same for each StageEvent in event_list.
        List<Quanonia.StageEvent> __fieldValue5 = obj.event_list;
        if (__fieldValue5 != null)
        {
            List<Quanonia.StageEvent> __value = __fieldValue5;
            foreach (var __item in __value)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                
                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__item, writer);
                Write(__item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // Fields 6, 7 and 8 are plain Int64 varints. Each is skipped when it equals 0, just like
        // id.
        long __fieldValue6 = obj.limit_type;
        if (__fieldValue6 != 0L)
        {
            long __value = __fieldValue6;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        long __fieldValue7 = obj.limit_count;
        if (__fieldValue7 != 0L)
        {
            long __value = __fieldValue7;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        long __fieldValue8 = obj.use_fullcount;
        if (__fieldValue8 != 0L)
        {
            long __value = __fieldValue8;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        // Extension data is appended after all known fields, so unknown fields always appear at
        // the end of the encoded Puzzle, whatever their numbers.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a Puzzle. The nested if chain checks the field number against 1 to 8 in turn, and
    /// the innermost else stores any other number as extension data. Field records may arrive in
    /// any order, and a scalar field that appears twice keeps the last value read.
    /// </summary>
    private static Quanonia.Puzzle Read(Quanonia.Puzzle obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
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
                                            // This branch is reached only for field numbers
                                            // outside 1 to 8.
                                            if (obj == null)
                                            {
                                                var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                                                obj = __typeQuanonia_Puzzle;
                                            }
                                            reader.AppendExtensionData(obj);
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                                                obj = __typeQuanonia_Puzzle;
                                            }
                                            // Field 8 is read as a varint Int64 and assigned
                                            // directly, overwriting any earlier value.
                                            long val = reader.ReadInt64();
                                            obj.use_fullcount = val;
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                                            obj = __typeQuanonia_Puzzle;
                                        }
                                        // Field 7 follows the same overwrite rule as field 8.
                                        long val = reader.ReadInt64();
                                        obj.limit_count = val;
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                                        obj = __typeQuanonia_Puzzle;
                                    }
                                    // Field 6 follows the same overwrite rule as field 8.
                                    long val = reader.ReadInt64();
                                    obj.limit_type = val;
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                                    obj = __typeQuanonia_Puzzle;
                                }
                                // Field 5 holds repeated StageEvent elements. Records of this
                                // number that follow each other directly are read in one pass of
                                // the do/while.
                                List<Quanonia.StageEvent> __fieldValueallowNull = obj.event_list;
                                __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.StageEvent>();
                                // When field 5 records are split up by other fields, this branch
                                // is entered again for each run. Each run adds its elements to
                                // __fieldValueallowNull.
                                int __fieldNumber = reader.FieldNumber;
                                do
                                {
                                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // Each StageEvent is decoded from null, so every element is a
                                    // new object.
                                    Quanonia.StageEvent __item = Read((Quanonia.StageEvent)null, reader);
                                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                                    __fieldValueallowNull.Add(__item);
                                }
                                while (reader.TryReadFieldHeader(__fieldNumber));
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                                obj = __typeQuanonia_Puzzle;
                            }
                            // Field 4 holds repeated Mission elements and is handled exactly like
                            // field 5, with one sub-item per element.
                            List<Quanonia.Mission> __fieldValueallowNull = obj.mission_list;
                            __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.Mission>();
                            int __fieldNumber = reader.FieldNumber;
                            do
                            {
                                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                // This is the same Mission overload used for field 2, but called
                                // with null so each list element is independent.
                                Quanonia.Mission __item = Read((Quanonia.Mission)null, reader);
                                ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                                __fieldValueallowNull.Add(__item);
                            }
                            while (reader.TryReadFieldHeader(__fieldNumber));
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                            obj = __typeQuanonia_Puzzle;
                        }
                        // Field 3 is id, read as a varint Int64.
                        long val = reader.ReadInt64();
                        obj.id = val;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                        obj = __typeQuanonia_Puzzle;
                    }
                    // Field 2 is one length-delimited Mission, and the sub-item bounds keep the
                    // nested Read from consuming Puzzle's later fields.
                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current obj.mission is passed in, so a second field 2 record, or a
                    // Puzzle that already has a mission, goes to the Mission overload with that
                    // existing instance.
                    Quanonia.Mission newVal = Read(obj.mission, reader);
                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                    // The field is assigned only when the nested Read returns non-null, so an
                    // existing mission is never cleared by this step.
                    if (newVal != null) obj.mission = newVal;
                }
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
                    obj = __typeQuanonia_Puzzle;
                }
                // Field 1 holds repeated CellInfo elements, read with the same consecutive-run
                // loop used for fields 4 and 5.
                List<Quanonia.CellInfo> __fieldValueallowNull = obj.cell_list;
                __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.CellInfo>();
                int __fieldNumber = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // CellInfo elements are each decoded from null into new instances.
                    Quanonia.CellInfo __item = Read((Quanonia.CellInfo)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                    __fieldValueallowNull.Add(__item);
                }
                while (reader.TryReadFieldHeader(__fieldNumber));
            }
        }
        // With no fields at all, an empty Puzzle is still created and returned, so callers receive
        // an instance and not null.
        if (obj == null)
        {
            var __typeQuanonia_Puzzle = new Quanonia.Puzzle(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Puzzle, reader);
            obj = __typeQuanonia_Puzzle;
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes a PuzzleList as one length-delimited field 1 record per Puzzle, each produced by the
    /// Puzzle Write above.
    /// </summary>
    private static void Write(Quanonia.PuzzleList obj, ProtoBuf.ProtoWriter writer)
    {
        // Subtypes are rejected for the same reason as in the Puzzle writer: only this type's
        // fields would be encoded.
        if (obj.GetType() != typeof(Quanonia.PuzzleList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.PuzzleList), obj.GetType());
        List<Quanonia.Puzzle> __fieldValue = obj.list;
        // A null list writes no records, and the result then decodes as a PuzzleList with no field
        // 1.
        if (__fieldValue != null)
        {
            List<Quanonia.Puzzle> __value = __fieldValue;
            foreach (var __item in __value)
            {
                // Each Puzzle is a separate record, so a list of 3 puzzles produces three field 1
                // headers, each with its own length prefix.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                
                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__item, writer);
                Write(__item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // Unknown fields captured when this list was read are written after all the Puzzle
        // records.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a PuzzleList. Field 1 holds Puzzle elements and every other field number goes to
    /// extension data.
    /// </summary>
    private static Quanonia.PuzzleList Read(Quanonia.PuzzleList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    var __typeQuanonia_PuzzleList = new Quanonia.PuzzleList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_PuzzleList, reader);
                    obj = __typeQuanonia_PuzzleList;
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_PuzzleList = new Quanonia.PuzzleList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_PuzzleList, reader);
                    obj = __typeQuanonia_PuzzleList;
                }
                List<Quanonia.Puzzle> __fieldValueallowNull = obj.list;
                __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.Puzzle>();
                // The field number is kept so TryReadFieldHeader can match further field 1
                // headers. It consumes a header only when it matches, and otherwise leaves the
                // header for the outer loop.
                int __fieldNumber = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each element is decoded by the Puzzle Read above inside its own sub-item,
                    // starting from null.
                    Quanonia.Puzzle __item = Read((Quanonia.Puzzle)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                    __fieldValueallowNull.Add(__item);
                }
                while (reader.TryReadFieldHeader(__fieldNumber));
            }
        }
        // An empty input still yields a new PuzzleList instead of null.
        if (obj == null)
        {
            var __typeQuanonia_PuzzleList = new Quanonia.PuzzleList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_PuzzleList, reader);
            obj = __typeQuanonia_PuzzleList;
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes a Quest as up to eleven fields in ascending order. Int64 fields are skipped when 0
    /// and string fields when null or empty, so a Quest with every member at its default encodes to
    /// nothing but its extension data.
    /// </summary>
    private static void Write(Quanonia.Quest obj, ProtoBuf.ProtoWriter writer)
    {
        // Exact-type check, as in the other writers, so that no subtype's extra state is silently
        // dropped.
        if (obj.GetType() != typeof(Quanonia.Quest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Quest), obj.GetType());
        long __fieldValue = obj.id;
        if (__fieldValue != 0L)
        {
            long __value = __fieldValue;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        string __fieldValue2 = obj.name;
        // Null and "" are treated alike here, and neither is written. A decoded Quest therefore
        // cannot tell an empty name from a missing one.
        if (__fieldValue2 != null && __fieldValue2 != "")
        {
            string __value = __fieldValue2;
            // Strings use the length-delimited wire type. For field 2 the header byte is (2 << 3)
            // | 2 = 18, followed by the byte length and the encoded text.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        string __fieldValue3 = obj.description;
        if (__fieldValue3 != null && __fieldValue3 != "")
        {
            string __value = __fieldValue3;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        // Fields 4 to 7 are Int64 varints with the same skip-on-zero rule as id.
        long __fieldValue4 = obj.type;
        if (__fieldValue4 != 0L)
        {
            long __value = __fieldValue4;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        long __fieldValue5 = obj.list_type;
        if (__fieldValue5 != 0L)
        {
            long __value = __fieldValue5;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        long __fieldValue6 = obj.unlock_stage_id;
        if (__fieldValue6 != 0L)
        {
            long __value = __fieldValue6;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        long __fieldValue7 = obj.feature_id;
        if (__fieldValue7 != 0L)
        {
            long __value = __fieldValue7;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);ProtoBuf.ProtoWriter.WriteInt64(__value, writer);
        }
        // Fields 8 to 11 hold open_date, close_date, open_time and close_time. They are written
        // verbatim as strings, with no parsing or checks, and only when non-empty.
        string __fieldValue8 = obj.open_date;
        if (__fieldValue8 != null && __fieldValue8 != "")
        {
            string __value = __fieldValue8;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        string __fieldValue9 = obj.close_date;
        if (__fieldValue9 != null && __fieldValue9 != "")
        {
            string __value = __fieldValue9;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        string __fieldValue10 = obj.open_time;
        if (__fieldValue10 != null && __fieldValue10 != "")
        {
            string __value = __fieldValue10;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        string __fieldValue11 = obj.close_time;
        if (__fieldValue11 != null && __fieldValue11 != "")
        {
            string __value = __fieldValue11;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        // Extension data comes after field 11.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a Quest. The chain of if checks tests field numbers 1 to 11 in turn, and the final
    /// else stores any other number as extension data. Scalars and strings that appear more than
    /// once keep the last value read.
    /// </summary>
    private static Quanonia.Quest Read(Quanonia.Quest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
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
                                                        // This branch is reached only for field numbers
                                                        // outside 1 to 11.
                                                        if (obj == null)
                                                        {
                                                            var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                                            obj = __typeQuanonia_Quest;
                                                        }
                                                        reader.AppendExtensionData(obj);
                                                    }
                                                    else
                                                    {
                                                        if (obj == null)
                                                        {
                                                            var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                                            obj = __typeQuanonia_Quest;
                                                        }
                                                        // Field 11 is read as a string. The null check means
                                                        // a null result leaves close_time untouched instead
                                                        // of clearing it.
                                                        string val = reader.ReadString();
                                                        if (val != null) obj.close_time = val;
                                                    }
                                                }
                                                else
                                                {
                                                    if (obj == null)
                                                    {
                                                        var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                                        obj = __typeQuanonia_Quest;
                                                    }
                                                    // Field 10 follows the same rule and is assigned
                                                    // only when the read value is non-null.
                                                    string val = reader.ReadString();
                                                    if (val != null) obj.open_time = val;
                                                }
                                            }
                                            else
                                            {
                                                if (obj == null)
                                                {
                                                    var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                                    obj = __typeQuanonia_Quest;
                                                }
                                                // Field 9 follows the same null-guarded assignment.
                                                string val = reader.ReadString();
                                                if (val != null) obj.close_date = val;
                                            }
                                        }
                                        else
                                        {
                                            if (obj == null)
                                            {
                                                var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                                obj = __typeQuanonia_Quest;
                                            }
                                            // Field 8 follows the same null-guarded assignment.
                                            string val = reader.ReadString();
                                            if (val != null) obj.open_date = val;
                                        }
                                    }
                                    else
                                    {
                                        if (obj == null)
                                        {
                                            var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                            obj = __typeQuanonia_Quest;
                                        }
                                        // Field 7 is an Int64 varint that overwrites feature_id
                                        // each time it appears.
                                        long val = reader.ReadInt64();
                                        obj.feature_id = val;
                                    }
                                }
                                else
                                {
                                    if (obj == null)
                                    {
                                        var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                        obj = __typeQuanonia_Quest;
                                    }
                                    // Field 6 follows the same overwrite rule.
                                    long val = reader.ReadInt64();
                                    obj.unlock_stage_id = val;
                                }
                            }
                            else
                            {
                                if (obj == null)
                                {
                                    var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                    obj = __typeQuanonia_Quest;
                                }
                                // Field 5 follows the same overwrite rule.
                                long val = reader.ReadInt64();
                                obj.list_type = val;
                            }
                        }
                        else
                        {
                            if (obj == null)
                            {
                                var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                                obj = __typeQuanonia_Quest;
                            }
                            // Field 4 follows the same overwrite rule.
                            long val = reader.ReadInt64();
                            obj.type = val;
                        }
                    }
                    else
                    {
                        if (obj == null)
                        {
                            var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                            obj = __typeQuanonia_Quest;
                        }
                        // Field 3 is a null-guarded string read, like fields 8 to 11.
                        string val = reader.ReadString();
                        if (val != null) obj.description = val;
                    }
                }
                else
                {
                    if (obj == null)
                    {
                        var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                        obj = __typeQuanonia_Quest;
                    }
                    // Field 2 is a null-guarded string read.
                    string val = reader.ReadString();
                    if (val != null) obj.name = val;
                }
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
                    obj = __typeQuanonia_Quest;
                }
                // Field 1 is id, an Int64 varint.
                long val = reader.ReadInt64();
                obj.id = val;
            }
        }
        // A zero-length Quest still comes back as a new instance.
        if (obj == null)
        {
            var __typeQuanonia_Quest = new Quanonia.Quest(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_Quest, reader);
            obj = __typeQuanonia_Quest;
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes a QuestList as one length-delimited field 1 record per Quest, using the Quest writer
    /// above for each body.
    /// </summary>
    private static void Write(Quanonia.QuestList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.QuestList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.QuestList), obj.GetType());
        List<Quanonia.Quest> __fieldValue = obj.list;
        // A null list produces no records, only any extension data.
        if (__fieldValue != null)
        {
            List<Quanonia.Quest> __value = __fieldValue;
            foreach (var __item in __value)
            {
                // The header byte for each element is 10, as for every field 1 list in this class.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                
                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__item, writer);
                Write(__item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // Unknown fields from an earlier read are re-emitted after the Quest records.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a QuestList with the same structure as the other list readers: field 1 is repeated
    /// Quest and everything else is extension data.
    /// </summary>
    private static Quanonia.QuestList Read(Quanonia.QuestList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    var __typeQuanonia_QuestList = new Quanonia.QuestList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_QuestList, reader);
                    obj = __typeQuanonia_QuestList;
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_QuestList = new Quanonia.QuestList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_QuestList, reader);
                    obj = __typeQuanonia_QuestList;
                }
                List<Quanonia.Quest> __fieldValueallowNull = obj.list;
                __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.Quest>();
                // The saved number lets the do/while pull in each directly following field 1
                // record without going back to the outer loop.
                int __fieldNumber = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each Quest is decoded from null inside its own sub-item by the Quest Read
                    // above.
                    Quanonia.Quest __item = Read((Quanonia.Quest)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                    __fieldValueallowNull.Add(__item);
                }
                while (reader.TryReadFieldHeader(__fieldNumber));
            }
        }
        // Returns a new QuestList when the input had no fields.
        if (obj == null)
        {
            var __typeQuanonia_QuestList = new Quanonia.QuestList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_QuestList, reader);
            obj = __typeQuanonia_QuestList;
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes a ResourceInitial, which has a single string field, name, as field 1. An instance
    /// whose name is null or empty encodes to nothing except extension data.
    /// </summary>
    private static void Write(Quanonia.ResourceInitial obj, ProtoBuf.ProtoWriter writer)
    {
        // The exact-type check matches the other writers.
        if (obj.GetType() != typeof(Quanonia.ResourceInitial)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ResourceInitial), obj.GetType());
        string __fieldValue = obj.name;
        // Null and empty names are both omitted, so they decode the same way.
        if (__fieldValue != null && __fieldValue != "")
        {
            string __value = __fieldValue;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);ProtoBuf.ProtoWriter.WriteString(__value, writer);
        }
        // Any unknown fields kept from reading are written after name.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a ResourceInitial. Field 1 is name and every other field number is stored as
    /// extension data.
    /// </summary>
    private static Quanonia.ResourceInitial Read(Quanonia.ResourceInitial obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    var __typeQuanonia_ResourceInitial = new Quanonia.ResourceInitial(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_ResourceInitial, reader);
                    obj = __typeQuanonia_ResourceInitial;
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_ResourceInitial = new Quanonia.ResourceInitial(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_ResourceInitial, reader);
                    obj = __typeQuanonia_ResourceInitial;
                }
                // A null string result leaves the current name unchanged, and a repeated field 1
                // keeps the last non-null value.
                string val = reader.ReadString();
                if (val != null) obj.name = val;
            }
        }
        // Input with no fields still yields a new ResourceInitial.
        if (obj == null)
        {
            var __typeQuanonia_ResourceInitial = new Quanonia.ResourceInitial(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_ResourceInitial, reader);
            obj = __typeQuanonia_ResourceInitial;
        }
        return obj;
    }
    
    /// <summary>
    /// Encodes a ResourceInitialList as one length-delimited field 1 record per element, each
    /// written by the ResourceInitial writer above.
    /// </summary>
    private static void Write(Quanonia.ResourceInitialList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.ResourceInitialList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ResourceInitialList), obj.GetType());
        List<Quanonia.ResourceInitial> __fieldValue = obj.list;
        // A null list writes nothing, so the decoded list gets no field 1 records.
        if (__fieldValue != null)
        {
            List<Quanonia.ResourceInitial> __value = __fieldValue;
            foreach (var __item in __value)
            {
                // Each element record uses header byte 10, followed by the element's
                // length-prefixed body.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                
                ProtoBuf.SubItemToken __token = ProtoBuf.ProtoWriter.StartSubItem(__item, writer);
                Write(__item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(__token, writer);
            }
        }
        // Extension data is written after the element records.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a ResourceInitialList. Field 1 elements are read in consecutive runs and any other
    /// field becomes extension data.
    /// </summary>
    private static Quanonia.ResourceInitialList Read(Quanonia.ResourceInitialList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (obj == null)
                {
                    var __typeQuanonia_ResourceInitialList = new Quanonia.ResourceInitialList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_ResourceInitialList, reader);
                    obj = __typeQuanonia_ResourceInitialList;
                }
                reader.AppendExtensionData(obj);
            }
            else
            {
                if (obj == null)
                {
                    var __typeQuanonia_ResourceInitialList = new Quanonia.ResourceInitialList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_ResourceInitialList, reader);
                    obj = __typeQuanonia_ResourceInitialList;
                }
                List<Quanonia.ResourceInitial> __fieldValueallowNull = obj.list;
                __fieldValueallowNull = __fieldValueallowNull ?? new List<Quanonia.ResourceInitial>();
                // Field 1 is remembered so consecutive element records are consumed inside the
                // do/while.
                int __fieldNumber = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken __token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each element is a new ResourceInitial decoded from null within its own
                    // sub-item bounds.
                    Quanonia.ResourceInitial __item = Read((Quanonia.ResourceInitial)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(__token, reader);
                    __fieldValueallowNull.Add(__item);
                }
                while (reader.TryReadFieldHeader(__fieldNumber));
            }
        }
        // An empty message still produces a new ResourceInitialList, keeping the never-null return
        // shared by every Read overload here.
        if (obj == null)
        {
            var __typeQuanonia_ResourceInitialList = new Quanonia.ResourceInitialList(); ProtoBuf.ProtoReader.NoteObject(__typeQuanonia_ResourceInitialList, reader);
            obj = __typeQuanonia_ResourceInitialList;
        }
        return obj;
    }
}
