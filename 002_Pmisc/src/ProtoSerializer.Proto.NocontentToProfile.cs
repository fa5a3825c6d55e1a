public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static void Write(global::Proto.Nocontent obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact runtime type is accepted. A subclass instance is rejected through
        // ThrowUnexpectedSubtype rather than encoded with this type's field layout, so the test
        // compares types directly instead of using an is-check.
        if (obj.GetType() != typeof(global::Proto.Nocontent))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.Nocontent), obj.GetType());
        // A null stored_data writes no bytes at all. On reading, the field is then absent, and a
        // target object being merged into keeps whatever stored_data it already had.
        if(obj.stored_data != null)
        {
            // Field 1 uses the length-delimited wire type. Under standard protobuf tag encoding
            // the header is (1 << 3) | 2 = 10, a single byte.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested write so the nested message gets its
            // own length prefix. The token must go back to the matching EndSubItem, and these
            // pairs must close in reverse order of opening.
            ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(obj.stored_data, dest);
            // Overload resolution picks the Write that takes a StoredData, so the nested object is
            // written by its own type's writer inside the sub-item opened above.
            Write(obj.stored_data, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        // Re-emits fields this type has no member for, which the default branch of Read buffers
        // into the object. Unknown fields therefore survive a read-then-write round trip; they are
        // placed after all modeled fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads fields into obj, or into a new instance when obj is null, until the current message
    /// ends. Passing an existing instance merges: fields absent from the input leave its values as
    /// they were, and the same object is returned.
    /// </summary>
    private static global::Proto.Nocontent Read(global::Proto.Nocontent obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns zero at the end of the current sub-item or stream, since valid
        // field numbers are positive. The loop stops there and hands control back to whoever
        // opened the sub-item.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
            case 1: {
                // The instance is created lazily, only once a field is actually seen. NoteObject
                // registers it with the reader straight after construction and before any nested
                // read, so the reader already knows the object while its children are being
                // filled.
                if(obj == null) 
                {
                    obj = new global::Proto.Nocontent();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // The current stored_data is handed to the nested Read, so a field 1 that occurs
                // more than once merges into the same object rather than the last occurrence
                // replacing it outright.
                global::Proto.StoredData obj2 = obj.stored_data;
                // StartSubItem limits the reader to the nested message's length, so the nested
                // Read's loop ends at that boundary. EndSubItem restores the outer limit and needs
                // the same token.
                ProtoBuf.SubItemToken tok2 = ProtoBuf.ProtoReader.StartSubItem(source);
                global::Proto.StoredData x4 = Read(obj2, source);
                ProtoBuf.ProtoReader.EndSubItem(tok2, source);
                obj2 = x4;
                // A null result never clears an existing stored_data; only a non-null object is
                // assigned.
                if(obj2 != null)
                    obj.stored_data = obj2;
                break;
            }
            // Any field number not matched above is kept in obj's extension data instead of being
            // dropped. That is what lets AppendExtensionData in Write emit it again.
            default: {
                if(obj == null) 
                {
                    obj = new global::Proto.Nocontent();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.AppendExtensionData(obj);
                break;
            }
            }
        }
        // For an empty message, ReadFieldHeader returns zero at once and no branch runs. A fresh,
        // registered Nocontent is still created here, so this method does not return null.
        if(obj == null) 
        {
            obj = new global::Proto.Nocontent();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes NoticeAll: field 1 is an optional nested StoredData, and fields 2 and 3 are repeated
    /// nested messages. Each list element is written as its own length-delimited entry with its own
    /// header, in list order.
    /// </summary>
    private static void Write(global::Proto.NoticeAll obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Proto.NoticeAll))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.NoticeAll), obj.GetType());
        // Same optional nested layout as in the Nocontent writer: null writes nothing, otherwise a
        // length-prefixed sub-message under field 1.
        if(obj.stored_data != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(obj.stored_data, dest);
            Write(obj.stored_data, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        // A null list and an empty list both emit nothing, so a reader cannot tell them apart.
        if(obj.news_list != null)
        {
            System.Collections.Generic.List<global::Proto.NoticeNews> list2 = obj.news_list;
            {
                // Iterates with List<T>'s enumerator, so changing news_list while this loop runs
                // makes MoveNext throw InvalidOperationException, as for any List<T>.
                System.Collections.Generic.List<global::Proto.NoticeNews>.Enumerator enumerator = list2.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Proto.NoticeNews item2 = enumerator.Current;
                    // The header for field 2 is repeated for every element. With three items the
                    // output holds three separate field-2 entries, each starting with tag byte (2
                    // << 3) | 2 = 18, and a reader rebuilds the list by appending them in that
                    // order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    // Each element gets its own length prefix, so one element's bytes never run
                    // into the next.
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        if(obj.login_bonus_list != null)
        {
            System.Collections.Generic.List<global::Proto.NoticeLoginBonus> list2 = obj.login_bonus_list;
            {
                System.Collections.Generic.List<global::Proto.NoticeLoginBonus>.Enumerator enumerator = list2.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Proto.NoticeLoginBonus item2 = enumerator.Current;
                    // Same repeated layout as news_list, but under field number 3, so each element
                    // starts with tag byte (3 << 3) | 2 = 26.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // Buffered unknown fields are written after every modeled field, so their original
        // position among the known fields is not kept.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Same merging reader as for Nocontent, with two repeated branches. Scalar and nested fields
    /// merge into obj, while repeated fields add to lists.
    /// </summary>
    private static global::Proto.NoticeAll Read(global::Proto.NoticeAll obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
            case 1: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeAll();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Merges into any existing stored_data, as in the Nocontent reader.
                global::Proto.StoredData obj2 = obj.stored_data;
                ProtoBuf.SubItemToken tok2 = ProtoBuf.ProtoReader.StartSubItem(source);
                global::Proto.StoredData x4 = Read(obj2, source);
                ProtoBuf.ProtoReader.EndSubItem(tok2, source);
                obj2 = x4;
                if(obj2 != null)
                    obj.stored_data = obj2;
                break;
            }
            case 2: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeAll();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // When obj already holds a news_list, decoded items are added after its current
                // entries, so merging two inputs into one object concatenates the lists rather
                // than replacing them.
                System.Collections.Generic.List<global::Proto.NoticeNews> list2 = obj.news_list;
                if(list2 == null)
                {
                    list2 = new System.Collections.Generic.List<global::Proto.NoticeNews>();
                }
                // Keeps the field number just read so the do-while can consume adjacent entries of
                // the same field without going back through the outer switch.
                int field = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<global::Proto.NoticeNews> list = list2;
                    ProtoBuf.SubItemToken tok3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // default(NoticeNews) is null, so each element is decoded into a fresh
                    // instance and nothing from one element carries into the next.
                    global::Proto.NoticeNews x5 = Read(default(global::Proto.NoticeNews), source);
                    ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                    list.Add(x5);
                } while (source.TryReadFieldHeader(field));
                break;
            }
            case 3: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeAll();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Same add-to-list rule as news_list, applied to login_bonus_list for field 3.
                System.Collections.Generic.List<global::Proto.NoticeLoginBonus> list4 = obj.login_bonus_list;
                if(list4 == null)
                {
                    list4 = new System.Collections.Generic.List<global::Proto.NoticeLoginBonus>();
                }
                int field = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<global::Proto.NoticeLoginBonus> list3 = list4;
                    ProtoBuf.SubItemToken tok4 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Each login bonus entry is read into a new instance, since
                    // default(NoticeLoginBonus) is null.
                    global::Proto.NoticeLoginBonus x6 = Read(default(global::Proto.NoticeLoginBonus), source);
                    ProtoBuf.ProtoReader.EndSubItem(tok4, source);
                    list3.Add(x6);
                } while (source.TryReadFieldHeader(field));
                break;
            }
            default: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeAll();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Unknown fields are buffered as in Nocontent, so Write can emit them again.
                source.AppendExtensionData(obj);
                break;
            }
            }
        }
        // An empty message still yields a new registered NoticeAll, not null.
        if(obj == null) 
        {
            obj = new global::Proto.NoticeAll();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes two int64 fields as varints and skips any that are zero. For example, id = 5 and num
    /// = 0 produce only the bytes 8 and 5: the header (1 &lt;&lt; 3) | 0 = 8, then the varint 5,
    /// and nothing for num.
    /// </summary>
    private static void Write(global::Proto.NoticeLoginBonus obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Proto.NoticeLoginBonus))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.NoticeLoginBonus), obj.GetType());
        long num2 = obj.id;
        // Zero is the protobuf default and is not written. A reader merging into an existing
        // object then keeps that object's previous id rather than resetting it to zero.
        if(num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // Written as a plain varint, not zig-zag. Under the standard int64 encoding a negative
            // value takes ten bytes, while small positive values take one.
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num4 = obj.num;
        if(num4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // Field 2 follows the same zero-skipping rule as field 1.
            ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads the two varint fields. Scalars are overwritten rather than merged, so if a field
    /// number occurs twice, the later value wins.
    /// </summary>
    private static global::Proto.NoticeLoginBonus Read(global::Proto.NoticeLoginBonus obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
            case 1: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeLoginBonus();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Each occurrence of field 1 overwrites id. An input carrying 1:3 then 1:7 ends
                // with id = 7.
                long x2 = source.ReadInt64();
                obj.id = x2;
                break;
            }
            case 2: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeLoginBonus();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Field 2 overwrites num the same way.
                long x3 = source.ReadInt64();
                obj.num = x3;
                break;
            }
            default: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeLoginBonus();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Unmodeled fields are kept for re-emission by the matching Write.
                source.AppendExtensionData(obj);
                break;
            }
            }
        }
        // With no fields present, a default NoticeLoginBonus is returned instead of null.
        if(obj == null) 
        {
            obj = new global::Proto.NoticeLoginBonus();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes eleven fields in ascending order from 1 to 11. Seven are int64 varints, skipped when
    /// zero, and four are strings, skipped when null or empty, followed by any buffered unknown
    /// fields.
    /// </summary>
    private static void Write(global::Proto.NoticeNews obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Proto.NoticeNews))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.NoticeNews), obj.GetType());
        long num2 = obj.id;
        // Each numeric field below repeats this pattern: a header with the Variant wire type and
        // then the value, or nothing at all when it equals zero.
        if(num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num4 = obj.category;
        if(num4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        long num6 = obj.type;
        // type is compared against 0L like the other counters, so only a non-zero value reaches
        // the output.
        if(num6 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num6, dest);
        }
        long num8 = obj.priority;
        if(num8 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num8, dest);
        }
        long num10 = obj.banner_type;
        if(num10 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num10, dest);
        }
        long num12 = obj.banner_id;
        if(num12 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num12, dest);
        }
        string str14 = obj.title;
        // Strings are skipped when null and also when empty, so a null title and an empty title
        // both leave field 7 absent, and a reader cannot tell them apart.
        if(str14 != null && str14 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            // WriteString emits a length prefix followed by the string's UTF-8 bytes.
            ProtoBuf.ProtoWriter.WriteString(str14, dest);
        }
        string str16 = obj.body;
        if(str16 != null && str16 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            // body follows the same null-or-empty skip as title, under field 8.
            ProtoBuf.ProtoWriter.WriteString(str16, dest);
        }
        string str18 = obj.open_date;
        if(str18 != null && str18 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(str18, dest);
        }
        string str20 = obj.close_date;
        if(str20 != null && str20 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
            // Field 10's header is the single byte (10 << 3) | 2 = 82.
            ProtoBuf.ProtoWriter.WriteString(str20, dest);
        }
        // is_read is a long checked against 0L, so any non-zero value is written, not only 1.
        long num22 = obj.is_read;
        if(num22 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num22, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads NoticeNews fields one by one. Each branch creates obj on first use, numbers overwrite,
    /// and strings overwrite only when non-null.
    /// </summary>
    private static global::Proto.NoticeNews Read(global::Proto.NoticeNews obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
            case 1: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Later occurrences of field 1 overwrite earlier ones, as for every scalar branch
                // here.
                long x2 = source.ReadInt64();
                obj.id = x2;
                break;
            }
            case 2: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                long x3 = source.ReadInt64();
                obj.category = x3;
                break;
            }
            case 3: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                long x4 = source.ReadInt64();
                obj.type = x4;
                break;
            }
            case 4: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                long x5 = source.ReadInt64();
                obj.priority = x5;
                break;
            }
            case 5: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                long x6 = source.ReadInt64();
                obj.banner_type = x6;
                break;
            }
            case 6: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                long x7 = source.ReadInt64();
                obj.banner_id = x7;
                break;
            }
            case 7: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                string x8 = source.ReadString();
                // A null result never replaces an existing title, so a merged object keeps its
                // earlier value in that case.
                if(x8 != null)
                    obj.title = x8;
                break;
            }
            case 8: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                string x9 = source.ReadString();
                if(x9 != null)
                    obj.body = x9;
                break;
            }
            case 9: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // open_date follows the same non-null overwrite rule as the other strings.
                string x10 = source.ReadString();
                if(x10 != null)
                    obj.open_date = x10;
                break;
            }
            case 10: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                string x11 = source.ReadString();
                if(x11 != null)
                    obj.close_date = x11;
                break;
            }
            case 11: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // is_read takes whatever int64 arrives, with no check that it is 0 or 1.
                long x12 = source.ReadInt64();
                obj.is_read = x12;
                break;
            }
            default: {
                if(obj == null) 
                {
                    obj = new global::Proto.NoticeNews();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Field numbers 12 and above, like any other unmatched number, are buffered as
                // extension data.
                source.AppendExtensionData(obj);
                break;
            }
            }
        }
        // An empty message still produces a new NoticeNews.
        if(obj == null) 
        {
            obj = new global::Proto.NoticeNews();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes PresentList: an optional StoredData under field 1, then each Pmisc.Present in list
    /// under field 2. Overload resolution picks the writer for that type from the element type.
    /// </summary>
    private static void Write(global::Proto.PresentList obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Proto.PresentList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.PresentList), obj.GetType());
        if(obj.stored_data != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(obj.stored_data, dest);
            Write(obj.stored_data, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        // A null or empty list writes nothing for field 2.
        if(obj.list != null)
        {
            System.Collections.Generic.List<global::Pmisc.Present> list2 = obj.list;
            {
                System.Collections.Generic.List<global::Pmisc.Present>.Enumerator enumerator = list2.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Pmisc.Present item2 = enumerator.Current;
                    // One header per element, with tag byte (2 << 3) | 2 = 18, in list order.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads PresentList, merging stored_data and adding list elements to any existing list.
    /// </summary>
    private static global::Proto.PresentList Read(global::Proto.PresentList obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
            case 1: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentList();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Existing stored_data is passed down so repeated occurrences merge into one
                // object.
                global::Proto.StoredData obj2 = obj.stored_data;
                ProtoBuf.SubItemToken tok2 = ProtoBuf.ProtoReader.StartSubItem(source);
                global::Proto.StoredData x4 = Read(obj2, source);
                ProtoBuf.ProtoReader.EndSubItem(tok2, source);
                obj2 = x4;
                if(obj2 != null)
                    obj.stored_data = obj2;
                break;
            }
            case 2: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentList();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Items are added to the list obj already holds, after its current entries, when
                // there is one.
                System.Collections.Generic.List<global::Pmisc.Present> list2 = obj.list;
                if(list2 == null)
                {
                    list2 = new System.Collections.Generic.List<global::Pmisc.Present>();
                }
                int field = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<global::Pmisc.Present> list = list2;
                    ProtoBuf.SubItemToken tok3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Each Present is decoded from null into a fresh instance.
                    global::Pmisc.Present x5 = Read(default(global::Pmisc.Present), source);
                    ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                    list.Add(x5);
                } while (source.TryReadFieldHeader(field));
                break;
            }
            default: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentList();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                source.AppendExtensionData(obj);
                break;
            }
            }
        }
        if(obj == null) 
        {
            obj = new global::Proto.PresentList();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes PresentResult in field order: nested StoredData (1), two int64 counters (2, 3),
    /// repeated Goods (4) and repeated Pmisc.Present (5). Each part is skipped when null, zero or
    /// empty.
    /// </summary>
    private static void Write(global::Proto.PresentResult obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Proto.PresentResult))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.PresentResult), obj.GetType());
        if(obj.stored_data != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(obj.stored_data, dest);
            Write(obj.stored_data, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        // Zero counters are omitted. For example, request_cnt = 300 is written as header byte 16,
        // then the varint 300 as the two bytes 0xAC 0x02.
        long num2 = obj.request_cnt;
        if(num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        // receive_cnt uses field 3 with the same zero skip.
        long num4 = obj.receive_cnt;
        if(num4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        // goods entries go under field 4, each starting with tag byte (4 << 3) | 2 = 34 and
        // carrying its own length prefix.
        if(obj.goods != null)
        {
            System.Collections.Generic.List<global::Proto.Goods> list2 = obj.goods;
            {
                System.Collections.Generic.List<global::Proto.Goods>.Enumerator enumerator = list2.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Proto.Goods item2 = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // list is a second repeated field, separate from goods, under field 5 with tag byte 42.
        // The two lists never share a field number.
        if(obj.list != null)
        {
            System.Collections.Generic.List<global::Pmisc.Present> list4 = obj.list;
            {
                System.Collections.Generic.List<global::Pmisc.Present>.Enumerator enumerator = list4.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Pmisc.Present item2 = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads PresentResult. stored_data merges, the counters overwrite, and both repeated fields
    /// add to lists.
    /// </summary>
    private static global::Proto.PresentResult Read(global::Proto.PresentResult obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
            case 1: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Same merge into an existing stored_data as in the other readers.
                global::Proto.StoredData obj2 = obj.stored_data;
                ProtoBuf.SubItemToken tok2 = ProtoBuf.ProtoReader.StartSubItem(source);
                global::Proto.StoredData x4 = Read(obj2, source);
                ProtoBuf.ProtoReader.EndSubItem(tok2, source);
                obj2 = x4;
                if(obj2 != null)
                    obj.stored_data = obj2;
                break;
            }
            case 2: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // request_cnt is overwritten by each occurrence of field 2.
                long x5 = source.ReadInt64();
                obj.request_cnt = x5;
                break;
            }
            case 3: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                long x6 = source.ReadInt64();
                obj.receive_cnt = x6;
                break;
            }
            case 4: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Decoded Goods are added after any entries already in obj.goods.
                System.Collections.Generic.List<global::Proto.Goods> list4 = obj.goods;
                if(list4 == null)
                {
                    list4 = new System.Collections.Generic.List<global::Proto.Goods>();
                }
                int field = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<global::Proto.Goods> list3 = list4;
                    ProtoBuf.SubItemToken tok3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Every Goods element starts from null, so it is independent of the previous
                    // one.
                    global::Proto.Goods x7 = Read(default(global::Proto.Goods), source);
                    ProtoBuf.ProtoReader.EndSubItem(tok3, source);
                    list3.Add(x7);
                } while (source.TryReadFieldHeader(field));
                break;
            }
            case 5: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Field-5 items are added to obj.list, kept apart from goods.
                System.Collections.Generic.List<global::Pmisc.Present> list6 = obj.list;
                if(list6 == null)
                {
                    list6 = new System.Collections.Generic.List<global::Pmisc.Present>();
                }
                int field = source.FieldNumber;
                do
                {
                    System.Collections.Generic.List<global::Pmisc.Present> list5 = list6;
                    ProtoBuf.SubItemToken tok4 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Each Present is decoded into a fresh instance, as in the PresentList reader.
                    global::Pmisc.Present x8 = Read(default(global::Pmisc.Present), source);
                    ProtoBuf.ProtoReader.EndSubItem(tok4, source);
                    list5.Add(x8);
                } while (source.TryReadFieldHeader(field));
                break;
            }
            default: {
                if(obj == null) 
                {
                    obj = new global::Proto.PresentResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, source);
                }
                // Unknown fields are buffered for re-emission by Write.
                source.AppendExtensionData(obj);
                break;
            }
            }
        }
        // An empty message still yields a new PresentResult rather than null.
        if(obj == null) 
        {
            obj = new global::Proto.PresentResult();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        return obj;
    }
    /// <summary>
    /// Writes Profile's seventeen fields in ascending order. Numeric fields are skipped when zero,
    /// strings when null or empty, the oshimen sub-message when null, and the two lists element by
    /// element; buffered unknown fields come last.
    /// </summary>
    private static void Write(global::Proto.Profile obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Proto.Profile))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.Profile), obj.GetType());
        // uid uses the same zero-skip rule as every other long in this writer.
        long num2 = obj.uid;
        if(num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num4 = obj.level;
        if(num4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        string str6 = obj.nickname;
        // nickname, lastname and firstname are each written only when non-empty, under fields 3, 4
        // and 5.
        if(str6 != null && str6 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(str6, dest);
        }
        string str8 = obj.lastname;
        if(str8 != null && str8 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(str8, dest);
        }
        string str10 = obj.firstname;
        if(str10 != null && str10 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(str10, dest);
        }
        long num12 = obj.follow;
        if(num12 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num12, dest);
        }
        long num14 = obj.block;
        if(num14 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num14, dest);
        }
        // oshimen is a nested message under field 8. The Write overload is chosen from the
        // declared type of the oshimen member.
        if(obj.oshimen != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(obj.oshimen, dest);
            Write(obj.oshimen, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        if(obj.dear_point != null)
        {
            // Each DearPointEntry is written as its own length-delimited field-9 entry, with tag
            // byte (9 << 3) | 2 = 74, in list order.
            System.Collections.Generic.List<global::Proto.Profile.DearPointEntry> list2 = obj.dear_point;
            {
                System.Collections.Generic.List<global::Proto.Profile.DearPointEntry>.Enumerator enumerator = list2.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Proto.Profile.DearPointEntry item2 = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // dear_point_rank and dear_point_all are separate scalars from the dear_point list and
        // follow the zero-skip rule.
        long num18 = obj.dear_point_rank;
        if(num18 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num18, dest);
        }
        long num20 = obj.dear_point_all;
        if(num20 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num20, dest);
        }
        if(obj.unit != null)
        {
            // unit entries go under field 12 with tag byte (12 << 3) | 2 = 98, one entry per
            // UnitCard.
            System.Collections.Generic.List<global::Proto.UnitCard> list5 = obj.unit;
            {
                System.Collections.Generic.List<global::Proto.UnitCard>.Enumerator enumerator = list5.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    global::Proto.UnitCard item2 = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken tok = ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                    Write(item2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        string str22 = obj.comment;
        // comment is skipped when null or empty, like the other strings.
        if(str22 != null && str22 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(str22, dest);
        }
        long num24 = obj.story;
        if(num24 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num24, dest);
        }
        long num26 = obj.voice;
        if(num26 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num26, dest);
        }
        long num28 = obj.picture;
        if(num28 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num28, dest);
        }
        // From field 16 on, the header no longer fits in one byte. For example, movie's header is
        // (17 << 3) | 0 = 136, which is written as the varint bytes 0x88 0x01.
        long num30 = obj.movie;
        if(num30 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num30, dest);
        }
        // Buffered unknown fields follow the last modeled field, movie.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
