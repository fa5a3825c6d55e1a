/*
 * Serializes and deserializes a group of Dorvatro message types in protobuf wire format, with one
 * static Write and one static Read overload per type inside the partial ProtoSerializer type
 * model. Each Write emits one object's fields in ascending field-number order, skipping zero
 * numbers, false flags and null references, then re-emits any unknown fields kept as extension
 * data. Nested messages and list elements are written as length-delimited sub-items by calling the
 * matching overload between StartSubItem and EndSubItem, so a Quest descends into Stage and a
 * SearchUser into OtherUser. Each Read loops over field headers, creates its target only when
 * needed, dispatches on the field number, and keeps unrecognised fields as extension data for a
 * later Write. The field numbers and wire types in each Write must stay in step with the cases in
 * the Read for the same type.
 */
using System.Collections.Generic;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a PuzzleList as a run of field-1 entries, one per element, each holding one Puzzle as
    /// a nested message; the caller has already opened whatever frame encloses this object.
    /// </summary>
    private static void Write(global::Dorvatro.PuzzleList obj, global::ProtoBuf.ProtoWriter writer)
    {
        // The match is on the exact runtime type, so a subclass of PuzzleList throws instead of
        // being written with only the base fields.
        if (obj.GetType() != typeof(global::Dorvatro.PuzzleList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.PuzzleList), obj.GetType());

        {
            List<global::Dorvatro.Puzzle> tmp = obj.list;
            // A null list writes nothing, and so does an empty one, so on the wire the two cannot
            // be told apart.
            if (tmp != null)
            {
                // The list's struct enumerator is used directly, so the list must not change while
                // it is written.
                List<global::Dorvatro.Puzzle>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.Puzzle elem = en.Current;

                    // Each element repeats the field-1 header with the length-delimited wire type;
                    // elements are not packed together, so three puzzles produce three separate
                    // field-1 entries.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem returns a token that EndSubItem must receive after the nested
                    // Write, which lets the writer fill in the sub-item's length; the two calls
                    // must stay paired around every nested write.
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    // Overload resolution on the static type Puzzle picks the Puzzle writer of
                    // this partial class.
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        // Unknown fields captured when this object was read are appended after the known ones, so
        // a read-then-write round trip keeps data this model does not recognise.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a PuzzleList from the current message or sub-item; obj may be an existing instance to
    /// merge into, or null to have one created. The result is never null: an input with no fields
    /// still yields a new, empty-looking PuzzleList.
    /// </summary>
    private static global::Dorvatro.PuzzleList Read(global::Dorvatro.PuzzleList obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends the
        // loop; each positive value is the field number just read.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The object is created on the first field rather than up front, and
                    // NoteObject registers it with the reader as the instance being built.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.PuzzleList(), reader);
                    {
                        // Elements are added to the existing list when obj already has one, so
                        // merging into a passed-in object keeps its earlier elements.
                        List<global::Dorvatro.Puzzle> tmp = obj.list ?? new List<global::Dorvatro.Puzzle>();
                        // The field number is saved so the do-while below keeps consuming elements
                        // only while the next header repeats that same number.
                        int field = reader.FieldNumber;
                        // Repeated entries are usually written back to back; TryReadFieldHeader
                        // reads the next header only if it matches field and otherwise leaves it
                        // for the outer loop, so a run of five field-1 entries is consumed in one
                        // pass through this case.
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read into a fresh Puzzle, since null is passed in,
                            // between StartSubItem and EndSubItem, which confine the nested Read
                            // to that element's length.
                            global::Dorvatro.Puzzle elem = Read((global::Dorvatro.Puzzle)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                // Any field number other than 1 is not dropped: its raw bytes are stored on obj as
                // extension data, which the Write above emits again.
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.PuzzleList(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Reached when the input held no fields at all, so callers always get an object back.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.PuzzleList(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a Quest as two repeated message fields: chapters under field 1, then stages under
    /// field 2, each element as its own length-delimited entry.
    /// </summary>
    private static void Write(global::Dorvatro.Quest obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.Quest)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Quest), obj.GetType());

        {
            // All chapters are written before any stage, so field order on the wire follows the
            // field numbers, not any interleaving the objects might have.
            List<global::Dorvatro.Chapter> tmp = obj.chapters;
            if (tmp != null)
            {
                List<global::Dorvatro.Chapter>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.Chapter elem = en.Current;

                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        {
            // A null or empty stages list writes no field-2 entries.
            List<global::Dorvatro.Stage> tmp = obj.stages;
            if (tmp != null)
            {
                List<global::Dorvatro.Stage>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.Stage elem = en.Current;

                    // Stages inside a Quest use the same Stage writer as StageList, so a Stage
                    // entry has one layout wherever it appears.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        // Unknown fields from an earlier read come after both lists.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a Quest, merging into obj when given; field 1 feeds the chapter list and field 2 the
    /// stage list, in whatever order they arrive.
    /// </summary>
    private static global::Dorvatro.Quest Read(global::Dorvatro.Quest obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Quest(), reader);
                    {
                        // A later field-1 run after an intervening field 2 comes back here and
                        // adds to the same existing list when obj.chapters is set, because the
                        // outer loop can re-enter this case.
                        List<global::Dorvatro.Chapter> tmp = obj.chapters ?? new List<global::Dorvatro.Chapter>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Dorvatro.Chapter elem = Read((global::Dorvatro.Chapter)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                // Stage entries are read by the same pattern as chapters, with their own saved
                // field number for the run.
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Quest(), reader);
                    {
                        // As with chapters, elements go into the existing stages list when there
                        // is one.
                        List<global::Dorvatro.Stage> tmp = obj.stages ?? new List<global::Dorvatro.Stage>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Dorvatro.Stage elem = Read((global::Dorvatro.Stage)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Quest(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty input still produces a Quest, created here.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Quest(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a ResponseChallenge as up to three varint fields; a field whose value is 0 is left
    /// out entirely.
    /// </summary>
    private static void Write(global::Dorvatro.ResponseChallenge obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.ResponseChallenge)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.ResponseChallenge), obj.GetType());

        {
            long tmp = obj.id;
            // Omitting zero matches the reader's behaviour for an absent field, which leaves the
            // property at its default; for example id 0, value 7, status 0 writes only field 2.
            if (tmp != (long)0)
            {
                // WriteInt64 under a Variant header encodes the value as a plain varint, so a
                // negative long takes the full ten-byte form rather than a zigzag one.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.value;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.status;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        // Unknown fields go after the three known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a ResponseChallenge; a field that is missing keeps the value obj already had, which is
    /// 0 for a newly created object.
    /// </summary>
    private static global::Dorvatro.ResponseChallenge Read(global::Dorvatro.ResponseChallenge obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // One local is shared by the three long cases because each assigns it before use.
            long tmp;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallenge(), reader);
                    // If the same field number appears twice, each assignment overwrites the last,
                    // so the later value wins.
                    tmp = reader.ReadInt64();
                    obj.id = tmp;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallenge(), reader);
                    tmp = reader.ReadInt64();
                    obj.value = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallenge(), reader);
                    tmp = reader.ReadInt64();
                    obj.status = tmp;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallenge(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // With no fields in the input, the result is a new ResponseChallenge with all three values
        // at their defaults.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallenge(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a ResponseChallengeList as repeated field-1 entries, one nested ResponseChallenge per
    /// list element, in list order.
    /// </summary>
    private static void Write(global::Dorvatro.ResponseChallengeList obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.ResponseChallengeList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.ResponseChallengeList), obj.GetType());

        {
            List<global::Dorvatro.ResponseChallenge> tmp = obj.list;
            if (tmp != null)
            {
                List<global::Dorvatro.ResponseChallenge>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.ResponseChallenge elem = en.Current;

                    // A null element reaching StartSubItem is not checked here; it is left to the
                    // writer's handling.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a ResponseChallengeList, collecting consecutive field-1 entries as ResponseChallenge
    /// elements and keeping any other field as extension data.
    /// </summary>
    private static global::Dorvatro.ResponseChallengeList Read(global::Dorvatro.ResponseChallengeList obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallengeList(), reader);
                    {
                        // Merging into an existing obj adds to its current list instead of
                        // replacing it.
                        List<global::Dorvatro.ResponseChallenge> tmp = obj.list ?? new List<global::Dorvatro.ResponseChallenge>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Dorvatro.ResponseChallenge elem = Read((global::Dorvatro.ResponseChallenge)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallengeList(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseChallengeList(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a ResponseSpecialTryAppear: try_type as a varint under field 1 when non-zero, then
    /// each entry of item as a nested message under field 2.
    /// </summary>
    private static void Write(global::Dorvatro.ResponseSpecialTryAppear obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.ResponseSpecialTryAppear)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.ResponseSpecialTryAppear), obj.GetType());

        {
            // A try_type of 0 is omitted, so a reader sees the same value as if it had never been
            // set.
            long tmp = obj.try_type;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            // Each list element becomes its own field-2 entry written by the
            // SpecialTryProbabilityUp writer further down.
            List<global::Dorvatro.SpecialTryProbabilityUp> tmp = obj.item;
            if (tmp != null)
            {
                List<global::Dorvatro.SpecialTryProbabilityUp>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.SpecialTryProbabilityUp elem = en.Current;

                    // Length-delimited framing lets a reader skip a whole element without knowing
                    // its layout.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a ResponseSpecialTryAppear, taking try_type from field 1 and collecting item entries
    /// from runs of field 2.
    /// </summary>
    private static global::Dorvatro.ResponseSpecialTryAppear Read(global::Dorvatro.ResponseSpecialTryAppear obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTryAppear(), reader);
                    {
                        // A repeated field 1 overwrites try_type, so the last occurrence wins.
                        long tmp = reader.ReadInt64();
                        obj.try_type = tmp;
                        break;
                    }
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTryAppear(), reader);
                    {
                        // Entries are added to the existing item list when obj already has one.
                        List<global::Dorvatro.SpecialTryProbabilityUp> tmp = obj.item ?? new List<global::Dorvatro.SpecialTryProbabilityUp>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Dorvatro.SpecialTryProbabilityUp elem = Read((global::Dorvatro.SpecialTryProbabilityUp)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTryAppear(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTryAppear(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a ResponseSpecialTrySuccess: try_type under field 1 when non-zero and success under
    /// field 2 only when true.
    /// </summary>
    private static void Write(global::Dorvatro.ResponseSpecialTrySuccess obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.ResponseSpecialTrySuccess)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.ResponseSpecialTrySuccess), obj.GetType());

        {
            long tmp = obj.try_type;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            bool tmp = obj.success;
            // False is the default, so only a true flag is written; a reader then leaves success
            // false when field 2 is absent.
            if (tmp == true)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                // WriteBoolean under a Variant header writes the flag as a one-byte varint.
                global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a ResponseSpecialTrySuccess, assigning try_type from field 1 and success from field 2;
    /// fields that do not appear keep their existing values.
    /// </summary>
    private static global::Dorvatro.ResponseSpecialTrySuccess Read(global::Dorvatro.ResponseSpecialTrySuccess obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTrySuccess(), reader);
                    {
                        long tmp = reader.ReadInt64();
                        obj.try_type = tmp;
                        break;
                    }
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTrySuccess(), reader);
                    {
                        // ReadBoolean reads the varint as a flag, so anything the writer emitted
                        // here reads back as true.
                        bool tmp = reader.ReadBoolean();
                        obj.success = tmp;
                        break;
                    }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTrySuccess(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.ResponseSpecialTrySuccess(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a SearchUser: a single nested OtherUser under field 1 when search is set, then each
    /// recommend entry under field 2.
    /// </summary>
    private static void Write(global::Dorvatro.SearchUser obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.SearchUser)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.SearchUser), obj.GetType());

        {
            // A null search writes nothing for field 1, so the reader leaves its own search value
            // untouched.
            global::Dorvatro.OtherUser tmp = obj.search;
            if (tmp != null)
            {
                // The single message uses the same length-delimited framing as the list elements.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, writer);
                Write(tmp, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
            }
        }

        {
            // Recommended users are written after search, each as a separate field-2 entry.
            List<global::Dorvatro.OtherUser> tmp = obj.recommend;
            if (tmp != null)
            {
                List<global::Dorvatro.OtherUser>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.OtherUser elem = en.Current;

                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a SearchUser; field 1 merges into any existing search object, field 2 adds to the
    /// recommend list, other fields become extension data.
    /// </summary>
    private static global::Dorvatro.SearchUser Read(global::Dorvatro.SearchUser obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SearchUser(), reader);
                    {
                        // The current search value is passed to the nested Read so a second
                        // field-1 entry merges into the first instead of starting over.
                        global::Dorvatro.OtherUser val = obj.search;
                        global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The nested Read returns the object it filled, which is val itself when
                        // val was set or a new OtherUser when it was null.
                        global::Dorvatro.OtherUser val2 = Read(val, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                        global::Dorvatro.OtherUser tmp = val2;
                        // Assigned only when the nested Read returned an object, so an existing
                        // search is never replaced with null.
                        if (tmp != null) obj.search = tmp;
                        break;
                    }
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SearchUser(), reader);
                    {
                        // Recommend entries are added to the existing list when obj already has
                        // one.
                        List<global::Dorvatro.OtherUser> tmp = obj.recommend ?? new List<global::Dorvatro.OtherUser>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each recommended user is read into a fresh OtherUser, unlike search,
                            // which reuses the current value.
                            global::Dorvatro.OtherUser elem = Read((global::Dorvatro.OtherUser)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SearchUser(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SearchUser(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a SpecialTryProbabilityUp as up to three varint fields: item_id, quantity and
    /// item_type, each omitted when 0.
    /// </summary>
    private static void Write(global::Dorvatro.SpecialTryProbabilityUp obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.SpecialTryProbabilityUp)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.SpecialTryProbabilityUp), obj.GetType());

        {
            // For example item_id 12, quantity 0, item_type 3 writes field 1 and field 3 only.
            long tmp = obj.item_id;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.quantity;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.item_type;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a SpecialTryProbabilityUp; each of fields 1 to 3 sets one long, and a missing field
    /// keeps the current value.
    /// </summary>
    private static global::Dorvatro.SpecialTryProbabilityUp Read(global::Dorvatro.SpecialTryProbabilityUp obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            // The shared local is assigned in each case before use.
            long tmp;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SpecialTryProbabilityUp(), reader);
                    tmp = reader.ReadInt64();
                    obj.item_id = tmp;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SpecialTryProbabilityUp(), reader);
                    tmp = reader.ReadInt64();
                    obj.quantity = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SpecialTryProbabilityUp(), reader);
                    tmp = reader.ReadInt64();
                    obj.item_type = tmp;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SpecialTryProbabilityUp(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.SpecialTryProbabilityUp(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a Stage as up to five varint fields, uid, stage_id, status, score and rank under
    /// fields 1 to 5, each omitted when 0.
    /// </summary>
    private static void Write(global::Dorvatro.Stage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.Stage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Stage), obj.GetType());

        {
            // Because zero is never written, a Stage with every value at 0 and no extension data
            // produces an empty sub-item.
            long tmp = obj.uid;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.stage_id;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.status;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.score;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            long tmp = obj.rank;
            if (tmp != (long)0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        // Unknown fields come after rank.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a Stage; this reader handles both the elements of StageList and the field-2 entries of
    /// Quest.
    /// </summary>
    private static global::Dorvatro.Stage Read(global::Dorvatro.Stage obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long tmp;
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
                    tmp = reader.ReadInt64();
                    obj.uid = tmp;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
                    tmp = reader.ReadInt64();
                    obj.stage_id = tmp;
                    break;
                case 3:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
                    tmp = reader.ReadInt64();
                    obj.status = tmp;
                    break;
                case 4:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
                    tmp = reader.ReadInt64();
                    obj.score = tmp;
                    break;
                case 5:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
                    tmp = reader.ReadInt64();
                    obj.rank = tmp;
                    break;
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty sub-item yields a new Stage with all five values at their defaults.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Stage(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a StageList as repeated field-1 entries, one nested Stage per element.
    /// </summary>
    private static void Write(global::Dorvatro.StageList obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Dorvatro.StageList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.StageList), obj.GetType());

        {
            List<global::Dorvatro.Stage> tmp = obj.list;
            if (tmp != null)
            {
                List<global::Dorvatro.Stage>.Enumerator en = tmp.GetEnumerator();
                while (en.MoveNext())
                {
                    global::Dorvatro.Stage elem = en.Current;

                    // Each element is framed separately with its own header and length.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(elem, writer);
                    Write(elem, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
                }
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a StageList, collecting runs of field-1 entries as Stage elements and keeping other
    /// fields as extension data.
    /// </summary>
    private static global::Dorvatro.StageList Read(global::Dorvatro.StageList obj, global::ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.StageList(), reader);
                    {
                        // Entries are added to the existing list when merging into an obj that
                        // already has one.
                        List<global::Dorvatro.Stage> tmp = obj.list ?? new List<global::Dorvatro.Stage>();
                        int field = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Dorvatro.Stage elem = Read((global::Dorvatro.Stage)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
                            tmp.Add(elem);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.StageList(), reader);
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Ensures a StageList is returned even when the input held no fields.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.StageList(), reader);
        return obj;
    }
}
