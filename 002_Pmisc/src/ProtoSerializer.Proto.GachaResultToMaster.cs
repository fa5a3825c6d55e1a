/*
 * Converts seven message types (GachaResult, Goods, GoodsCardParam, ImportFileNameList, ListUser,
 * ListUsers and Master) to and from the protobuf wire format through one static Write and one
 * static Read overload per type. Each Write emits fields in ascending field number and skips null,
 * zero and empty values. It writes nested messages inside a StartSubItem/EndSubItem pair by
 * calling the matching Write overload, and it ends by appending any extension data the object
 * holds. Each Read loops over field headers until the current message or sub-item ends, creating
 * the target object only when the first field arrives. It merges nested messages into existing
 * instances and keeps unknown fields as extension data, so that a later Write can emit them again.
 * No state is shared between calls beyond the writer or reader passed in.
 */
using System;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a GachaResult as stored_data (field 1), then every card (field 2), then every reward
    /// (field 3), then extension data. The value must be non-null, because GetType is called on it
    /// before anything else.
    /// </summary>
    private static void Write(Proto.GachaResult value, ProtoBuf.ProtoWriter writer)
    {
        // An exact type match is required. A derived instance is rejected through
        // ThrowUnexpectedSubtype rather than being written with only the GachaResult fields.
        if(value.GetType() != typeof(Proto.GachaResult)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.GachaResult), value.GetType());
        // A null stored_data writes nothing, so a reader merging into an existing object keeps
        // whatever stored_data that object already had.
        Proto.StoredData storedData = value.stored_data;
        // One token is reused for stored_data and for each card and reward. This works only
        // because every StartSubItem is closed by its EndSubItem before the next one begins.
        ProtoBuf.SubItemToken token;
        if(storedData != null)
        {
            // WireType.String marks a length-delimited payload. For field 1 the key is (1 << 3) |
            // 2 = 10, followed by the nested message's length and bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // StartSubItem and EndSubItem bracket the nested Write so that the length prefix
            // covers exactly what that Write emits. The nested Write must stay between the two
            // calls.
            token = ProtoBuf.ProtoWriter.StartSubItem(storedData, writer);
            ProtoSerializer.Write(storedData, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        List<Proto.Goods> cards = value.cards;
        if(cards != null)
        {
            // Repeated messages are not packed: each card gets its own field-2 header and
            // sub-item. Three cards therefore produce three consecutive field-2 entries, and an
            // empty list writes nothing, exactly like a null list.
            List<Proto.Goods>.Enumerator cardEnumerator = cards.GetEnumerator();
            while(cardEnumerator.MoveNext())
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(cardEnumerator.Current, writer);
                ProtoSerializer.Write(cardEnumerator.Current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Rewards follow the same pattern as cards under field 3. Because they are written after
        // all cards, a reader sees every field-2 entry before any field-3 entry from this writer.
        List<Proto.Goods> rewards = value.rewards;
        if(rewards != null)
        {
            List<Proto.Goods>.Enumerator rewardEnumerator = rewards.GetEnumerator();
            while(rewardEnumerator.MoveNext())
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(rewardEnumerator.Current, writer);
                ProtoSerializer.Write(rewardEnumerator.Current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Re-emits fields that Read stored in this object's extension data because their numbers
        // matched no branch, so unknown fields survive a read-then-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads GachaResult fields until ReadFieldHeader returns 0 at the end of the message or
    /// current sub-item, merging them into value. A non-null value is updated in place, a null one
    /// is replaced by a new instance, and the result is never null.
    /// </summary>
    private static Proto.GachaResult Read(Proto.GachaResult value, ProtoBuf.ProtoReader reader)
    {
        int field;
        // The whole if/else chain is the loop body, and fields may arrive in any order. For
        // example, a field-3 entry before a field-1 entry is handled the same as in Write's order.
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            // The object is created lazily on the first field. NoteObject registers it with the
            // reader before any of its fields are filled in.
            if(value == null)
            {
                Proto.GachaResult created = new Proto.GachaResult ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // The existing stored_data is passed in so that a second field-1 entry merges into the
            // same object instead of replacing it.
            Proto.StoredData existing = value.stored_data;
            int fieldNumber = reader.FieldNumber;
            // StartSubItem limits the reader to the nested payload's length, so the nested Read
            // sees a header of 0 at its end. EndSubItem then restores the outer limit.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Proto.StoredData readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Proto.StoredData result = readItem;
            // The result is assigned only when non-null. With the Read overloads in this class
            // that always return an instance, this keeps stored_data set after any field-1 entry.
            if(result != null)
            value.stored_data = result;
        }
        else
        if(field == 2)
        {
            if(value == null)
            {
                Proto.GachaResult created = new Proto.GachaResult ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            List<Proto.Goods> cards = value.cards;
            if(cards == null)
            cards = new List<Proto.Goods>();
            int fieldNumber = reader.FieldNumber;
            // The field-2 header has already been consumed by ReadFieldHeader, so the first card
            // is read unconditionally. TryReadFieldHeader(2) then consumes further headers only
            // while they are also field 2. For the wire sequence 2, 2, 3 this loop reads two cards
            // and leaves field 3 for the outer loop.
            do
            {
                List<Proto.Goods> target = cards;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Each element is read from null, so every entry becomes a fresh Goods and is
                // never merged with the previous one.
                Proto.Goods item = ProtoSerializer.Read((Proto.Goods )null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // Read(Goods) never returns null, so every element added here is a real instance,
                // even for a zero-length sub-item.
                target.Add(item);
            }
            while(reader.TryReadFieldHeader(fieldNumber));
        }
        else
        if(field == 3)
        {
            if(value == null)
            {
                Proto.GachaResult created = new Proto.GachaResult ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            List<Proto.Goods> rewards = value.rewards;
            if(rewards == null)
            rewards = new List<Proto.Goods>();
            int fieldNumber = reader.FieldNumber;
            do
            {
                List<Proto.Goods> target = rewards;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Proto.Goods item = ProtoSerializer.Read((Proto.Goods )null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // The rewards loop stops at the first header that is not field 3. A later field-3
                // entry, for example in the sequence 3, 1, 3, enters this branch again for its
                // item.
                target.Add(item);
            }
            while(reader.TryReadFieldHeader(fieldNumber));
        }
        else
        {
            // Handles any other field number, for example 4 or 9 in a GachaResult. The field is
            // kept in value's extension data instead of being skipped, so Write can re-emit it.
            if(value == null)
            {
                Proto.GachaResult created = new Proto.GachaResult ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        // A message with no fields, such as an empty sub-item, reaches this point with value still
        // null. Creating the instance here guarantees a non-null return.
        if(value == null)
        {
            Proto.GachaResult created = new Proto.GachaResult ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a Goods as up to seven fields: catetory, target_id, quantity, card_param, each bonus
    /// string, reward_id and reward_seq_id, numbered 1 to 7 in that order.
    /// </summary>
    private static void Write(Proto.Goods value, ProtoBuf.ProtoWriter writer)
    {
        if(value.GetType() != typeof(Proto.Goods)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.Goods), value.GetType());
        // Zero-valued longs are omitted. For example, {catetory = 0, target_id = 5, quantity = 0}
        // writes only key (2 << 3) | 0 = 16 followed by varint 5. A reader then leaves catetory
        // and quantity at the defaults of its instance.
        long catetory = value.catetory;
        if(catetory != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // Variant encoding of int64 writes a negative value as a ten-byte varint, while a
            // small positive value such as 5 takes one byte.
            ProtoBuf.ProtoWriter.WriteInt64(catetory, writer);
        }
        long targetId = value.target_id;
        if(targetId != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(targetId, writer);
        }
        long quantity = value.quantity;
        if(quantity != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(quantity, writer);
        }
        // card_param is nested under field 4 through the GoodsCardParam Write overload. When it is
        // null, no field 4 appears at all.
        Proto.GoodsCardParam cardParam = value.card_param;
        if(cardParam != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(cardParam, writer);
            ProtoSerializer.Write(cardParam, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        List<string> bonus = value.bonus;
        if(bonus != null)
        {
            // Each bonus string is written with its own field-5 header. The list ["x", "y"] gives
            // two field-5 entries, and element order is preserved on the wire.
            List<string>.Enumerator bonusEnumerator = bonus.GetEnumerator();
            while(bonusEnumerator.MoveNext())
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(bonusEnumerator.Current, writer);
            }
        }
        // reward_id and reward_seq_id use fields 6 and 7 and follow the same zero-skipping rule as
        // the first three longs.
        long rewardId = value.reward_id;
        if(rewardId != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rewardId, writer);
        }
        long rewardSeqId = value.reward_seq_id;
        if(rewardSeqId != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rewardSeqId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads Goods fields into value or into a newly created instance. The result is never null,
    /// and a field that does not appear keeps the value it already had.
    /// </summary>
    private static Proto.Goods Read(Proto.Goods value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // For scalars the last occurrence wins. If field 1 appears twice, for example as 3 and
            // then 8, catetory ends as 8.
            long catetory = reader.ReadInt64();
            value.catetory = catetory;
        }
        else
        if(field == 2)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long targetId = reader.ReadInt64();
            value.target_id = targetId;
        }
        else
        if(field == 3)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long quantity = reader.ReadInt64();
            value.quantity = quantity;
        }
        else
        if(field == 4)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // The existing card_param is passed in, so repeated field-4 entries merge into one
            // GoodsCardParam, with later scalar fields overwriting earlier ones inside it.
            Proto.GoodsCardParam existing = value.card_param;
            int fieldNumber = reader.FieldNumber;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Proto.GoodsCardParam readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Proto.GoodsCardParam result = readItem;
            if(result != null)
            value.card_param = result;
        }
        else
        if(field == 5)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            List<string> bonus = value.bonus;
            if(bonus == null)
            bonus = new List<string>();
            int fieldNumber = reader.FieldNumber;
            // Each pass reads one string. TryReadFieldHeader(5) continues only while the next
            // header is also field 5, so a run of bonus entries is consumed in one go.
            do
            {
                bonus.Add(reader.ReadString());
            }
            while(reader.TryReadFieldHeader(fieldNumber));
        }
        else
        if(field == 6)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long rewardId = reader.ReadInt64();
            value.reward_id = rewardId;
        }
        else
        if(field == 7)
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long rewardSeqId = reader.ReadInt64();
            value.reward_seq_id = rewardSeqId;
        }
        else
        {
            if(value == null)
            {
                Proto.Goods created = new Proto.Goods ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Unknown numbers, for example 8 and above in a Goods, go into extension data and are
            // written back by Write's final AppendExtensionData.
            reader.AppendExtensionData(value);
        }
        // Reached with null only when no field was read at all. An empty Goods payload still
        // yields a usable instance whose longs are all at their defaults.
        if(value == null)
        {
            Proto.Goods created = new Proto.Goods ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a GoodsCardParam as nine int64 fields numbered 1 to 9, each omitted when zero. An
    /// all-zero object therefore produces only its extension data.
    /// </summary>
    private static void Write(Proto.GoodsCardParam value, ProtoBuf.ProtoWriter writer)
    {
        if(value.GetType() != typeof(Proto.GoodsCardParam)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.GoodsCardParam), value.GetType());
        long level = value.level;
        if(level != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(level, writer);
        }
        long activeSkillLevel = value.active_skill_level;
        if(activeSkillLevel != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(activeSkillLevel, writer);
        }
        long propertyId = value.property_id;
        if(propertyId != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(propertyId, writer);
        }
        long limibreakRank = value.limibreak_rank;
        if(limibreakRank != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(limibreakRank, writer);
        }
        // interlude_voice1 through interlude_voice5 map to fields 5 through 9 in order. For
        // example, interlude_voice3 is field 7.
        long interludeVoice1 = value.interlude_voice1;
        if(interludeVoice1 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(interludeVoice1, writer);
        }
        long interludeVoice2 = value.interlude_voice2;
        if(interludeVoice2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(interludeVoice2, writer);
        }
        long interludeVoice3 = value.interlude_voice3;
        if(interludeVoice3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(interludeVoice3, writer);
        }
        long interludeVoice4 = value.interlude_voice4;
        if(interludeVoice4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(interludeVoice4, writer);
        }
        long interludeVoice5 = value.interlude_voice5;
        if(interludeVoice5 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(interludeVoice5, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads GoodsCardParam fields 1 to 9 into value or into a new instance. Each known field is a
    /// plain int64 assignment, with the last occurrence winning.
    /// </summary>
    private static Proto.GoodsCardParam Read(Proto.GoodsCardParam value, ProtoBuf.ProtoReader reader)
    {
        int field;
        // Because each branch only assigns, reading the same bytes twice into one object leaves
        // the same values, apart from unknown fields, which are appended again.
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long level = reader.ReadInt64();
            value.level = level;
        }
        else
        if(field == 2)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long activeSkillLevel = reader.ReadInt64();
            value.active_skill_level = activeSkillLevel;
        }
        else
        if(field == 3)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long propertyId = reader.ReadInt64();
            value.property_id = propertyId;
        }
        else
        if(field == 4)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long limibreakRank = reader.ReadInt64();
            value.limibreak_rank = limibreakRank;
        }
        else
        if(field == 5)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long interludeVoice1 = reader.ReadInt64();
            value.interlude_voice1 = interludeVoice1;
        }
        else
        if(field == 6)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long interludeVoice2 = reader.ReadInt64();
            value.interlude_voice2 = interludeVoice2;
        }
        else
        if(field == 7)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long interludeVoice3 = reader.ReadInt64();
            value.interlude_voice3 = interludeVoice3;
        }
        else
        if(field == 8)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long interludeVoice4 = reader.ReadInt64();
            value.interlude_voice4 = interludeVoice4;
        }
        else
        if(field == 9)
        {
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long interludeVoice5 = reader.ReadInt64();
            value.interlude_voice5 = interludeVoice5;
        }
        else
        {
            // Any field number outside 1 to 9 lands here and is preserved as extension data.
            if(value == null)
            {
                Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        // An empty payload returns a new instance with all nine values at their defaults, rather
        // than null.
        if(value == null)
        {
            Proto.GoodsCardParam created = new Proto.GoodsCardParam ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes an ImportFileNameList as one field-1 string entry per list element, then extension
    /// data. A null or empty list writes no field 1.
    /// </summary>
    private static void Write(Proto.ImportFileNameList value, ProtoBuf.ProtoWriter writer)
    {
        if(value.GetType() != typeof(Proto.ImportFileNameList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ImportFileNameList), value.GetType());
        List<string> list = value.list;
        if(list != null)
        {
            // Each string is its own field-1 entry, so a list of three names yields three
            // consecutive field-1 entries in list order.
            List<string>.Enumerator enumerator = list.GetEnumerator();
            while(enumerator.MoveNext())
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(enumerator.Current, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads field-1 strings in runs and keeps other field numbers as extension data. The result is
    /// never null.
    /// </summary>
    private static Proto.ImportFileNameList Read(Proto.ImportFileNameList value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            if(value == null)
            {
                Proto.ImportFileNameList created = new Proto.ImportFileNameList ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            List<string> list = value.list;
            if(list == null)
            list = new List<string>();
            int fieldNumber = reader.FieldNumber;
            // The first string is read right away because its header has already been consumed.
            // Later strings are read only while TryReadFieldHeader(1) succeeds.
            do
            {
                list.Add(reader.ReadString());
            }
            while(reader.TryReadFieldHeader(fieldNumber));
        }
        else
        {
            // Every non-1 field is kept for re-emission, so this type round-trips fields it does
            // not know.
            if(value == null)
            {
                Proto.ImportFileNameList created = new Proto.ImportFileNameList ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        if(value == null)
        {
            Proto.ImportFileNameList created = new Proto.ImportFileNameList ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a ListUser as fields 1 to 9: longs and strings inline, and follow and leader as
    /// nested messages through their own Write overloads.
    /// </summary>
    private static void Write(Proto.ListUser value, ProtoBuf.ProtoWriter writer)
    {
        if(value.GetType() != typeof(Proto.ListUser)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ListUser), value.GetType());
        long uid = value.uid;
        if(uid != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(uid, writer);
        }
        long level = value.level;
        if(level != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(level, writer);
        }
        string name = value.name;
        // A null or empty name writes no field 3, so after a read both cases leave the reader's
        // name at whatever the instance already held.
        if((name != null) && (name != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string comment = value.comment;
        // comment follows the same rule as name under field 4: only a non-empty string is written.
        if((comment != null) && (comment != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(comment, writer);
        }
        // last_login_ts and block are skipped at zero like the other longs. A timestamp of 0 is
        // therefore indistinguishable from an absent one.
        long lastLoginTs = value.last_login_ts;
        if(lastLoginTs != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(lastLoginTs, writer);
        }
        long block = value.block;
        if(block != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(block, writer);
        }
        // follow is written as a Dorvatro.Follow sub-message under field 7 with its own token, and
        // is skipped entirely when null.
        Dorvatro.Follow follow = value.follow;
        if(follow != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken followToken = ProtoBuf.ProtoWriter.StartSubItem(follow, writer);
            ProtoSerializer.Write(follow, writer);
            ProtoBuf.ProtoWriter.EndSubItem(followToken, writer);
        }
        // isFollower is a long, not a bool. Any non-zero value, such as 1 or 2, is written as is.
        long isFollower = value.isFollower;
        if(isFollower != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(isFollower, writer);
        }
        // leader is a Dorvatro.Card sub-message under field 9, bracketed by its own
        // StartSubItem/EndSubItem pair.
        Dorvatro.Card leader = value.leader;
        if(leader != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken leaderToken = ProtoBuf.ProtoWriter.StartSubItem(leader, writer);
            ProtoSerializer.Write(leader, writer);
            ProtoBuf.ProtoWriter.EndSubItem(leaderToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads ListUser fields into value or into a new instance. The result is never null, and
    /// fields may appear in any order or more than once.
    /// </summary>
    private static Proto.ListUser Read(Proto.ListUser value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long uid = reader.ReadInt64();
            value.uid = uid;
        }
        else
        if(field == 2)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long level = reader.ReadInt64();
            value.level = level;
        }
        else
        if(field == 3)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // ReadString's result is assigned only when non-null. A zero-length field 3 reads as a
            // string and so does overwrite name.
            string name = reader.ReadString();
            if(name != null)
            value.name = name;
        }
        else
        if(field == 4)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            string comment = reader.ReadString();
            if(comment != null)
            value.comment = comment;
        }
        else
        if(field == 5)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long lastLoginTs = reader.ReadInt64();
            value.last_login_ts = lastLoginTs;
        }
        else
        if(field == 6)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long block = reader.ReadInt64();
            value.block = block;
        }
        else
        if(field == 7)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // The existing follow is passed in so that repeated field-7 entries merge into one
            // Dorvatro.Follow.
            Dorvatro.Follow existing = value.follow;
            int fieldNumber = reader.FieldNumber;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Dorvatro.Follow readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Dorvatro.Follow result = readItem;
            // follow is set only from a non-null result, so an earlier follow is not cleared by
            // this branch.
            if(result != null)
            value.follow = result;
        }
        else
        if(field == 8)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            long isFollower = reader.ReadInt64();
            value.isFollower = isFollower;
        }
        else
        if(field == 9)
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // leader merges the same way as follow. A second field-9 entry updates the existing
            // Dorvatro.Card instead of replacing it.
            Dorvatro.Card existing = value.leader;
            int fieldNumber = reader.FieldNumber;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Dorvatro.Card readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Dorvatro.Card result = readItem;
            if(result != null)
            value.leader = result;
        }
        else
        {
            if(value == null)
            {
                Proto.ListUser created = new Proto.ListUser ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Field numbers 10 and above, or any other unrecognized number, are stored as
            // extension data for later re-emission.
            reader.AppendExtensionData(value);
        }
        if(value == null)
        {
            Proto.ListUser created = new Proto.ListUser ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a ListUsers as optional stored_data (field 1) followed by one sub-message per
    /// ListUser (field 2), then extension data.
    /// </summary>
    private static void Write(Proto.ListUsers value, ProtoBuf.ProtoWriter writer)
    {
        if(value.GetType() != typeof(Proto.ListUsers)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ListUsers), value.GetType());
        Proto.StoredData storedData = value.stored_data;
        // The shared token is safe to reuse because each sub-item is closed before the next
        // StartSubItem.
        ProtoBuf.SubItemToken token;
        if(storedData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(storedData, writer);
            ProtoSerializer.Write(storedData, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        List<Proto.ListUser> list = value.list;
        if(list != null)
        {
            // Each user is written through Write(ListUser), which throws on a subtype of ListUser.
            List<Proto.ListUser>.Enumerator enumerator = list.GetEnumerator();
            while(enumerator.MoveNext())
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(enumerator.Current, writer);
                ProtoSerializer.Write(enumerator.Current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads ListUsers fields: stored_data merges into any existing instance, while list entries
    /// are read in runs of consecutive field-2 headers.
    /// </summary>
    private static Proto.ListUsers Read(Proto.ListUsers value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            if(value == null)
            {
                Proto.ListUsers created = new Proto.ListUsers ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            Proto.StoredData existing = value.stored_data;
            int fieldNumber = reader.FieldNumber;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Proto.StoredData readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Proto.StoredData result = readItem;
            if(result != null)
            value.stored_data = result;
        }
        else
        if(field == 2)
        {
            if(value == null)
            {
                Proto.ListUsers created = new Proto.ListUsers ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            List<Proto.ListUser> list = value.list;
            if(list == null)
            list = new List<Proto.ListUser>();
            int fieldNumber = reader.FieldNumber;
            // Sequence 2, 2, 1, 2 runs this loop twice: first for two users, then for one more
            // after stored_data has been read.
            do
            {
                List<Proto.ListUser> target = list;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Each user is read from null, so entries are independent instances. A zero-length
                // entry still yields a ListUser, because Read(ListUser) never returns null.
                Proto.ListUser item = ProtoSerializer.Read((Proto.ListUser )null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                target.Add(item);
            }
            while(reader.TryReadFieldHeader(fieldNumber));
        }
        else
        {
            if(value == null)
            {
                Proto.ListUsers created = new Proto.ListUsers ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.AppendExtensionData(value);
        }
        // An empty ListUsers payload returns a new instance instead of null.
        if(value == null)
        {
            Proto.ListUsers created = new Proto.ListUsers ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes a Master as two optional nested messages: stored_data (field 1) and a Quanonia.All
    /// (field 2), then extension data.
    /// </summary>
    private static void Write(Proto.Master value, ProtoBuf.ProtoWriter writer)
    {
        if(value.GetType() != typeof(Proto.Master)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.Master), value.GetType());
        Proto.StoredData storedData = value.stored_data;
        ProtoBuf.SubItemToken token;
        if(storedData != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(storedData, writer);
            ProtoSerializer.Write(storedData, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // all is written through the Quanonia.All Write overload inside its own sub-item. A null
        // all writes no field 2.
        Quanonia.All all = value.all;
        if(all != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(all, writer);
            ProtoSerializer.Write(all, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads a Master by merging each nested message into the one already on value, so repeated
    /// entries accumulate into a single object per field.
    /// </summary>
    private static Proto.Master Read(Proto.Master value, ProtoBuf.ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        if(field == 1)
        {
            if(value == null)
            {
                Proto.Master created = new Proto.Master ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            Proto.StoredData existing = value.stored_data;
            int fieldNumber = reader.FieldNumber;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Proto.StoredData readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Proto.StoredData result = readItem;
            if(result != null)
            value.stored_data = result;
        }
        else
        if(field == 2)
        {
            if(value == null)
            {
                Proto.Master created = new Proto.Master ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // The existing all is passed to Read(Quanonia.All), so a second field-2 entry updates
            // that object rather than replacing it.
            Quanonia.All existing = value.all;
            int fieldNumber = reader.FieldNumber;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            Quanonia.All readItem = ProtoSerializer.Read(existing, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            Quanonia.All result = readItem;
            if(result != null)
            value.all = result;
        }
        else
        {
            if(value == null)
            {
                Proto.Master created = new Proto.Master ();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // Any field other than 1 or 2 is kept as extension data and written back after
            // stored_data and all.
            reader.AppendExtensionData(value);
        }
        // A Master with no fields on the wire still comes back as a new, empty instance.
        if(value == null)
        {
            Proto.Master created = new Proto.Master ();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
}
