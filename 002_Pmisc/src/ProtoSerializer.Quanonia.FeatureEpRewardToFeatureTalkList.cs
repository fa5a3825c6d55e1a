/*
 * Converts several Quanonia record types and their list wrappers to and from the protobuf wire
 * format using protobuf-net's ProtoReader and ProtoWriter. Each record Write emits its non-default
 * fields as numbered varint or length-delimited entries. Each list Write nests its records as
 * repeated length-delimited field 1 entries, calling the record Write between StartSubItem and
 * EndSubItem. Each Read loops over field headers until the current message ends, creates the
 * target object on the first field (or at the end if no field came), and registers it with
 * NoteObject. Unrecognised field numbers are kept as extension data on read and appended after the
 * known fields on write, so they survive a read/write round trip.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Builds or merges a FeatureEpReward. Fields 1 to 6 map to id, feature_id, type, ep, loop_ep
    /// and reward_id, and each is read as a 64-bit integer. When obj is non-null, it is filled in
    /// place: a field absent from the stream keeps its prior value, and a field that appears twice
    /// keeps the last value read.
    /// </summary>
    private static Quanonia.FeatureEpReward Read(Quanonia.FeatureEpReward obj, ProtoBuf.ProtoReader source)
    {
    // ReadFieldHeader returns 0 at the end of the current message. When this runs inside a list
    // Read, that end is the entry boundary set by StartSubItem, so the loop stops after one nested
    // record.
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    // The object is created on the first field so that an instance passed in by
                    // the caller is reused. NoteObject registers each newly created instance with
                    // the reader, which protobuf-net expects for objects it builds during a read.
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.id = source.ReadInt64();
                    continue;
                }
            case 2:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.feature_id = source.ReadInt64();
                    continue;
                }
            case 3:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.type = source.ReadInt64();
                    continue;
                }
            case 4:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.ep = source.ReadInt64();
                    continue;
                }
            case 5:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.loop_ep = source.ReadInt64();
                    continue;
                }
            case 6:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.reward_id = source.ReadInt64();
                    continue;
                }
            // Any field number outside 1 to 6 lands here, and AppendExtensionData stores the field
            // on obj instead of discarding it. Here break leaves only the switch, so the while
            // loop goes on to the next header.
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    // A zero-length message never enters the loop body, so this still returns a new default
    // instance rather than null.
    if (obj == null)
    {
        obj = new Quanonia.FeatureEpReward();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes one field 1 entry per list item, in list order. A null list writes no field 1 at all,
    /// so on the wire it looks the same as an empty list.
    /// </summary>
    private static void Write(Quanonia.FeatureEpRewardList obj, ProtoBuf.ProtoWriter sink)
    {
    // Only the exact type is accepted, because this writer knows only the members declared on
    // FeatureEpRewardList. A derived instance throws before anything is written.
    if (obj.GetType() != typeof(Quanonia.FeatureEpRewardList))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureEpRewardList), obj.GetType());
        if (obj.list != null)
        {
            foreach (Quanonia.FeatureEpReward subItem in obj.list)
            {
                // WireType.String marks the entry as length-delimited. For field 1 the tag byte is
                // (1 << 3) | 2 = 0x0A.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
                // StartSubItem reserves the length prefix, and EndSubItem fills it in once the
                // nested Write has finished. The token must reach EndSubItem on the same sink
                // before the next entry starts.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, sink);
                Write(subItem, sink);
                ProtoBuf.ProtoWriter.EndSubItem(token, sink);
            }
        }
        // Extension data captured by an earlier Read is written after the known fields, so unknown
        // fields pass through unchanged.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Reads a FeatureEpRewardList whose entries arrive as repeated length-delimited field 1
    /// records. Each entry is decoded by the FeatureEpReward Read above.
    /// </summary>
    private static Quanonia.FeatureEpRewardList Read(Quanonia.FeatureEpRewardList obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpRewardList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // When obj.list already holds a list, new entries are added after the existing
                    // ones, so reading into an existing object appends rather than replaces.
                    var tmp2 = obj.list;
                    if (tmp2 == null)
                        tmp2 = new System.Collections.Generic.List<Quanonia.FeatureEpReward>();
                    // The field number is kept so the do/while can consume consecutive field 1
                    // entries directly, without going back through the outer switch for each one.
                    var tmp3 = source.FieldNumber;
                    do
                    {
                        var tmp4 = tmp2;
                        // StartSubItem reads the entry's length prefix and limits the reader to
                        // that many bytes. This is what makes the nested Read stop at the entry's
                        // end; EndSubItem then moves the reader past the boundary.
                        ProtoBuf.SubItemToken tmp5 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the record Read create a fresh instance for every
                        // entry instead of merging into a shared one.
                        var tmp6 = Read((Quanonia.FeatureEpReward)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp5, source);
                        tmp4.Add(tmp6);
                    } while (source.TryReadFieldHeader(tmp3));
                    continue;
                }
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureEpRewardList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Unknown fields at list level are kept on the list object itself, not on any
                    // entry.
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    if (obj == null)
    {
        obj = new Quanonia.FeatureEpRewardList();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes FeatureHowto fields 1 to 9 in ascending field-number order. The 64-bit values use
    /// varint encoding and the text members use length-delimited strings.
    /// </summary>
    private static void Write(Quanonia.FeatureHowto obj, ProtoBuf.ProtoWriter sink)
    {
    if (obj.GetType() != typeof(Quanonia.FeatureHowto))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureHowto), obj.GetType());
        {
            var tmp9 = obj.feature_id;
            // A value of 0 is skipped, so a reader never sees field 1 and leaves feature_id at the
            // instance's starting value. For example, feature_id = 5 writes tag 0x08 followed by
            // the byte 0x05, while any negative value takes ten bytes as a varint.
            if (tmp9 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp9, sink);
            }
        }
        {
            var tmp10 = obj.no;
            if (tmp10 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp10, sink);
            }
        }
        {
            var tmp11 = obj.header;
            // Both null and the empty string are skipped, so the wire format cannot tell them
            // apart: neither one produces a field 3.
            if (tmp11 != null)
                if (!(tmp11=="")) {
                    // Field 3 with WireType.String gives tag (3 << 3) | 2 = 0x1A. It is followed
                    // by the UTF-8 byte length and then the bytes.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp11, sink);
                }
        }
        {
            var tmp12 = obj.body;
            if (tmp12 != null)
                if (!(tmp12=="")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp12, sink);
                }
        }
        {
            var tmp13 = obj.resource_id;
            // resource_id goes out as field 5; like the other integers, it is omitted when it is
            // 0.
            if (tmp13 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp13, sink);
            }
        }
        {
            var tmp14 = obj.link_type;
            if (tmp14 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp14, sink);
            }
        }
        {
            var tmp15 = obj.link;
            // link (field 7), link_text (field 8) and btn_term (field 9) follow the same
            // null-or-empty skip as header and body.
            if (tmp15 != null)
                if (!(tmp15=="")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp15, sink);
                }
        }
        {
            var tmp16 = obj.link_text;
            if (tmp16 != null)
                if (!(tmp16=="")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp16, sink);
                }
        }
        {
            var tmp17 = obj.btn_term;
            if (tmp17 != null)
                if (!(tmp17=="")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp17, sink);
                }
        }
        // Fields captured as extension data during Read are re-emitted here, after field 9.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Builds or merges a FeatureHowto. Fields 1, 2, 5 and 6 are 64-bit integers, and fields 3, 4,
    /// 7, 8 and 9 are strings. A field that appears twice keeps its last value.
    /// </summary>
    private static Quanonia.FeatureHowto Read(Quanonia.FeatureHowto obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.feature_id = source.ReadInt64();
                    continue;
                }
            case 2:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.no = source.ReadInt64();
                    continue;
                }
            case 3:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Only a non-null result replaces header. A null from ReadString leaves
                    // whatever value obj already had.
                    var tmp0 = source.ReadString();
                    if (tmp0 != null)
                        obj.header = tmp0;
                    continue;
                }
            case 4:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp1 = source.ReadString();
                    if (tmp1 != null)
                        obj.body = tmp1;
                    continue;
                }
            case 5:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.resource_id = source.ReadInt64();
                    continue;
                }
            case 6:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.link_type = source.ReadInt64();
                    continue;
                }
            case 7:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp2 = source.ReadString();
                    if (tmp2 != null)
                        obj.link = tmp2;
                    continue;
                }
            case 8:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp3 = source.ReadString();
                    if (tmp3 != null)
                        obj.link_text = tmp3;
                    continue;
                }
            case 9:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp4 = source.ReadString();
                    if (tmp4 != null)
                        obj.btn_term = tmp4;
                    continue;
                }
            // Field numbers above 9 or not listed above are kept as extension data on obj.
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowto();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    // With no fields in the message, an empty FeatureHowto is still created and noted, so callers
    // never get null back.
    if (obj == null)
    {
        obj = new Quanonia.FeatureHowto();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes each FeatureHowto in obj.list as a nested field 1 message, using the FeatureHowto
    /// Write above for the body.
    /// </summary>
    private static void Write(Quanonia.FeatureHowtoList obj, ProtoBuf.ProtoWriter sink)
    {
    // The exact type check runs before the list is touched, so a subtype throws without writing
    // any bytes.
    if (obj.GetType() != typeof(Quanonia.FeatureHowtoList))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureHowtoList), obj.GetType());
        if (obj.list != null)
        {
            foreach (Quanonia.FeatureHowto subItem in obj.list)
            {
                // Each entry gets its own header, so n items produce n separate field 1 records
                // rather than one packed block.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, sink);
                Write(subItem, sink);
                ProtoBuf.ProtoWriter.EndSubItem(token, sink);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Reads a FeatureHowtoList. Each length-delimited field 1 entry is decoded by the FeatureHowto
    /// Read, with that Read confined to the entry's bytes.
    /// </summary>
    private static Quanonia.FeatureHowtoList Read(Quanonia.FeatureHowtoList obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowtoList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp2 = obj.list;
                    if (tmp2 == null)
                        tmp2 = new System.Collections.Generic.List<Quanonia.FeatureHowto>();
                    // Saving the field number lets the inner loop keep consuming entries as long
                    // as the next header is field 1 again.
                    var tmp3 = source.FieldNumber;
                    do
                    {
                        var tmp4 = tmp2;
                        // The token from StartSubItem must be handed back to EndSubItem on the
                        // same reader, or the reader's position and limit are left inside the
                        // entry.
                        ProtoBuf.SubItemToken tmp5 = ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp6 = Read((Quanonia.FeatureHowto)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp5, source);
                        tmp4.Add(tmp6);
                    } while (source.TryReadFieldHeader(tmp3));
                    continue;
                }
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureHowtoList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    if (obj == null)
    {
        obj = new Quanonia.FeatureHowtoList();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes a FeatureList, sending each Quanonia.Feature in obj.list through the Feature overload
    /// of Write as a nested field 1 message.
    /// </summary>
    private static void Write(Quanonia.FeatureList obj, ProtoBuf.ProtoWriter sink)
    {
    if (obj.GetType() != typeof(Quanonia.FeatureList))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureList), obj.GetType());
        if (obj.list != null)
        {
            foreach (Quanonia.Feature subItem in obj.list)
            {
                // Field 1 with WireType.String again produces tag byte 0x0A ahead of each entry's
                // length prefix.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, sink);
                Write(subItem, sink);
                ProtoBuf.ProtoWriter.EndSubItem(token, sink);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Reads a FeatureList. Nested entries are decoded by the Quanonia.Feature overload of Read,
    /// one sub-item at a time.
    /// </summary>
    private static Quanonia.FeatureList Read(Quanonia.FeatureList obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp2 = obj.list;
                    if (tmp2 == null)
                        tmp2 = new System.Collections.Generic.List<Quanonia.Feature>();
                    var tmp3 = source.FieldNumber;
                    do
                    {
                        var tmp4 = tmp2;
                        ProtoBuf.SubItemToken tmp5 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The null argument gives each entry a new Feature instance.
                        var tmp6 = Read((Quanonia.Feature)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp5, source);
                        tmp4.Add(tmp6);
                    } while (source.TryReadFieldHeader(tmp3));
                    continue;
                }
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // Unknown list-level fields become extension data on the FeatureList instance.
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    if (obj == null)
    {
        obj = new Quanonia.FeatureList();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes FeatureRankingReward. Fields 1 to 5 and 7 are 64-bit varints (id, feature_id, type,
    /// upper, lower, reward_id), and field 6 is the special string.
    /// </summary>
    private static void Write(Quanonia.FeatureRankingReward obj, ProtoBuf.ProtoWriter sink)
    {
    if (obj.GetType() != typeof(Quanonia.FeatureRankingReward))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureRankingReward), obj.GetType());
        {
            var tmp28 = obj.id;
            if (tmp28 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp28, sink);
            }
        }
        {
            var tmp29 = obj.feature_id;
            if (tmp29 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp29, sink);
            }
        }
        {
            var tmp30 = obj.type;
            if (tmp30 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp30, sink);
            }
        }
        {
            // upper goes out as field 4 and lower as field 5, each only when non-zero. An upper of
            // 0 therefore leaves no trace on the wire.
            var tmp31 = obj.upper;
            if (tmp31 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp31, sink);
            }
        }
        {
            var tmp32 = obj.lower;
            if (tmp32 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp32, sink);
            }
        }
        {
            var tmp33 = obj.special;
            // special is written as field 6 only when it is non-null and non-empty. The tag byte
            // is (6 << 3) | 2 = 0x32.
            if (tmp33 != null)
                if (!(tmp33=="")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp33, sink);
                }
        }
        {
            // reward_id is written last among the known fields, as field 7 with tag byte 0x38.
            var tmp34 = obj.reward_id;
            if (tmp34 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp34, sink);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Builds or merges a FeatureRankingReward. This mirrors the field numbering of the Write
    /// above, so writing an instance and reading it back restores every non-zero integer and every
    /// non-empty string.
    /// </summary>
    private static Quanonia.FeatureRankingReward Read(Quanonia.FeatureRankingReward obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.id = source.ReadInt64();
                    continue;
                }
            case 2:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.feature_id = source.ReadInt64();
                    continue;
                }
            case 3:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.type = source.ReadInt64();
                    continue;
                }
            case 4:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.upper = source.ReadInt64();
                    continue;
                }
            case 5:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.lower = source.ReadInt64();
                    continue;
                }
            case 6:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // A null string leaves special unchanged, so a merge into an existing object
                    // keeps its earlier text.
                    var tmp5 = source.ReadString();
                    if (tmp5 != null)
                        obj.special = tmp5;
                    continue;
                }
            case 7:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.reward_id = source.ReadInt64();
                    continue;
                }
            // Fields other than 1 to 7 are kept on obj as extension data.
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingReward();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    // An empty message still yields a new, registered FeatureRankingReward.
    if (obj == null)
    {
        obj = new Quanonia.FeatureRankingReward();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes FeatureRankingRewardList entries as repeated nested field 1 messages, each framed by
    /// its own StartSubItem/EndSubItem pair.
    /// </summary>
    private static void Write(Quanonia.FeatureRankingRewardList obj, ProtoBuf.ProtoWriter sink)
    {
    if (obj.GetType() != typeof(Quanonia.FeatureRankingRewardList))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureRankingRewardList), obj.GetType());
        if (obj.list != null)
        {
            // Entries are written in enumeration order, and the Read below restores that order
            // because it adds each entry as it arrives.
            foreach (Quanonia.FeatureRankingReward subItem in obj.list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, sink);
                Write(subItem, sink);
                ProtoBuf.ProtoWriter.EndSubItem(token, sink);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Reads a FeatureRankingRewardList. Each field 1 entry is decoded by the FeatureRankingReward
    /// Read inside its own length limit.
    /// </summary>
    private static Quanonia.FeatureRankingRewardList Read(Quanonia.FeatureRankingRewardList obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingRewardList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp2 = obj.list;
                    if (tmp2 == null)
                        tmp2 = new System.Collections.Generic.List<Quanonia.FeatureRankingReward>();
                    // The remembered field number drives TryReadFieldHeader below, so the loop
                    // stops at the first header with a different number.
                    var tmp3 = source.FieldNumber;
                    do
                    {
                        var tmp4 = tmp2;
                        ProtoBuf.SubItemToken tmp5 = ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp6 = Read((Quanonia.FeatureRankingReward)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp5, source);
                        // The entry is added only after EndSubItem succeeds, so an entry whose
                        // bytes fail inside the nested Read is not added.
                        tmp4.Add(tmp6);
                    } while (source.TryReadFieldHeader(tmp3));
                    continue;
                }
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureRankingRewardList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // List-level unknown fields are kept as extension data on the list object.
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    if (obj == null)
    {
        obj = new Quanonia.FeatureRankingRewardList();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes FeatureTalk: id, feature_id and chapter_id as varint fields 1 to 3, and message as
    /// string field 4.
    /// </summary>
    private static void Write(Quanonia.FeatureTalk obj, ProtoBuf.ProtoWriter sink)
    {
    if (obj.GetType() != typeof(Quanonia.FeatureTalk))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureTalk), obj.GetType());
        {
            var tmp35 = obj.id;
            if (tmp35 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp35, sink);
            }
        }
        {
            var tmp36 = obj.feature_id;
            if (tmp36 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp36, sink);
            }
        }
        {
            var tmp37 = obj.chapter_id;
            if (tmp37 != (long)0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, sink);
                ProtoBuf.ProtoWriter.WriteInt64(tmp37, sink);
            }
        }
        {
            // A null or empty message produces no field 4. For example, an instance with only id =
            // 7 writes just the two bytes 0x08 0x07, plus any extension data.
            var tmp38 = obj.message;
            if (tmp38 != null)
                if (!(tmp38=="")) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, sink);
                    ProtoBuf.ProtoWriter.WriteString(tmp38, sink);
                }
        }
        // Stored extension fields follow field 4.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Builds or merges a FeatureTalk from fields 1 to 4. Each of the first three is a 64-bit
    /// integer, and the fourth is the message string.
    /// </summary>
    private static Quanonia.FeatureTalk Read(Quanonia.FeatureTalk obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalk();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.id = source.ReadInt64();
                    continue;
                }
            case 2:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalk();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.feature_id = source.ReadInt64();
                    continue;
                }
            case 3:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalk();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    obj.chapter_id = source.ReadInt64();
                    continue;
                }
            case 4:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalk();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    // The message text replaces the current value only when ReadString returns
                    // non-null.
                    var tmp3 = source.ReadString();
                    if (tmp3 != null)
                        obj.message = tmp3;
                    continue;
                }
            // Any other field number is stored as extension data on obj.
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalk();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    // A FeatureTalk with no fields on the wire is still created, so the caller always receives an
    // instance.
    if (obj == null)
    {
        obj = new Quanonia.FeatureTalk();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
    /// <summary>
    /// Writes a FeatureTalkList as one nested field 1 message per FeatureTalk, with the FeatureTalk
    /// Write above supplying each body.
    /// </summary>
    private static void Write(Quanonia.FeatureTalkList obj, ProtoBuf.ProtoWriter sink)
    {
    if (obj.GetType() != typeof(Quanonia.FeatureTalkList))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureTalkList), obj.GetType());
        if (obj.list != null)
        {
            foreach (Quanonia.FeatureTalk subItem in obj.list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
                // The nested Write runs between StartSubItem and EndSubItem, so the prefix written
                // for each entry is exactly the size of its bytes.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(subItem, sink);
                Write(subItem, sink);
                ProtoBuf.ProtoWriter.EndSubItem(token, sink);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, sink);
    }
    
    /// <summary>
    /// Reads a FeatureTalkList. This is the counterpart of the Write above: each field 1 entry
    /// becomes one FeatureTalk decoded with a null starting object.
    /// </summary>
    private static Quanonia.FeatureTalkList Read(Quanonia.FeatureTalkList obj, ProtoBuf.ProtoReader source)
    {
    while (source.ReadFieldHeader() > 0)
    {
        switch (source.FieldNumber)
        {
            case 1:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalkList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    var tmp2 = obj.list;
                    if (tmp2 == null)
                        tmp2 = new System.Collections.Generic.List<Quanonia.FeatureTalk>();
                    // The field number is remembered for TryReadFieldHeader, which keeps consuming
                    // adjacent field 1 entries in one pass.
                    var tmp3 = source.FieldNumber;
                    do
                    {
                        var tmp4 = tmp2;
                        ProtoBuf.SubItemToken tmp5 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each call reads only inside the sub-item boundary set by the
                        // StartSubItem just before it.
                        var tmp6 = Read((Quanonia.FeatureTalk)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(tmp5, source);
                        tmp4.Add(tmp6);
                    } while (source.TryReadFieldHeader(tmp3));
                    continue;
                }
            default:
                {
                    if (obj == null)
                    {
                        obj = new Quanonia.FeatureTalkList();
                        ProtoBuf.ProtoReader.NoteObject(obj, source);
                    }
                    source.AppendExtensionData(obj);
                    break;
                }
        }
    }
    // With no fields at all, an empty FeatureTalkList is returned rather than null.
    if (obj == null)
    {
        obj = new Quanonia.FeatureTalkList();
        ProtoBuf.ProtoReader.NoteObject(obj, source);
    }
    return obj;
    } // Read
    
} // ProtoSerializer
