public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Encodes one Story as protobuf fields 1 to 6, each an int64 written as a varint, and then
    /// writes back any unknown fields that Read stored on the object. Only non-zero values are
    /// written, so a Story whose six values are all zero produces no known fields at all. Example:
    /// uid 300 with every other value zero gives three bytes, 08 AC 02. Here 08 is the tag (1
    /// &lt;&lt; 3) | 0 for field 1 with wire type Variant, and AC 02 is 300 as a varint.
    /// </summary>
    private static void Write(global::Dorvatro.Story obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The check compares exact runtime types, so a subclass of Story raises an exception
        // instead of being written with only the base fields. obj must not be null, because
        // calling GetType on a null reference throws.
        if (((object)obj).GetType() != typeof(global::Dorvatro.Story))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Story),
                    ((object)obj).GetType());
        // num is assigned inside each condition and then passed to the writer, so each property is
        // read only once per call.
        long num;
        // Zero is the implicit default and is left out. On Read, an absent field leaves the target
        // object's current value in place, so a zero sent from here cannot reset a value on an
        // object that already holds data.
        if ((num = obj.uid) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // WriteInt64 on a Variant field uses the plain varint encoding, not zigzag. A negative
            // value such as -1 therefore takes the full ten bytes, while small positive values
            // take one or two.
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.story_id) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.status) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // choice_1 to choice_3 sit on fields 4 to 6. The numbers here must stay equal to the case
        // labels in the Story Read below, or values will land in the wrong property after a round
        // trip.
        if ((num = obj.choice_1) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.choice_2) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.choice_3) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // Fields that Read kept in its default branch are written after the known fields. This
        // lets data with field numbers this code does not know survive a read and write round
        // trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a Story from the current message or sub-item. It fills obj when the caller passes
    /// one and otherwise creates a new instance. Fields may arrive in any order, and a field that
    /// appears more than once keeps the last value read.
    /// </summary>
    private static global::Dorvatro.Story Read(global::Dorvatro.Story obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns zero or less at the end of the message or of the enclosing
        // sub-item, which ends the loop. Each pass handles exactly one field.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The object is created on the first field that arrives, so an instance passed
                    // in by the caller is filled in place. NoteObject registers a new instance
                    // with the reader before any of its values are set.
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    // ReadInt64 decodes the varint back to the full 64-bit value, so the ten-byte
                    // form of a negative number reads back as the same negative number.
                    obj.uid = source.ReadInt64();
                    break;
                }
                case 2:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    obj.story_id = source.ReadInt64();
                    break;
                }
                case 3:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    obj.status = source.ReadInt64();
                    break;
                }
                case 4:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    obj.choice_1 = source.ReadInt64();
                    break;
                }
                case 5:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    obj.choice_2 = source.ReadInt64();
                    break;
                }
                case 6:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    obj.choice_3 = source.ReadInt64();
                    break;
                }
                default:
                {
                    // Unknown field numbers are not simply dropped. The object is created if
                    // needed, and AppendExtensionData consumes the field's payload and keeps it on
                    // obj, so that Write can emit it again.
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An empty message, or one that held only zero values, leaves obj null after the loop.
        // Creating it here means Read never returns null: a zero-length sub-item becomes a Story
        // whose values are all defaults.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Story(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a StoryList as repeated field 1, with one length-delimited entry per Story in list
    /// order. A null or empty list writes nothing for field 1. Example: a list with one Story whose
    /// uid is 300 becomes 0A 03 08 AC 02. That is the tag for field 1 with wire type String, a
    /// length of 3, and then the Story's own bytes.
    /// </summary>
    private static void Write(global::Dorvatro.StoryList obj, global::ProtoBuf.ProtoWriter dest)
    {
        // As with Story, only the exact StoryList type is accepted, and obj must not be null.
        if (((object)obj).GetType() != typeof(global::Dorvatro.StoryList))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.StoryList),
                    ((object)obj).GetType());
        global::System.Collections.Generic.List<global::Dorvatro.Story> items = obj.list;
        if (items != null)
        {
            // The list must not be changed while it is being written, because the List
            // enumerator's MoveNext throws once the list is modified.
            global::System.Collections.Generic.List<global::Dorvatro.Story>.Enumerator enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::Dorvatro.Story val = enumerator.Current;
                {
                    // Every element gets its own field header, so the repeated field is written
                    // unpacked. This is the layout the do-while loop in the StoryList Read
                    // consumes.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem and EndSubItem wrap the nested Write, so the writer can put the
                    // sub-message's byte length in front of its bytes. Each token must be closed
                    // in the reverse order of opening.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    // Overload resolution picks the Story writer above, so each element is encoded
                    // exactly as a standalone Story would be.
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Unknown fields read into the StoryList are written after all list entries.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a StoryList, reading each field 1 entry as a new Story. Any other field number goes
    /// to extension data, as in the Story Read.
    /// </summary>
    private static global::Dorvatro.StoryList Read(global::Dorvatro.StoryList obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.StoryList(), source);
                    global::System.Collections.Generic.List<global::Dorvatro.Story> items = obj.list;
                    if (items == null)
                        items = new global::System.Collections.Generic.List<global::Dorvatro.Story>();
                    // The field number is saved so the do-while loop can keep reading while the
                    // next header repeats it. TryReadFieldHeader consumes the header only when it
                    // matches, so any other field is left for the outer switch to handle.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // tmp starts as null, so the nested Read creates a fresh Story for every
                        // entry instead of merging into the previous one.
                        global::Dorvatro.Story tmp = default(global::Dorvatro.Story);
                        {
                            // StartSubItem reads the length prefix and limits the nested Read to
                            // that many bytes. This is why the inner field loop stops at the
                            // element's boundary. EndSubItem then restores the outer limit.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(
                                            source);
                            tmp = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        // An entry with a zero-length body still adds a Story, with default
                        // values, because the nested Read never returns null.
                        items.Add(tmp);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                {
                    // Creating the StoryList before storing unknown data ensures the extension
                    // data has an object to live on, even when no list entry came first.
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.StoryList(), source);
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A message with no fields still yields an empty StoryList rather than null.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.StoryList(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a Unit as fields 1 to 7, all int64 varints: uid, then idx, then card_id_1 to
    /// card_id_5 on fields 3 to 7. Zero values are left out as in the Story writer, so a card_id of
    /// zero costs no bytes. Example: idx 1 with everything else zero gives 10 01, where 10 is (2
    /// &lt;&lt; 3) | 0.
    /// </summary>
    private static void Write(global::Dorvatro.Unit obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact Unit type passes, and a null obj throws at GetType.
        if (((object)obj).GetType() != typeof(global::Dorvatro.Unit))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Unit),
                    ((object)obj).GetType());
        long num;
        if ((num = obj.uid) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.idx) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // The five card_id values have fixed field numbers 3 to 7, matched one for one by the case
        // labels in the Unit Read. Changing a number on only one side would move values into a
        // different slot.
        if ((num = obj.card_id_1) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.card_id_2) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.card_id_3) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.card_id_4) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.card_id_5) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // Unknown fields held from an earlier Read follow the seven known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a Unit by dispatching on field numbers 1 to 7, filling obj in place when the caller
    /// passes one. If a field is repeated, the last value read wins.
    /// </summary>
    private static global::Dorvatro.Unit Read(global::Dorvatro.Unit obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // The loop runs until the end of the Unit's message or sub-item, so when called from the
        // UnitList Read it stops at the element's length limit.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // As in the Story Read, the Unit is created and registered with the reader on
                    // the first field, whichever field that is.
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.uid = source.ReadInt64();
                    break;
                }
                case 2:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.idx = source.ReadInt64();
                    break;
                }
                case 3:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.card_id_1 = source.ReadInt64();
                    break;
                }
                case 4:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.card_id_2 = source.ReadInt64();
                    break;
                }
                case 5:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.card_id_3 = source.ReadInt64();
                    break;
                }
                case 6:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.card_id_4 = source.ReadInt64();
                    break;
                }
                case 7:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    obj.card_id_5 = source.ReadInt64();
                    break;
                }
                // Field numbers above 7, or any other number not listed, are kept as extension
                // data instead of being discarded.
                default:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A Unit message with no fields returns a Unit with default values, never null.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Unit(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a UnitList with the same layout as StoryList: repeated field 1, one length-delimited
    /// Unit per element, unpacked. Example: two Units that each hold only idx 1 are written as 0A
    /// 02 10 01 0A 02 10 01.
    /// </summary>
    private static void Write(global::Dorvatro.UnitList obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact UnitList type is accepted.
        if (((object)obj).GetType() != typeof(global::Dorvatro.UnitList))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.UnitList),
                    ((object)obj).GetType());
        global::System.Collections.Generic.List<global::Dorvatro.Unit> items = obj.list;
        if (items != null)
        {
            global::System.Collections.Generic.List<global::Dorvatro.Unit>.Enumerator enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::Dorvatro.Unit val = enumerator.Current;
                {
                    // Wire type String marks the entry as length-delimited. The length itself
                    // comes from the sub-item token, not from this header.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // The nested Write for each Unit must run between these two calls so its bytes
                    // are counted in the length prefix.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                    Write(val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a UnitList. Each field 1 entry becomes a new Unit read through the Unit Read above,
    /// and anything else is kept as extension data.
    /// </summary>
    private static global::Dorvatro.UnitList Read(global::Dorvatro.UnitList obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.UnitList(), source);
                    global::System.Collections.Generic.List<global::Dorvatro.Unit> items = obj.list;
                    if (items == null)
                        items = new global::System.Collections.Generic.List<global::Dorvatro.Unit>();
                    // Consecutive field 1 entries are read in one pass of the do-while loop. A
                    // field 1 entry that appears after some other field comes back through this
                    // case on a later pass of the outer loop.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // Starting from null makes each element its own new Unit, because the Unit
                        // Read only fills an object that is passed in.
                        global::Dorvatro.Unit tmp = default(global::Dorvatro.Unit);
                        {
                            // The sub-item token caps reading at the entry's declared length and
                            // must be ended before the next header is tried.
                            global::ProtoBuf.SubItemToken token =
                                        global::ProtoBuf.ProtoReader.StartSubItem(source);
                            tmp = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        // Units are added in wire order, so the list keeps the order in which the
                        // writer produced them.
                        items.Add(tmp);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.UnitList(), source);
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A UnitList with no fields still comes back as an object rather than null.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.UnitList(), source);
        return obj;
    }
    /// <summary>
    /// Encodes a User as fields 1 to 29, mixing int64 varints and length-delimited strings. Numbers
    /// are left out when zero, and strings when null or empty, so null and "" look the same on the
    /// wire. Either way, reading leaves the target's existing value in place. Fields 1 to 15 use a
    /// one-byte tag. From field 16 on, the tag needs two bytes: field 16 as Variant is (16 &lt;&lt;
    /// 3) | 0 = 128, written as 80 01.
    /// </summary>
    private static void Write(global::Dorvatro.User obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact User type is written, and a null obj throws here.
        if (((object)obj).GetType() != typeof(global::Dorvatro.User))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.User),
                    ((object)obj).GetType());
        // text holds the current string property and num the current number, each reused for every
        // field of its kind.
        string text;
        long num;
        if ((num = obj.uid) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // Both the null test and the empty-string test must pass before field 2 is written. Only a
        // string with at least one character goes out.
        if ((text = obj.muid) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // WriteString encodes the text as UTF-8 after a length prefix, so the length
                // counts bytes, not characters.
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((text = obj.status) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((text = obj.session_id) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((text = obj.lastname) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((text = obj.firstname) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((text = obj.nickname) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((text = obj.comment) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        // birthday and birthday_count are numeric fields 9 and 10 and follow the zero-skipping
        // rule. birthday_last_date, by contrast, is a string.
        if ((num = obj.birthday) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.birthday_count) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // The date-like values are sent as plain text. No parsing or format check happens in this
        // writer or in Read.
        if ((text = obj.birthday_last_date) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((num = obj.home_background_id) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.tutorial) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.is_clear_beginner) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.active_unit) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // oshimen_id is the first field numbered above 15, so its tag takes two bytes, 80 01.
        if ((num = obj.oshimen_id) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // Field 17 as String has tag (17 << 3) | 2 = 138, written as 8A 01.
        if ((text = obj.last_oshimen_date) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((num = obj.leaf) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.fragment) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.friend_point) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.exp) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.level) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.ap) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((text = obj.last_ap_date) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        if ((num = obj.continue_login_num) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.login_num) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((num = obj.total_login_num) != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        if ((text = obj.last_login_date) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        // opened_at is the highest known field. Its tag is (29 << 3) | 2 = 234, written as EA 01.
        // Any field number added after it needs a matching case in the User Read.
        if ((text = obj.opened_at) != null)
        {
            if (text != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        // Unknown fields captured by the User Read are appended after field 29.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a User, dispatching on field numbers 1 to 29 with the same numbering the writer
    /// uses. Numeric fields take each value as read, and string fields are assigned only when the
    /// read result is not null. Fields may arrive in any order, and a repeated field keeps its last
    /// value.
    /// </summary>
    private static global::Dorvatro.User Read(global::Dorvatro.User obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // The loop ends at the end of the User's message or enclosing sub-item. Each pass handles
        // one field.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // Every case creates the User on demand, because the first field to arrive may
                    // be any of the 29 numbers.
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.uid = source.ReadInt64();
                    break;
                }
                case 2:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    // The result is checked for null before it is assigned, so reading never sets
                    // a string property to null. Any non-null result replaces the current value.
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.muid = tmp;
                    }
                    break;
                }
                case 3:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.status = tmp;
                    }
                    break;
                }
                case 4:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.session_id = tmp;
                    }
                    break;
                }
                case 5:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.lastname = tmp;
                    }
                    break;
                }
                case 6:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.firstname = tmp;
                    }
                    break;
                }
                case 7:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.nickname = tmp;
                    }
                    break;
                }
                case 8:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.comment = tmp;
                    }
                    break;
                }
                case 9:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    // birthday is read as a number, matching the Variant wire type the writer uses
                    // for field 9.
                    obj.birthday = source.ReadInt64();
                    break;
                }
                case 10:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.birthday_count = source.ReadInt64();
                    break;
                }
                case 11:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    // birthday_last_date is read as a string, matching the String wire type used
                    // for field 11.
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.birthday_last_date = tmp;
                    }
                    break;
                }
                case 12:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.home_background_id = source.ReadInt64();
                    break;
                }
                case 13:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.tutorial = source.ReadInt64();
                    break;
                }
                case 14:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.is_clear_beginner = source.ReadInt64();
                    break;
                }
                case 15:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.active_unit = source.ReadInt64();
                    break;
                }
                case 16:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    // Field 16's two-byte tag has already been decoded by ReadFieldHeader, so the
                    // case label compares against the plain number 16.
                    obj.oshimen_id = source.ReadInt64();
                    break;
                }
                case 17:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.last_oshimen_date = tmp;
                    }
                    break;
                }
                case 18:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.leaf = source.ReadInt64();
                    break;
                }
                case 19:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.fragment = source.ReadInt64();
                    break;
                }
                case 20:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.friend_point = source.ReadInt64();
                    break;
                }
                case 21:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.exp = source.ReadInt64();
                    break;
                }
                case 22:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.level = source.ReadInt64();
                    break;
                }
                case 23:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.ap = source.ReadInt64();
                    break;
                }
                case 24:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.last_ap_date = tmp;
                    }
                    break;
                }
                case 25:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.continue_login_num = source.ReadInt64();
                    break;
                }
                case 26:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.login_num = source.ReadInt64();
                    break;
                }
                case 27:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    obj.total_login_num = source.ReadInt64();
                    break;
                }
                case 28:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.last_login_date = tmp;
                    }
                    break;
                }
                case 29:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    // Field 29 is the highest number this switch handles. Anything higher falls
                    // through to the default branch.
                    string tmp = source.ReadString();
                    if (tmp != null)
                    {
                        obj.opened_at = tmp;
                    }
                    break;
                }
                // Unknown field numbers, including any above 29, are stored on the User so the
                // writer can send them back unchanged.
                default:
                {
                    if (obj == null)
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // A message with no fields, or with only skipped defaults, still returns a new User, never
        // null.
        if (obj == null)
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.User(), source);
        return obj;
    }
}
