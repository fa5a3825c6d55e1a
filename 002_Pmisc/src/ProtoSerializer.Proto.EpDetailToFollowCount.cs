/*
 * Converts several message types to and from the protocol buffers wire format, as static Write and
 * Read overloads on the serializer model. Each Write checks the exact runtime type and emits only
 * non-default fields in field-number order. Nested messages are wrapped in length-prefixed
 * sub-items and written by the matching overload, and each Write ends by re-emitting unknown
 * fields kept from earlier reads. Each Read loops over field headers and creates its target only
 * when needed. It merges singular nested messages into what the object already holds and reads
 * repeated fields in runs of equal field numbers.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using System;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes EpDetail as fields 1 to 4. A zero long or a null or empty string is left out
    /// entirely, so a reader keeps its default for that field. For example, keys "" and ep 5 write
    /// no field 1, then the header byte 0x10 (field 2 shifted left three bits, wire type 0) and the
    /// varint byte 0x05.
    /// </summary>
    private static void Write(global::Proto.EpDetail obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact declared type is accepted: a subclass instance throws here, because only
        // EpDetail's own fields are written below.
        if(obj.GetType() != typeof(global::Proto.EpDetail)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.EpDetail), obj.GetType());
        string _keys = obj.keys;
        // Null and empty strings are both treated as absent, so after a round trip the two cannot
        // be told apart.
        if (_keys != null && _keys != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(_keys, dest);
        }
        long _ep = obj.ep;
        if (_ep != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // A plain Int64 varint: values 0 to 127 take one byte, while any negative value takes
            // ten bytes because the sign bits are encoded in full.
            global::ProtoBuf.ProtoWriter.WriteInt64(_ep, dest);
        }
        string _label = obj.label;
        if (_label != null && _label != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(_label, dest);
        }
        long _effect = obj.effect;
        if (_effect != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_effect, dest);
        }
        // Fields that an earlier Read could not match were stored on obj. They are written back
        // here, after the known fields, so a read followed by a write does not lose them.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Merges fields from the reader into obj, or into a new EpDetail when obj is null, and returns
    /// that instance. The loop ends when ReadFieldHeader returns zero, which happens at the end of
    /// the enclosing sub-item or stream.
    /// </summary>
    private static global::Proto.EpDetail Read(global::Proto.EpDetail obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    // The instance is created on the first field only and is passed to NoteObject
                    // before any member is set. Every case repeats this guard because any field
                    // may come first.
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpDetail(), source);
                    string keysValue = source.ReadString();
                    // A null result leaves the earlier value in place. A second field 1 overwrites
                    // the first, so the last occurrence wins.
                    if(keysValue != null) obj.keys = keysValue;
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpDetail(), source);
                    // Scalars are overwritten on each occurrence: input with ep 3 and then ep 7
                    // leaves obj.ep at 7.
                    obj.ep = source.ReadInt64();
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpDetail(), source);
                    string labelValue = source.ReadString();
                    if(labelValue != null) obj.label = labelValue;
                    continue;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpDetail(), source);
                    obj.effect = source.ReadInt64();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpDetail(), source);
                    // Unmatched field numbers are stored on obj as extension data rather than
                    // dropped. break only leaves the switch, so the while loop goes on to the next
                    // header.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // A message with no fields, such as a zero-length sub-item, still yields a fresh EpDetail
        // rather than null. This is what the list loops in EventPuzzleResult's Read add for an
        // empty element.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpDetail(), source);
        return obj;
    }

    /// <summary>
    /// Writes ep as varint field 1 and the Goods reward as length-delimited field 2 through the
    /// Goods overload. A null reward writes nothing, and ep 0 is skipped like any other zero.
    /// </summary>
    private static void Write(global::Proto.EpReward obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::Proto.EpReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.EpReward), obj.GetType());
        long _ep = obj.ep;
        if (_ep != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_ep, dest);
        }
        global::Proto.Goods __reward = obj.reward;
        if(__reward != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // The order matters. The header goes first, then StartSubItem, the nested Write, and
            // EndSubItem with the same token, because the writer fills in the byte length of
            // everything written between the two sub-item calls.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__reward, dest);
            Write(__reward, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads an EpReward the same way, merging into obj when it is given. Field 2 is read as a
    /// nested Goods message bounded by its length prefix.
    /// </summary>
    private static global::Proto.EpReward Read(global::Proto.EpReward obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpReward(), source);
                    obj.ep = source.ReadInt64();
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpReward(), source);
                    global::Proto.Goods currentReward = obj.reward;
                    // StartSubItem limits the reader to the length prefix, so the nested Read sees
                    // zero as its end of input there. EndSubItem restores the outer limit so
                    // reading resumes after the sub-item.
                    global::ProtoBuf.SubItemToken rewardToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing reward is passed in, so a repeated field 2 merges into the same
                    // Goods instead of replacing it, which follows the protobuf rule for singular
                    // messages.
                    global::Proto.Goods readReward = Read(currentReward, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(rewardToken, source);
                    // obj.reward is replaced only by a non-null result, so a read never clears a
                    // reward that is already set.
                    if (readReward != null) obj.reward = readReward;
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpReward(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EpReward(), source);
        return obj;
    }

    /// <summary>
    /// Writes two nested messages: StoredData as field 1 and a Pcommon.Error as field 2.
    /// Pcommon.Error is a different type from the Proto.Error being written, and each null member
    /// is skipped.
    /// </summary>
    private static void Write(global::Proto.Error obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::Proto.Error)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.Error), obj.GetType());
        global::Proto.StoredData __stored_data = obj.stored_data;
        if(__stored_data != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__stored_data, dest);
            Write(__stored_data, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::Pcommon.Error __error = obj.error;
        if(__error != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__error, dest);
            // The call resolves to the Pcommon.Error overload, not to this method, because
            // overloads are chosen by the static type of __error.
            Write(__error, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads both nested members, merging each one into the instance obj already holds. This keeps
    /// earlier subfields when a field number appears more than once.
    /// </summary>
    private static global::Proto.Error Read(global::Proto.Error obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.Error(), source);
                    global::Proto.StoredData currentStoredData = obj.stored_data;
                    global::ProtoBuf.SubItemToken storedDataToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // currentStoredData may be null. The StoredData Read then creates the instance
                    // itself, in the same way this method creates obj.
                    global::Proto.StoredData readStoredData = Read(currentStoredData, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(storedDataToken, source);
                    if (readStoredData != null) obj.stored_data = readStoredData;
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.Error(), source);
                    global::Pcommon.Error currentError = obj.error;
                    global::ProtoBuf.SubItemToken errorToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Dispatches to the Pcommon.Error Read by argument type. The result is
                    // assigned only when non-null, as with stored_data above.
                    global::Pcommon.Error readError = Read(currentError, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(errorToken, source);
                    if (readError != null) obj.error = readError;
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.Error(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.Error(), source);
        return obj;
    }

    /// <summary>
    /// Writes EventPuzzleResult. Scalars go in fields 1, 2, 10 and 11, and the encore_puid string
    /// in field 5. Five repeated message lists go in fields 3, 4 and 6 to 9, written in ascending
    /// field order.
    /// </summary>
    private static void Write(global::Proto.EventPuzzleResult obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::Proto.EventPuzzleResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.EventPuzzleResult), obj.GetType());
        long _total_ep = obj.total_ep;
        if (_total_ep != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_total_ep, dest);
        }
        long _rank = obj.rank;
        if (_rank != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_rank, dest);
        }
        System.Collections.Generic.List<global::Proto.EpDetail> __ep_detail = obj.ep_detail;
        // Each element gets its own field-3 header and length-prefixed body, with no packing. A
        // null list and an empty list both write nothing, so Read cannot tell them apart.
        if(__ep_detail != null)
        {
            // The list is walked with List's own enumerator, which throws if the list is changed
            // during the write.
            using(System.Collections.Generic.List<global::Proto.EpDetail>.Enumerator en = __ep_detail.GetEnumerator())
            {
                while(en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    // The token ties this element's length prefix to its body. Every iteration
                    // opens and closes its own sub-item, so elements never share a length.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                    Write(en.Current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        System.Collections.Generic.List<global::Proto.EpReward> __ep_reward = obj.ep_reward;
        if(__ep_reward != null)
        {
            using(System.Collections.Generic.List<global::Proto.EpReward>.Enumerator en = __ep_reward.GetEnumerator())
            {
                while(en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                    Write(en.Current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Skipped when null or empty, like the other strings, so an empty encore_puid reads back
        // unchanged only if the target already held "" or null.
        string _encore_puid = obj.encore_puid;
        if (_encore_puid != null && _encore_puid != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(_encore_puid, dest);
        }
        // The four Goods lists share one element type and are told apart on the wire only by field
        // numbers 6 to 9. Swapping a number would move elements into a different list when read.
        System.Collections.Generic.List<global::Proto.Goods> __encore_clear_reward = obj.encore_clear_reward;
        if(__encore_clear_reward != null)
        {
            using(System.Collections.Generic.List<global::Proto.Goods>.Enumerator en = __encore_clear_reward.GetEnumerator())
            {
                while(en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                    Write(en.Current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        System.Collections.Generic.List<global::Proto.Goods> __encore_drop_reward = obj.encore_drop_reward;
        if(__encore_drop_reward != null)
        {
            using(System.Collections.Generic.List<global::Proto.Goods>.Enumerator en = __encore_drop_reward.GetEnumerator())
            {
                while(en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                    Write(en.Current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        System.Collections.Generic.List<global::Proto.Goods> __encore_first_clear_reward = obj.encore_first_clear_reward;
        if(__encore_first_clear_reward != null)
        {
            using(System.Collections.Generic.List<global::Proto.Goods>.Enumerator en = __encore_first_clear_reward.GetEnumerator())
            {
                while(en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                    Write(en.Current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        System.Collections.Generic.List<global::Proto.Goods> __encore_rank_s_reward = obj.encore_rank_s_reward;
        if(__encore_rank_s_reward != null)
        {
            using(System.Collections.Generic.List<global::Proto.Goods>.Enumerator en = __encore_rank_s_reward.GetEnumerator())
            {
                while(en.MoveNext())
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(en.Current, dest);
                    Write(en.Current, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // encore_id and encore_stage_id are written after all lists to keep ascending field order.
        // Read accepts any order, so this ordering only affects the byte layout.
        long _encore_id = obj.encore_id;
        if (_encore_id != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_encore_id, dest);
        }
        long _encore_stage_id = obj.encore_stage_id;
        if (_encore_stage_id != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_encore_stage_id, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads an EventPuzzleResult whose fields may arrive in any order and may repeat. Each list
    /// case reads a whole run of consecutive equal-numbered elements before returning to the outer
    /// loop.
    /// </summary>
    private static global::Proto.EventPuzzleResult Read(global::Proto.EventPuzzleResult obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    obj.total_ep = source.ReadInt64();
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    obj.rank = source.ReadInt64();
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    // Elements are added to the list obj already holds, so entries present before
                    // the read stay ahead of the newly read ones.
                    System.Collections.Generic.List<global::Proto.EpDetail> epDetails = obj.ep_detail;
                    if (epDetails == null) epDetails = new System.Collections.Generic.List<global::Proto.EpDetail>();
                    // FieldNumber holds the number of the header just read, 3 here. It is saved so
                    // the loop below can test each following header against it.
                    int epDetailField = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken epDetailToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The typed null selects the EpDetail overload and makes every element a
                        // fresh object rather than a merge into an earlier element.
                        global::Proto.EpDetail epDetail = Read((global::Proto.EpDetail)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(epDetailToken, source);
                        epDetails.Add(epDetail);
                    }
                    while (source.TryReadFieldHeader(epDetailField));
                    continue;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    System.Collections.Generic.List<global::Proto.EpReward> epRewards = obj.ep_reward;
                    if (epRewards == null) epRewards = new System.Collections.Generic.List<global::Proto.EpReward>();
                    int epRewardField = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken epRewardToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each reward is read independently with its own sub-item bounds. An
                        // element's nested Goods therefore cannot absorb bytes from the element
                        // that follows it.
                        global::Proto.EpReward epReward = Read((global::Proto.EpReward)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(epRewardToken, source);
                        epRewards.Add(epReward);
                    }
                    while (source.TryReadFieldHeader(epRewardField));
                    continue;
                case 5:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    string encorePuid = source.ReadString();
                    // A null string leaves any earlier encore_puid unchanged, and a later field 5
                    // replaces an earlier one.
                    if(encorePuid != null) obj.encore_puid = encorePuid;
                    continue;
                case 6:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    // Cases 6 to 9 differ only in field number and target list. Each reads Goods
                    // elements through the same Goods Read overload.
                    System.Collections.Generic.List<global::Proto.Goods> clearRewards = obj.encore_clear_reward;
                    if (clearRewards == null) clearRewards = new System.Collections.Generic.List<global::Proto.Goods>();
                    int clearRewardField = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken clearRewardToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from null, so the Goods Read returns a new instance
                        // for it, even for an empty element with no fields.
                        global::Proto.Goods clearReward = Read((global::Proto.Goods)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(clearRewardToken, source);
                        clearRewards.Add(clearReward);
                    }
                    while (source.TryReadFieldHeader(clearRewardField));
                    continue;
                case 7:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    System.Collections.Generic.List<global::Proto.Goods> dropRewards = obj.encore_drop_reward;
                    if (dropRewards == null) dropRewards = new System.Collections.Generic.List<global::Proto.Goods>();
                    int dropRewardField = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken dropRewardToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Drop rewards follow the same run-reading pattern, bounded by field 7.
                        global::Proto.Goods dropReward = Read((global::Proto.Goods)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(dropRewardToken, source);
                        dropRewards.Add(dropReward);
                    }
                    while (source.TryReadFieldHeader(dropRewardField));
                    continue;
                case 8:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    System.Collections.Generic.List<global::Proto.Goods> firstClearRewards = obj.encore_first_clear_reward;
                    if (firstClearRewards == null) firstClearRewards = new System.Collections.Generic.List<global::Proto.Goods>();
                    int firstClearRewardField = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken firstClearRewardToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // First-clear rewards follow the same run-reading pattern, bounded by
                        // field 8.
                        global::Proto.Goods firstClearReward = Read((global::Proto.Goods)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(firstClearRewardToken, source);
                        firstClearRewards.Add(firstClearReward);
                    }
                    while (source.TryReadFieldHeader(firstClearRewardField));
                    continue;
                case 9:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    System.Collections.Generic.List<global::Proto.Goods> rankSRewards = obj.encore_rank_s_reward;
                    if (rankSRewards == null) rankSRewards = new System.Collections.Generic.List<global::Proto.Goods>();
                    int rankSRewardField = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken rankSRewardToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Rank S rewards follow the same run-reading pattern, bounded by field 9.
                        global::Proto.Goods rankSReward = Read((global::Proto.Goods)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(rankSRewardToken, source);
                        rankSRewards.Add(rankSReward);
                    }
                    while (source.TryReadFieldHeader(rankSRewardField));
                    continue;
                case 10:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    // Field 10 overwrites, so a message with encore_id 4 and then encore_id 9 ends
                    // with 9.
                    obj.encore_id = source.ReadInt64();
                    continue;
                case 11:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    obj.encore_stage_id = source.ReadInt64();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
                    // Unknown fields end up here. A field written by a newer layout, such as field
                    // 12, is kept and re-emitted by the matching Write.
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // With no fields at all, obj was never created, so a new EventPuzzleResult is made here
        // and returned instead of null.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.EventPuzzleResult(), source);
        return obj;
    }

    /// <summary>
    /// Writes FeatureRanking: nested StoredData as field 1, nested RankingData as field 2, and
    /// feature_id as varint field 3. Field numbers belong to each message, so feature_id is 3 here
    /// but 2 in FeatureTop.
    /// </summary>
    private static void Write(global::Proto.FeatureRanking obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::Proto.FeatureRanking)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.FeatureRanking), obj.GetType());
        global::Proto.StoredData __stored_data = obj.stored_data;
        if(__stored_data != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__stored_data, dest);
            Write(__stored_data, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Each nested message is written only when the member is non-null. When present, it is
        // wrapped in its own sub-item with its own token.
        global::Proto.RankingData __ranking = obj.ranking;
        if(__ranking != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__ranking, dest);
            Write(__ranking, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        long _feature_id = obj.feature_id;
        if (_feature_id != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_feature_id, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads FeatureRanking, merging both nested messages into existing instances and overwriting
    /// feature_id on each occurrence.
    /// </summary>
    private static global::Proto.FeatureRanking Read(global::Proto.FeatureRanking obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureRanking(), source);
                    global::Proto.StoredData currentStoredData = obj.stored_data;
                    global::ProtoBuf.SubItemToken storedDataToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Passing currentStoredData lets the StoredData Read fill the existing object,
                    // so fields it already had but the stream lacks stay as they were.
                    global::Proto.StoredData readStoredData = Read(currentStoredData, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(storedDataToken, source);
                    if (readStoredData != null) obj.stored_data = readStoredData;
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureRanking(), source);
                    global::Proto.RankingData currentRanking = obj.ranking;
                    global::ProtoBuf.SubItemToken rankingToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Same merge rule for the ranking member, read through the RankingData
                    // overload.
                    global::Proto.RankingData readRanking = Read(currentRanking, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(rankingToken, source);
                    if (readRanking != null) obj.ranking = readRanking;
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureRanking(), source);
                    obj.feature_id = source.ReadInt64();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureRanking(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureRanking(), source);
        return obj;
    }

    /// <summary>
    /// Writes FeatureTop: nested StoredData as field 1, then four longs as fields 2 to 5. Each long
    /// is omitted when zero, so tutorial 0 writes no field 5.
    /// </summary>
    private static void Write(global::Proto.FeatureTop obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::Proto.FeatureTop)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.FeatureTop), obj.GetType());
        global::Proto.StoredData __stored_data = obj.stored_data;
        if(__stored_data != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__stored_data, dest);
            Write(__stored_data, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        long _feature_id = obj.feature_id;
        if (_feature_id != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_feature_id, dest);
        }
        long _ep = obj.ep;
        if (_ep != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_ep, dest);
        }
        long _rank = obj.rank;
        if (_rank != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_rank, dest);
        }
        // tutorial is an Int64 varint like the others, so a value of 1 costs two bytes: header
        // 0x28 (5 shifted left three bits) and then 0x01.
        long _tutorial = obj.tutorial;
        if (_tutorial != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_tutorial, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads FeatureTop. The four longs are overwritten on each occurrence, while stored_data
    /// merges into the instance it already has.
    /// </summary>
    private static global::Proto.FeatureTop Read(global::Proto.FeatureTop obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
                    global::Proto.StoredData currentStoredData = obj.stored_data;
                    global::ProtoBuf.SubItemToken storedDataToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Returns either the merged currentStoredData or a new StoredData when
                    // currentStoredData was null. It is then stored only if non-null.
                    global::Proto.StoredData readStoredData = Read(currentStoredData, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(storedDataToken, source);
                    if (readStoredData != null) obj.stored_data = readStoredData;
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
                    obj.feature_id = source.ReadInt64();
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
                    obj.ep = source.ReadInt64();
                    continue;
                case 4:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
                    obj.rank = source.ReadInt64();
                    continue;
                case 5:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
                    obj.tutorial = source.ReadInt64();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FeatureTop(), source);
        return obj;
    }

    /// <summary>
    /// Writes three counters as varint fields 1 to 3. When all are zero and no extension data is
    /// held, nothing is written and the message is zero bytes long.
    /// </summary>
    private static void Write(global::Proto.FollowCount obj, global::ProtoBuf.ProtoWriter dest)
    {
        if(obj.GetType() != typeof(global::Proto.FollowCount)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.FollowCount), obj.GetType());
        long _follow_count = obj.follow_count;
        if (_follow_count != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_follow_count, dest);
        }
        long _follower_count = obj.follower_count;
        if (_follower_count != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_follower_count, dest);
        }
        // block_count follows the same zero-skipping rule. A count of 0 is indistinguishable on
        // the wire from a count that was never set.
        long _block_count = obj.block_count;
        if (_block_count != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(_block_count, dest);
        }
        // Appends any unknown fields kept from an earlier read after the three counters.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads FollowCount, overwriting each counter whenever its field appears. Any other field
    /// number is kept as extension data.
    /// </summary>
    private static global::Proto.FollowCount Read(global::Proto.FollowCount obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FollowCount(), source);
                    obj.follow_count = source.ReadInt64();
                    continue;
                case 2:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FollowCount(), source);
                    obj.follower_count = source.ReadInt64();
                    continue;
                case 3:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FollowCount(), source);
                    obj.block_count = source.ReadInt64();
                    continue;
                default:
                    if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FollowCount(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // A zero-length FollowCount, the result of writing three zero counters, reads back here as
        // a new instance with all counters at zero.
        if(obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Proto.FollowCount(), source);
        return obj;
    }

}
