public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {

    /// <summary>
    /// Encodes a VirtualUser as protobuf fields 1 to 8, in field-number order. Longs go out as
    /// varints and strings as length-delimited values. Any field holding its default value is left
    /// out, so the reader sees it as absent.
    /// </summary>
    private static void Write(global::Quanonia.VirtualUser obj, ProtoBuf.ProtoWriter dest) {
        // The type must match exactly, not merely be assignable. A derived instance would have
        // fields this method does not know about, so it is rejected here rather than written with
        // those fields quietly dropped.
        if(obj.GetType() != typeof(global::Quanonia.VirtualUser)) ThrowUnexpectedSubtype(typeof(global::Quanonia.VirtualUser), obj.GetType());
        // A zero uid writes nothing. For uid 300 the field-1 varint header is (1 << 3) | 0 = 8,
        // followed by 0xAC 0x02, so the field takes three bytes.
        long Z1 = (long)(obj.uid);
        if (Z1 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z1, dest);
        }
        // Same rule as uid. A negative level is still written as a varint of the full 64-bit two's
        // complement value, which takes ten bytes.
        long Z2 = (long)(obj.level);
        if (Z2 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z2, dest);
        }
        // Null and empty strings are treated alike and both skipped. On reading, an empty nickname
        // therefore cannot be told apart from a missing one.
        string Z3 = (string)(obj.nickname);
        if(Z3 != null && Z3 != "")
        {
            // Field 3 with the String wire type gives the header (3 << 3) | 2 = 26, followed by a
            // length prefix and the UTF-8 bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(Z3, dest);
        }
        // Comment uses field 4 and follows the same skip rule as nickname.
        string Z4 = (string)(obj.comment);
        if(Z4 != null && Z4 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(Z4, dest);
        }
        // Fields 5 to 8 are all optional longs, encoded like uid. Each is skipped when zero.
        long Z5 = (long)(obj.card_id);
        if (Z5 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z5, dest);
        }
        long Z6 = (long)(obj.card_property_id);
        if (Z6 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z6, dest);
        }
        long Z7 = (long)(obj.card_level);
        if (Z7 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z7, dest);
        }
        long Z8 = (long)(obj.active_skill_level);
        if (Z8 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z8, dest);
        }
        // Writes out any unknown fields that an earlier Read kept on this object. Because it comes
        // last, those fields follow the known ones in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes VirtualUser fields until the reader reports no more headers. The reader stops at the
    /// end of the stream or of the enclosing sub-item. If obj is non-null, the fields read
    /// overwrite its values in place. Otherwise a new instance is created on the first field seen.
    /// </summary>
    private static global::Quanonia.VirtualUser Read(global::Quanonia.VirtualUser obj, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 or less when nothing is left to read at this level, and that
        // ends the loop. Fields may arrive in any order. A repeated scalar field keeps its last
        // value.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1 /* uid */:
                // The instance is created only when the first field arrives. NoteObject registers
                // the new instance with the reader before any values are set on it.
                if (obj == null) { var __z1 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    // Reads field 1 as a 64-bit value. This matches the WriteInt64 call used by
                    // Write for the same field number.
                    long Z1 = (long) source.ReadInt64();
                    obj.uid = Z1;
                }
                break;
            case 2 /* level */:
                if (obj == null) { var __z2 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z2, source); obj = __z2; }
                {
                    long Z2 = (long) source.ReadInt64();
                    obj.level = Z2;
                }
                break;
            case 3 /* nickname */:
                if (obj == null) { var __z3 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z3, source); obj = __z3; }
                {
                    string Z3 = source.ReadString();
                    // A null from ReadString leaves the current nickname untouched instead of
                    // clearing it.
                    if(Z3 != null) obj.nickname = Z3;
                }
                break;
            case 4 /* comment */:
                if (obj == null) { var __z4 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z4, source); obj = __z4; }
                {
                    string Z4 = source.ReadString();
                    // Comment follows the same null guard as nickname.
                    if(Z4 != null) obj.comment = Z4;
                }
                break;
            case 5 /* card_id */:
                if (obj == null) { var __z5 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z5, source); obj = __z5; }
                {
                    // Fields 5 to 8 are read the same way as uid, each into its own member.
                    long Z5 = (long) source.ReadInt64();
                    obj.card_id = Z5;
                }
                break;
            case 6 /* card_property_id */:
                if (obj == null) { var __z6 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z6, source); obj = __z6; }
                {
                    long Z6 = (long) source.ReadInt64();
                    obj.card_property_id = Z6;
                }
                break;
            case 7 /* card_level */:
                if (obj == null) { var __z7 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z7, source); obj = __z7; }
                {
                    long Z7 = (long) source.ReadInt64();
                    obj.card_level = Z7;
                }
                break;
            case 8 /* active_skill_level */:
                if (obj == null) { var __z8 = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z8, source); obj = __z8; }
                {
                    long Z8 = (long) source.ReadInt64();
                    obj.active_skill_level = Z8;
                }
                break;
            // Any other field number also creates the instance if it is still missing, so unknown
            // data always has a target to attach to.
            default:
                if (obj == null) { var __zd = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                // The unknown field is stored on the object, and the Write method replays it
                // through AppendExtensionData, so the data survives a round trip.
                source.AppendExtensionData(obj);
                break;
            }
        }
        // An empty message, such as a zero-length sub-item in a list, still yields a fresh
        // VirtualUser. This method therefore never returns null.
        if (obj == null) { var __z = new global::Quanonia.VirtualUser(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Writes each entry of the list as a separate field-1 sub-message. This is the standard
    /// protobuf encoding for a repeated message field.
    /// </summary>
    private static void Write(global::Quanonia.VirtualUserList obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Quanonia.VirtualUserList)) ThrowUnexpectedSubtype(typeof(global::Quanonia.VirtualUserList), obj.GetType());
        System.Collections.Generic.List<global::Quanonia.VirtualUser> Z1 = (System.Collections.Generic.List<global::Quanonia.VirtualUser>)(obj.list);
        // A null list and an empty list both write nothing, so the reader cannot tell them apart.
        if (Z1 != null)
        {
            { var Zc = Z1.GetEnumerator(); for (bool Zn = Zc.MoveNext(); Zn; Zn = Zc.MoveNext()) {
                var Zv = (global::Quanonia.VirtualUser)Zc.Current;
                // String is the length-delimited wire type, which is also used for nested
                // messages. For field 1 the header byte is (1 << 3) | 2 = 10.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the nested Write so the writer can emit the
                // element's byte length before its contents. The token must go back to EndSubItem
                // in the same order.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(Zv, dest);
                // Calls the VirtualUser overload of Write, so every element also goes through the
                // exact-type check.
                Write(Zv, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }}
        }
        // Unknown fields kept from a previous read are appended after all list entries.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a VirtualUserList. Field 1 entries are decoded as nested VirtualUser messages. Every
    /// other field is kept as extension data.
    /// </summary>
    private static global::Quanonia.VirtualUserList Read(global::Quanonia.VirtualUserList obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1 /* list */:
                // Created lazily, as in VirtualUser Read, so a message with no fields still
                // reaches the fallback below.
                if (obj == null) { var __z1 = new global::Quanonia.VirtualUserList(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    System.Collections.Generic.List<global::Quanonia.VirtualUser> Z1 = obj.list;
                    // When the object has no list yet, a new local list is created to collect the
                    // decoded entries.
                    if (Z1 == null)
                    {
                        Z1 = new System.Collections.Generic.List<global::Quanonia.VirtualUser>();

                    }
                    {
                        // Records the current field number so the inner loop can keep taking
                        // back-to-back entries with the same number without going back to the
                        // outer switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<global::Quanonia.VirtualUser> ZI1 = Z1;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes. The nested Read therefore stops at the end of this entry
                            // and not at the end of the whole list.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the nested Read build a new VirtualUser for each
                            // entry instead of merging into an earlier one.
                            global::Quanonia.VirtualUser ZIO1 = Read((global::Quanonia.VirtualUser)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            // The element is never null here, because the nested Read always
                            // returns an instance, even for an empty entry.
                            ZI1.Add(ZIO1);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            default:
                if (obj == null) { var __zd = new global::Quanonia.VirtualUserList(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                source.AppendExtensionData(obj);
                break;
            }
        }
        // An empty stream still produces a VirtualUserList instance rather than null.
        if (obj == null) { var __z = new global::Quanonia.VirtualUserList(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Encodes a BbsBookmark as three optional varint fields: uid (1), topic_id (2) and bbs_type
    /// (3). Each is skipped when zero.
    /// </summary>
    private static void Write(global::Pmisc.BbsBookmark obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Pmisc.BbsBookmark)) ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsBookmark), obj.GetType());
        long Z1 = (long)(obj.uid);
        if (Z1 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z1, dest);
        }
        long Z2 = (long)(obj.topic_id);
        if (Z2 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z2, dest);
        }
        // bbs_type is cast to long and written with the same varint encoding as the two id fields.
        // For a value of 2 the bytes are 0x18 0x02.
        long Z3 = (long)(obj.bbs_type);
        if (Z3 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z3, dest);
        }
        // Appended last, so any kept unknown fields follow the known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a BbsBookmark. It has the same lazy creation, overwrite-on-merge and unknown-field
    /// handling as the VirtualUser reader.
    /// </summary>
    private static global::Pmisc.BbsBookmark Read(global::Pmisc.BbsBookmark obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1 /* uid */:
                if (obj == null) { var __z1 = new global::Pmisc.BbsBookmark(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    long Z1 = (long) source.ReadInt64();
                    obj.uid = Z1;
                }
                break;
            case 2 /* topic_id */:
                if (obj == null) { var __z2 = new global::Pmisc.BbsBookmark(); ProtoBuf.ProtoReader.NoteObject(__z2, source); obj = __z2; }
                {
                    long Z2 = (long) source.ReadInt64();
                    obj.topic_id = Z2;
                }
                break;
            case 3 /* bbs_type */:
                if (obj == null) { var __z3 = new global::Pmisc.BbsBookmark(); ProtoBuf.ProtoReader.NoteObject(__z3, source); obj = __z3; }
                {
                    long Z3 = (long) source.ReadInt64();
                    obj.bbs_type = Z3;
                }
                break;
            default:
                if (obj == null) { var __zd = new global::Pmisc.BbsBookmark(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                source.AppendExtensionData(obj);
                break;
            }
        }
        if (obj == null) { var __z = new global::Pmisc.BbsBookmark(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Writes every bookmark as a length-delimited field-1 sub-message. A null or empty list writes
    /// no entries at all.
    /// </summary>
    private static void Write(global::Pmisc.BbsBookmarkList obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Pmisc.BbsBookmarkList)) ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsBookmarkList), obj.GetType());
        System.Collections.Generic.List<global::Pmisc.BbsBookmark> Z1 = (System.Collections.Generic.List<global::Pmisc.BbsBookmark>)(obj.list);
        if (Z1 != null)
        {
            { var Zc = Z1.GetEnumerator(); for (bool Zn = Zc.MoveNext(); Zn; Zn = Zc.MoveNext()) {
                var Zv = (global::Pmisc.BbsBookmark)Zc.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // The length prefix depends on the bookmark's encoded size, so each Start must be
                // paired with its own EndSubItem before the next element begins.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(Zv, dest);
                Write(Zv, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }}
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a BbsBookmarkList. Each field-1 entry becomes a new BbsBookmark built by the bookmark
    /// Read overload.
    /// </summary>
    private static global::Pmisc.BbsBookmarkList Read(global::Pmisc.BbsBookmarkList obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1 /* list */:
                if (obj == null) { var __z1 = new global::Pmisc.BbsBookmarkList(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    System.Collections.Generic.List<global::Pmisc.BbsBookmark> Z1 = obj.list;
                    // If there is no list yet, a new one is created to hold the entries decoded
                    // below.
                    if (Z1 == null)
                    {
                        Z1 = new System.Collections.Generic.List<global::Pmisc.BbsBookmark>();

                    }
                    {
                        // Consecutive field-1 headers are taken in this inner loop. For example,
                        // three bookmarks written back to back are read in one pass of the outer
                        // switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<global::Pmisc.BbsBookmark> ZI1 = Z1;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // A fresh bookmark is built for each entry. Fields absent from the
                            // entry keep the new instance's initial values.
                            global::Pmisc.BbsBookmark ZIO1 = Read((global::Pmisc.BbsBookmark)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            ZI1.Add(ZIO1);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            default:
                if (obj == null) { var __zd = new global::Pmisc.BbsBookmarkList(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                source.AppendExtensionData(obj);
                break;
            }
        }
        // Guarantees a non-null result, even for a zero-length list message.
        if (obj == null) { var __z = new global::Pmisc.BbsBookmarkList(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Encodes a BbsPost with ten fields. Fields 1, 2 and 5 to 9 are varint longs. Fields 3, 4 and
    /// 10 are strings. Zero longs and null or empty strings are omitted.
    /// </summary>
    private static void Write(global::Pmisc.BbsPost obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Pmisc.BbsPost)) ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsPost), obj.GetType());
        long Z1 = (long)(obj.seq);
        if (Z1 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z1, dest);
        }
        long Z2 = (long)(obj.uid);
        if (Z2 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z2, dest);
        }
        string Z3 = (string)(obj.nickname);
        if(Z3 != null && Z3 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(Z3, dest);
        }
        string Z4 = (string)(obj.message);
        if(Z4 != null && Z4 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(Z4, dest);
        }
        long Z5 = (long)(obj.reply_seq);
        if (Z5 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z5, dest);
        }
        long Z6 = (long)(obj.reply_uid);
        if (Z6 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z6, dest);
        }
        // is_block, is_deleted and is_corrected are longs on the wire, not bools. A value of 1 for
        // is_block is written as header 0x38 followed by 0x01.
        long Z7 = (long)(obj.is_block);
        if (Z7 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z7, dest);
        }
        long Z8 = (long)(obj.is_deleted);
        if (Z8 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z8, dest);
        }
        long Z9 = (long)(obj.is_corrected);
        if (Z9 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z9, dest);
        }
        // created_at is written as text, not as a number. Field 10 with the String wire type gives
        // the header (10 << 3) | 2 = 82.
        string ZA = (string)(obj.created_at);
        if(ZA != null && ZA != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(ZA, dest);
        }
        // Kept unknown fields are re-emitted after field 10.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a BbsPost. Each known field number is mapped to its member, and anything else is
    /// kept as extension data. The result is never null.
    /// </summary>
    private static global::Pmisc.BbsPost Read(global::Pmisc.BbsPost obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            // The seq field is read as a 64-bit value, matching WriteInt64 in the writer.
            case 1 /* seq */:
                if (obj == null) { var __z1 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    long Z1 = (long) source.ReadInt64();
                    obj.seq = Z1;
                }
                break;
            case 2 /* uid */:
                if (obj == null) { var __z2 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z2, source); obj = __z2; }
                {
                    long Z2 = (long) source.ReadInt64();
                    obj.uid = Z2;
                }
                break;
            case 3 /* nickname */:
                if (obj == null) { var __z3 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z3, source); obj = __z3; }
                {
                    string Z3 = source.ReadString();
                    if(Z3 != null) obj.nickname = Z3;
                }
                break;
            case 4 /* message */:
                if (obj == null) { var __z4 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z4, source); obj = __z4; }
                {
                    string Z4 = source.ReadString();
                    // As with the other strings, a null read leaves message unchanged.
                    if(Z4 != null) obj.message = Z4;
                }
                break;
            case 5 /* reply_seq */:
                if (obj == null) { var __z5 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z5, source); obj = __z5; }
                {
                    long Z5 = (long) source.ReadInt64();
                    obj.reply_seq = Z5;
                }
                break;
            case 6 /* reply_uid */:
                if (obj == null) { var __z6 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z6, source); obj = __z6; }
                {
                    long Z6 = (long) source.ReadInt64();
                    obj.reply_uid = Z6;
                }
                break;
            case 7 /* is_block */:
                if (obj == null) { var __z7 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z7, source); obj = __z7; }
                {
                    long Z7 = (long) source.ReadInt64();
                    // The value is stored as the raw long it was read as, with no conversion to a
                    // boolean.
                    obj.is_block = Z7;
                }
                break;
            case 8 /* is_deleted */:
                if (obj == null) { var __z8 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z8, source); obj = __z8; }
                {
                    long Z8 = (long) source.ReadInt64();
                    obj.is_deleted = Z8;
                }
                break;
            case 9 /* is_corrected */:
                if (obj == null) { var __z9 = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z9, source); obj = __z9; }
                {
                    long Z9 = (long) source.ReadInt64();
                    obj.is_corrected = Z9;
                }
                break;
            case 10 /* created_at */:
                if (obj == null) { var __zA = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__zA, source); obj = __zA; }
                {
                    string ZA = source.ReadString();
                    // created_at is stored exactly as text, with no parsing into a date type.
                    if(ZA != null) obj.created_at = ZA;
                }
                break;
            default:
                if (obj == null) { var __zd = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                source.AppendExtensionData(obj);
                break;
            }
        }
        // A message with no fields still returns a new BbsPost.
        if (obj == null) { var __z = new global::Pmisc.BbsPost(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Encodes a BbsPostFree. Its field numbers differ from BbsPost: topic_id is 1, seq is 2 and
    /// uid is 3, and it has no nickname, is_block or created_at. The two types cannot read each
    /// other's bytes field for field.
    /// </summary>
    private static void Write(global::Pmisc.BbsPostFree obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Pmisc.BbsPostFree)) ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsPostFree), obj.GetType());
        long Z1 = (long)(obj.topic_id);
        if (Z1 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z1, dest);
        }
        long Z2 = (long)(obj.seq);
        if (Z2 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z2, dest);
        }
        long Z3 = (long)(obj.uid);
        if (Z3 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z3, dest);
        }
        // message is field 4 here, as it is in BbsPost, and it is skipped when null or empty.
        string Z4 = (string)(obj.message);
        if(Z4 != null && Z4 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(Z4, dest);
        }
        long Z5 = (long)(obj.reply_seq);
        if (Z5 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z5, dest);
        }
        long Z6 = (long)(obj.reply_uid);
        if (Z6 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z6, dest);
        }
        // is_deleted is field 7 and is_corrected is field 8 in this type, each one lower than in
        // BbsPost.
        long Z7 = (long)(obj.is_deleted);
        if (Z7 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z7, dest);
        }
        long Z8 = (long)(obj.is_corrected);
        if (Z8 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(Z8, dest);
        }
        // Unknown fields kept from an earlier read are written last.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a BbsPostFree by its own field numbering. A stray field from another layout, such as
    /// 9 or 10, falls to the default branch and is kept as extension data.
    /// </summary>
    private static global::Pmisc.BbsPostFree Read(global::Pmisc.BbsPostFree obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1 /* topic_id */:
                if (obj == null) { var __z1 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    long Z1 = (long) source.ReadInt64();
                    obj.topic_id = Z1;
                }
                break;
            case 2 /* seq */:
                if (obj == null) { var __z2 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z2, source); obj = __z2; }
                {
                    long Z2 = (long) source.ReadInt64();
                    obj.seq = Z2;
                }
                break;
            case 3 /* uid */:
                if (obj == null) { var __z3 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z3, source); obj = __z3; }
                {
                    long Z3 = (long) source.ReadInt64();
                    obj.uid = Z3;
                }
                break;
            case 4 /* message */:
                if (obj == null) { var __z4 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z4, source); obj = __z4; }
                {
                    string Z4 = source.ReadString();
                    if(Z4 != null) obj.message = Z4;
                }
                break;
            case 5 /* reply_seq */:
                if (obj == null) { var __z5 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z5, source); obj = __z5; }
                {
                    long Z5 = (long) source.ReadInt64();
                    obj.reply_seq = Z5;
                }
                break;
            case 6 /* reply_uid */:
                if (obj == null) { var __z6 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z6, source); obj = __z6; }
                {
                    long Z6 = (long) source.ReadInt64();
                    obj.reply_uid = Z6;
                }
                break;
            // Field 7 is is_deleted in this type. In BbsPost, field 7 is is_block.
            case 7 /* is_deleted */:
                if (obj == null) { var __z7 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z7, source); obj = __z7; }
                {
                    long Z7 = (long) source.ReadInt64();
                    obj.is_deleted = Z7;
                }
                break;
            case 8 /* is_corrected */:
                if (obj == null) { var __z8 = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z8, source); obj = __z8; }
                {
                    long Z8 = (long) source.ReadInt64();
                    obj.is_corrected = Z8;
                }
                break;
            default:
                if (obj == null) { var __zd = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                // Stores the unrecognised field so the writer can append it again later.
                source.AppendExtensionData(obj);
                break;
            }
        }
        // An empty message still yields a BbsPostFree instance.
        if (obj == null) { var __z = new global::Pmisc.BbsPostFree(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Writes each BbsPostFree as a field-1 sub-message, length-prefixed through the StartSubItem
    /// and EndSubItem pair.
    /// </summary>
    private static void Write(global::Pmisc.BbsPostFreeList obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Pmisc.BbsPostFreeList)) ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsPostFreeList), obj.GetType());
        System.Collections.Generic.List<global::Pmisc.BbsPostFree> Z1 = (System.Collections.Generic.List<global::Pmisc.BbsPostFree>)(obj.list);
        if (Z1 != null)
        {
            { var Zc = Z1.GetEnumerator(); for (bool Zn = Zc.MoveNext(); Zn; Zn = Zc.MoveNext()) {
                var Zv = (global::Pmisc.BbsPostFree)Zc.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(Zv, dest);
                // Uses the BbsPostFree overload of Write, which applies its own exact-type check
                // to each element.
                Write(Zv, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }}
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a BbsPostFreeList. Each field-1 entry is decoded as a new BbsPostFree, and other
    /// fields are kept as extension data.
    /// </summary>
    private static global::Pmisc.BbsPostFreeList Read(global::Pmisc.BbsPostFreeList obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1 /* list */:
                if (obj == null) { var __z1 = new global::Pmisc.BbsPostFreeList(); ProtoBuf.ProtoReader.NoteObject(__z1, source); obj = __z1; }
                {
                    System.Collections.Generic.List<global::Pmisc.BbsPostFree> Z1 = obj.list;
                    if (Z1 == null)
                    {
                        Z1 = new System.Collections.Generic.List<global::Pmisc.BbsPostFree>();

                    }
                    {
                        // The inner loop drains a run of field-1 entries. The first header has
                        // already been consumed by the outer ReadFieldHeader, which is why this is
                        // a do-while.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<global::Pmisc.BbsPostFree> ZI1 = Z1;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Null is passed so every entry gets its own new BbsPostFree and no
                            // entry is merged into another.
                            global::Pmisc.BbsPostFree ZIO1 = Read((global::Pmisc.BbsPostFree)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            ZI1.Add(ZIO1);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                }
                break;
            default:
                if (obj == null) { var __zd = new global::Pmisc.BbsPostFreeList(); ProtoBuf.ProtoReader.NoteObject(__zd, source); obj = __zd; }
                source.AppendExtensionData(obj);
                break;
            }
        }
        // Returns a non-null list object even when the stream held no fields.
        if (obj == null) { var __z = new global::Pmisc.BbsPostFreeList(); ProtoBuf.ProtoReader.NoteObject(__z, source); obj = __z; }
        return obj;
    }

    /// <summary>
    /// Writes a BbsPostList by emitting each BbsPost as a repeated field-1 sub-message. A null or
    /// empty list writes no entries.
    /// </summary>
    private static void Write(global::Pmisc.BbsPostList obj, ProtoBuf.ProtoWriter dest) {
        if(obj.GetType() != typeof(global::Pmisc.BbsPostList)) ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsPostList), obj.GetType());
        System.Collections.Generic.List<global::Pmisc.BbsPost> Z1 = (System.Collections.Generic.List<global::Pmisc.BbsPost>)(obj.list);
        if (Z1 != null)
        {
            { var Zc = Z1.GetEnumerator(); for (bool Zn = Zc.MoveNext(); Zn; Zn = Zc.MoveNext()) {
                var Zv = (global::Pmisc.BbsPost)Zc.Current;
                // The header for each element is (1 << 3) | 2 = 10, followed by a length prefix
                // that is filled in by the StartSubItem and EndSubItem pair.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(Zv, dest);
                Write(Zv, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }}
        }
        // Any unknown fields kept on the list object are written after all the posts.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
