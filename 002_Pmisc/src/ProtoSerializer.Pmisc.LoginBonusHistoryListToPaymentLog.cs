/*
 * Hand-written-style protobuf-net serializers for several message types: login bonus history
 * lists, member dearpoint records and lists, news history records and lists, news master records
 * and lists, and the writer for payment log records. Each Write emits its non-default fields in
 * ascending field number and then replays stored extension data. Each Read decodes fields until
 * the reader reports the end of the current message, creating the target object lazily and merging
 * into one passed in. List types wrap their elements as length-delimited field 1 sub-messages and
 * call the element overload of Write or Read for each entry, so list and element methods must stay
 * in step on field numbers.
 */
using System.Collections.Generic;
using ProtoBuf;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    
    /// <summary>
    /// Writes a LoginBonusHistoryList as a sequence of field 1 entries, one per element, followed
    /// by any extension data kept on the object.
    /// </summary>
    private static void Write(global::Pmisc.LoginBonusHistoryList obj, ProtoWriter writer) {
        // Only the exact declared type is accepted; a subclass instance reaches
        // ThrowUnexpectedSubtype and nothing is written. A null obj already fails on GetType with
        // a NullReferenceException.
        if(((object)obj).GetType() != typeof(global::Pmisc.LoginBonusHistoryList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.LoginBonusHistoryList), ((object)obj).GetType());
        
        // write all of the list items
        var items = obj.list;
        // A null list and an empty list produce the same output, which is no field 1 at all, so a
        // reader cannot tell them apart.
        if(items != null) {
            foreach(var item in items) { 
                // The header for field 1 with wire type String is the single byte (1 << 3) | 2 =
                // 0x0A, written once before every element rather than once for the whole list.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);  // 1 = list items
                // The token from StartSubItem must be handed to the matching EndSubItem so the
                // element's bytes end up behind a length prefix.
                SubItemToken tok2 = ProtoWriter.StartSubItem(item, writer);
                // Overload resolution picks the Write for the element's static type,
                // LoginBonusHistory. That method applies its own exact-type check to each element.
                Write(item, writer);
                ProtoWriter.EndSubItem(tok2, writer);
            }
        }
        

        // Extension data goes after all known fields, so unknown fields captured by Read are
        // written back out on a round trip.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a LoginBonusHistoryList, merging into obj when the caller passes one and otherwise
    /// creating a new instance. The return value is never null.
    /// </summary>
    private static global::Pmisc.LoginBonusHistoryList Read(global::Pmisc.LoginBonusHistoryList obj, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the input or of the current sub-item, which ends
        // the loop. When called for a nested message, the bound set by the caller's StartSubItem
        // stops this loop at the element's boundary.
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1: {  // list items
                            // The object is created only when the first field arrives, so a
                            // caller-supplied instance is filled in place. NoteObject registers a
                            // new instance with the reader before its fields are read.
                            if (obj == null) {
                                obj = new global::Pmisc.LoginBonusHistoryList();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            // When obj.list is already populated, decoded elements are appended
                            // after the existing entries instead of replacing them.
                            var items = obj.list;
                            if(items == null) items = new List<global::Pmisc.LoginBonusHistory>();
                            // The current field number is saved so the loop below can check
                            // whether the next header repeats it.
                            int field2 = reader.FieldNumber;
                            // Consecutive field 1 entries are consumed here without going back
                            // through the switch. TryReadFieldHeader only advances when the next
                            // header matches field2. A field 1 entry that appears later, after
                            // some other field, comes back into case 1 on a later pass.
                            do {
                                SubItemToken tok2 = ProtoReader.StartSubItem(reader);
                                // Passing null makes every element a fresh LoginBonusHistory. No
                                // element is merged into an earlier one.
                                var item = Read((global::Pmisc.LoginBonusHistory)null, reader);
                                ProtoReader.EndSubItem(tok2, reader);
                                items.Add(item);
                            } while (reader.TryReadFieldHeader(field2));
                        }
                        break;
                // Any field number other than 1 is copied into the object's extension data. The
                // object is created first so there is somewhere to store it.
                default:   if (obj == null) {
                                obj = new global::Pmisc.LoginBonusHistoryList();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        // An empty message has no fields, so the loop never runs. This still yields a new default
        // instance when the caller passed null.
        if (obj == null) {
            obj = new global::Pmisc.LoginBonusHistoryList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes the five Int64 fields of a MemberDearpoint in order 1 to 5. Zero-valued fields are
    /// left out entirely.
    /// </summary>
    private static void Write(global::Pmisc.MemberDearpoint obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.MemberDearpoint))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.MemberDearpoint), ((object)obj).GetType());
        {
            global::System.Int64 tmp = obj.uid;
            // Zero is the default and is skipped. For example, uid = 5 writes the header 0x08
            // (field 1, Variant) followed by 0x05, while uid = 0 writes no bytes.
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);  // 1 = uid
                // Values are varint-encoded as two's complement. A negative value therefore takes
                // ten bytes, while small positive values take one.
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.member_id;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);  // 2 = member_id
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.season_id;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);  // 3 = season_id
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.dearpoint;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);  // 4 = dearpoint
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.ranking;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);  // 5 = ranking
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        // Extension data recorded on the object by an earlier Read is re-emitted here, after field
        // 5.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a MemberDearpoint by field number. Fields absent from the input keep whatever value
    /// obj already has, or the constructor's value for a new instance, which is how zeros skipped
    /// by Write come back.
    /// </summary>
    private static global::Pmisc.MemberDearpoint Read(global::Pmisc.MemberDearpoint obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:if (obj == null) {
                    obj = new global::Pmisc.MemberDearpoint();
                    ProtoReader.NoteObject(obj, reader);
                }
                // If the same field number appears more than once, each read overwrites the last,
                // so the final occurrence wins.
                obj.uid = reader.ReadInt64();
                break;
                case 2:if (obj == null) {
                    obj = new global::Pmisc.MemberDearpoint();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.member_id = reader.ReadInt64();
                break;
                case 3:if (obj == null) {
                    obj = new global::Pmisc.MemberDearpoint();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.season_id = reader.ReadInt64();
                break;
                case 4:if (obj == null) {
                    obj = new global::Pmisc.MemberDearpoint();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.dearpoint = reader.ReadInt64();
                break;
                case 5:if (obj == null) {
                    obj = new global::Pmisc.MemberDearpoint();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.ranking = reader.ReadInt64();
                break;
                // Unknown field numbers are preserved as extension data rather than skipped, so
                // Write can re-emit them.
                default:   if (obj == null) {
                                obj = new global::Pmisc.MemberDearpoint();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        // An empty sub-message still decodes to a MemberDearpoint with every field at its default.
        if (obj == null) {
            obj = new global::Pmisc.MemberDearpoint();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a MemberDearpointList as repeated field 1 sub-messages, each encoded by the
    /// MemberDearpoint Write above.
    /// </summary>
    private static void Write(global::Pmisc.MemberDearpointList obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.MemberDearpointList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.MemberDearpointList), ((object)obj).GetType());
        
        // write all of the list items
        var items = obj.list;
        if(items != null) {
            foreach(var item in items) { 
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);  // 1 = list items
                SubItemToken tok2 = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok2, writer);
            }
        }
        

        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a MemberDearpointList, merging into obj when one is passed. This follows the same
    /// lazy-creation and append rules as the LoginBonusHistoryList reader.
    /// </summary>
    private static global::Pmisc.MemberDearpointList Read(global::Pmisc.MemberDearpointList obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1: {  // list items
                            if (obj == null) {
                                obj = new global::Pmisc.MemberDearpointList();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            var items = obj.list;
                            if(items == null) items = new List<global::Pmisc.MemberDearpoint>();
                            // Saved so the do/while loop keeps consuming only headers for this
                            // same field.
                            int field2 = reader.FieldNumber;
                            do {
                                SubItemToken tok2 = ProtoReader.StartSubItem(reader);
                                // Each element is decoded by the MemberDearpoint Read with a null
                                // target, inside the length bound opened by StartSubItem.
                                var item = Read((global::Pmisc.MemberDearpoint)null, reader);
                                ProtoReader.EndSubItem(tok2, reader);
                                items.Add(item);
                            } while (reader.TryReadFieldHeader(field2));
                        }
                        break;
                default:   if (obj == null) {
                                obj = new global::Pmisc.MemberDearpointList();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        if (obj == null) {
            obj = new global::Pmisc.MemberDearpointList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a NewsHistory as two optional Int64 fields: uid as field 1 and news_id as field 2.
    /// Either field is omitted when it is zero.
    /// </summary>
    private static void Write(global::Pmisc.NewsHistory obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.NewsHistory))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.NewsHistory), ((object)obj).GetType());
        {
            global::System.Int64 tmp = obj.uid;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);  // 1 = uid
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.news_id;
            // As an example, news_id = 300 writes the header 0x10 followed by the varint bytes
            // 0xAC 0x02.
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);  // 2 = news_id
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a NewsHistory, overwriting uid and news_id only when their fields are present in the
    /// input.
    /// </summary>
    private static global::Pmisc.NewsHistory Read(global::Pmisc.NewsHistory obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:if (obj == null) {
                    obj = new global::Pmisc.NewsHistory();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.uid = reader.ReadInt64();
                break;
                case 2:if (obj == null) {
                    obj = new global::Pmisc.NewsHistory();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.news_id = reader.ReadInt64();
                break;
                default:   if (obj == null) {
                                obj = new global::Pmisc.NewsHistory();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        // Field numbers above 2 are stored as extension data and returned on the
                        // next Write.
                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        if (obj == null) {
            obj = new global::Pmisc.NewsHistory();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a NewsHistoryList as one field 1 sub-message per NewsHistory element. The exact-type
    /// check applies to both the list and each element.
    /// </summary>
    private static void Write(global::Pmisc.NewsHistoryList obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.NewsHistoryList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.NewsHistoryList), ((object)obj).GetType());
        
        // write all of the list items
        var items = obj.list;
        if(items != null) {
            foreach(var item in items) { 
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);  // 1 = list items
                SubItemToken tok2 = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok2, writer);
            }
        }
        

        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a NewsHistoryList. Elements are appended to the list already on obj when there is
    /// one.
    /// </summary>
    private static global::Pmisc.NewsHistoryList Read(global::Pmisc.NewsHistoryList obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1: {  // list items
                            if (obj == null) {
                                obj = new global::Pmisc.NewsHistoryList();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            var items = obj.list;
                            if(items == null) items = new List<global::Pmisc.NewsHistory>();
                            int field2 = reader.FieldNumber;
                            do {
                                SubItemToken tok2 = ProtoReader.StartSubItem(reader);
                                // The NewsHistory Read stops at the sub-item's end, so EndSubItem
                                // can then restore the outer message's bounds.
                                var item = Read((global::Pmisc.NewsHistory)null, reader);
                                ProtoReader.EndSubItem(tok2, reader);
                                items.Add(item);
                            } while (reader.TryReadFieldHeader(field2));
                        }
                        break;
                default:   if (obj == null) {
                                obj = new global::Pmisc.NewsHistoryList();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        if (obj == null) {
            obj = new global::Pmisc.NewsHistoryList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a NewsMaster in two kinds of encoding: Int64 fields 1 and 3 to 8 as varints, and
    /// string fields 2 and 9 to 14 as length-delimited text. Any field holding its default value is
    /// left out.
    /// </summary>
    private static void Write(global::Pmisc.NewsMaster obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.NewsMaster))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.NewsMaster), ((object)obj).GetType());
        {
            global::System.Int64 tmp = obj.id;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);  // 1 = id
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            var tmp = obj.unique_id;
            // Both null and empty strings are skipped, so either one comes back from Read as
            // whatever value the target already holds.
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);  // 2 = unique_id
                // The string is written as a length prefix followed by its UTF-8 bytes. A
                // non-empty unique_id, for example, starts with the header (2 << 3) | 2 = 0x12.
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.status;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);  // 3 = status
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.category;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);  // 4 = category
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.type;
            if(tmp != default(global::System.Int64)) {
                // The header for field 5 as a varint is 0x28; a type of 1 writes 0x28 0x01.
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);  // 5 = type
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.priority;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);  // 6 = priority
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.banner_type;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);  // 7 = banner_type
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.banner_id;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);  // 8 = banner_id
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            var tmp = obj.platform;
            // Field 9 switches back to string encoding after the run of Int64 fields 3 to 8.
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);  // 9 = platform
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.title;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);  // 10 = title
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.body;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);  // 11 = body
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            // The three date fields are written as plain strings. Nothing here parses them or
            // checks their format.
            var tmp = obj.open_date;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);  // 12 = open_date
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.newcome_date;
            if (tmp != null && tmp != "") {
                // The header for field 13 with wire type String is (13 << 3) | 2 = 0x6A.
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);  // 13 = newcome_date
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.close_date;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);  // 14 = close_date
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        // Extension data is written after field 14.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a NewsMaster field by field and merges into obj when one is supplied. Numeric fields
    /// overwrite on every occurrence, and string fields overwrite only when the reader returns a
    /// non-null value.
    /// </summary>
    private static global::Pmisc.NewsMaster Read(global::Pmisc.NewsMaster obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.id = reader.ReadInt64();
                break;
                case 2:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                // A null result leaves the current unique_id untouched. A non-null result,
                // including an empty one, replaces it.
                var tmpvalue = reader.ReadString();
                if (tmpvalue != null) {
                    obj.unique_id = tmpvalue;
                }
                break;
                case 3:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.status = reader.ReadInt64();
                break;
                case 4:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.category = reader.ReadInt64();
                break;
                case 5:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.type = reader.ReadInt64();
                break;
                case 6:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.priority = reader.ReadInt64();
                break;
                case 7:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.banner_type = reader.ReadInt64();
                break;
                case 8:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                obj.banner_id = reader.ReadInt64();
                break;
                case 9:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                // Each string case has its own temporary name, because switch sections share one
                // scope and a repeated name would not compile.
                var tmpvalue9 = reader.ReadString();
                if (tmpvalue9 != null) {
                    obj.platform = tmpvalue9;
                }
                break;
                case 10:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                var tmpvalue10 = reader.ReadString();
                if (tmpvalue10 != null) {
                    obj.title = tmpvalue10;
                }
                break;
                case 11:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                var tmpvalue11 = reader.ReadString();
                if (tmpvalue11 != null) {
                    obj.body = tmpvalue11;
                }
                break;
                case 12:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                var tmpvalue12 = reader.ReadString();
                if (tmpvalue12 != null) {
                    obj.open_date = tmpvalue12;
                }
                break;
                case 13:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                var tmpvalue13 = reader.ReadString();
                if (tmpvalue13 != null) {
                    obj.newcome_date = tmpvalue13;
                }
                break;
                case 14:if (obj == null) {
                    obj = new global::Pmisc.NewsMaster();
                    ProtoReader.NoteObject(obj, reader);
                }
                var tmpvalue14 = reader.ReadString();
                if (tmpvalue14 != null) {
                    obj.close_date = tmpvalue14;
                }
                break;
                // Unknown fields, including any numbered above 14, are kept as extension data
                // instead of being discarded.
                default:   if (obj == null) {
                                obj = new global::Pmisc.NewsMaster();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        // The method returns a new NewsMaster even when the message is empty and no obj was
        // supplied.
        if (obj == null) {
            obj = new global::Pmisc.NewsMaster();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a NewsMasterList. Each element becomes a field 1 sub-message holding all of that
    /// element's non-default NewsMaster fields.
    /// </summary>
    private static void Write(global::Pmisc.NewsMasterList obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.NewsMasterList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.NewsMasterList), ((object)obj).GetType());
        
        // write all of the list items
        var items = obj.list;
        if(items != null) {
            foreach(var item in items) { 
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);  // 1 = list items
                SubItemToken tok2 = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok2, writer);
            }
        }
        

        ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    /// <summary>
    /// Decodes a NewsMasterList by calling the NewsMaster Read once per field 1 entry and appending
    /// the results.
    /// </summary>
    private static global::Pmisc.NewsMasterList Read(global::Pmisc.NewsMasterList obj, ProtoReader reader) {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1: {  // list items
                            if (obj == null) {
                                obj = new global::Pmisc.NewsMasterList();
                                ProtoReader.NoteObject(obj, reader);
                            }
                            var items = obj.list;
                            if(items == null) items = new List<global::Pmisc.NewsMaster>();
                            int field2 = reader.FieldNumber;
                            do {
                                SubItemToken tok2 = ProtoReader.StartSubItem(reader);
                                // Because the target is null, each NewsMaster starts from a new
                                // instance and keeps none of the values from the element before
                                // it.
                                var item = Read((global::Pmisc.NewsMaster)null, reader);
                                ProtoReader.EndSubItem(tok2, reader);
                                items.Add(item);
                            } while (reader.TryReadFieldHeader(field2));
                        }
                        break;
                default:   if (obj == null) {
                                obj = new global::Pmisc.NewsMasterList();
                                ProtoReader.NoteObject(obj, reader);
                            }

                        reader.AppendExtensionData(obj);
                        break;
            }
        }
        if (obj == null) {
            obj = new global::Pmisc.NewsMasterList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    
    /// <summary>
    /// Writes a PaymentLog with fields 1 to 14 in order. String fields are skipped when they are
    /// null or empty, numeric fields when they are zero, and extension data is appended last.
    /// </summary>
    private static void Write(global::Pmisc.PaymentLog obj, ProtoWriter writer) {
        if(((object)obj).GetType() != typeof(global::Pmisc.PaymentLog))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.PaymentLog), ((object)obj).GetType());
        {
            global::System.Int64 tmp = obj.uid;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);  // 1 = uid
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            // order_id, status, type and sub_type are all length-delimited strings, so status and
            // type here are text, unlike the Int64 status and type on NewsMaster.
            var tmp = obj.order_id;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);  // 2 = order_id
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.status;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);  // 3 = status
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.type;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);  // 4 = type
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            var tmp = obj.sub_type;
            if (tmp != null && tmp != "") {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);  // 5 = sub_type
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.prod_id;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);  // 6 = prod_id
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            // Each price and coin field is written exactly as stored. No value is derived from
            // another one in this method.
            global::System.Int64 tmp = obj.unit_price;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);  // 7 = unit_price
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.count;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);  // 8 = count
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            // A total_price of 1200 writes the header 0x48 followed by the varint bytes 0xB0 0x09.
            global::System.Int64 tmp = obj.total_price;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);  // 9 = total_price
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.free_coin;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);  // 10 = free_coin
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.paid_coin;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);  // 11 = paid_coin
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            global::System.Int64 tmp = obj.sum_coin;
            if(tmp != default(global::System.Int64)) {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);  // 12 = sum_coin
                ProtoWriter.WriteInt64(tmp, writer);
            }
        }

        {
            // The comparison with default(double) skips both 0.0 and -0.0, because they compare
            // equal, while NaN compares unequal to zero and is written.
            double tmp = obj.consumption;
            if(tmp != default(double)) {
                // A double uses wire type Fixed64. The header is (13 << 3) | 1 = 0x69, followed by
                // eight bytes of the value.
                ProtoWriter.WriteFieldHeader(13, WireType.Fixed64, writer);  // 13 = consumption
                ProtoWriter.WriteDouble(tmp, writer);
            }
        }

        {
            var tmp = obj.platform;
            if (tmp != null && tmp != "") {
                // The header for field 14 with wire type String is (14 << 3) | 2 = 0x72, followed
                // by the length and UTF-8 bytes of platform.
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);  // 14 = platform
                ProtoWriter.WriteString(tmp, writer);
            }
        }

        // Extension data comes after field 14, the last known field of PaymentLog.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
