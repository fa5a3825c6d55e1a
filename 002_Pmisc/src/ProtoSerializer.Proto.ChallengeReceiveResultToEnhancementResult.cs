/*
 * Serializes and deserializes five message types in the protocol buffers wire format, using
 * protobuf-net's ProtoWriter and ProtoReader. Each type has a Write overload that emits its
 * non-default fields in field-number order. Each also has a Read overload that loops over field
 * headers and creates the instance on first use. Nested messages go to the overload for their own
 * type inside a length-prefixed sub-item, so the overloads call one another through overload
 * resolution. Unknown fields met while reading are kept as extension data on the instance and
 * appended again after the known fields when writing.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using global::System.ComponentModel;
using Proto;
using Dorvatro;

#pragma warning disable CS1591
#pragma warning disable CS8981
#pragma warning disable CS8073
#nullable enable annotations

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Writes the body of a ChallengeReceiveResult, meaning fields 1 to 4 and then any retained
    /// unknown fields, with no length prefix of its own. When the value is nested, the caller's
    /// StartSubItem/EndSubItem pair supplies that prefix.
    /// </summary>
    private static void Write (ChallengeReceiveResult value, ProtoWriter writer) {
        var runtimeType = value.GetType();
        // The exact type comparison rejects derived classes. Without it, a subclass instance would
        // be written as if it were the base type, and any fields the subclass adds would be
        // silently lost.
        if (runtimeType != typeof(ChallengeReceiveResult)) {ThrowUnexpectedSubtype(typeof(ChallengeReceiveResult), runtimeType);}
        {
            // Field 1 is a nested message and is omitted entirely when null, so a reader merging
            // into an existing object keeps whatever it already held there. Its header byte is (1
            // << 3) | 2 = 10, meaning field 1 with the length-delimited wire type.
            var storedData = value.stored_data;
            if ((storedData != (null))) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested body so the writer can put its
                // byte length in front of it. The token from one must be handed to the matching
                // other, and no other field of this message may be written between them.
                var token  = ProtoWriter.StartSubItem(storedData, writer);
                // This resolves by overload to the Write for the stored_data type, not to this
                // method.
                Write(storedData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var requestCnt = value.request_cnt;
            // Zero is skipped, so a count of 0 and a missing field read back identically. When
            // written, the header is (2 << 3) | 0 = 16, meaning field 2 with the varint wire type.
            if (requestCnt != (0)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                // As a plain varint, a negative int64 takes ten bytes, because the
                // two's-complement value is written without zigzag encoding.
                ProtoWriter.WriteInt64(requestCnt, writer);
            }
        }
        {
            var receiveCnt = value.receive_cnt;
            if (receiveCnt != (0)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(receiveCnt, writer);
            }
        }
        {
            // Field 4 is a nested message handled like field 1, through the Write overload for the
            // type of list_all.
            var listAll = value.list_all;
            if ((listAll != (null))) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                var token  = ProtoWriter.StartSubItem(listAll, writer);
                Write(listAll, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Re-emits the fields this instance kept from an earlier Read that matched no case. They
        // follow the known fields, so their position on the wire can differ from where they first
        // arrived.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current sub-item or
    /// stream. A non-null value is filled in place, so fields absent from the input keep their
    /// existing values. A null value is replaced by a new instance at the first field or at the
    /// end.
    /// </summary>
    private static ChallengeReceiveResult Read (ChallengeReceiveResult? value, ProtoReader reader)
    {
        int num;
        // Fields may arrive in any order and may repeat. Scalar cases overwrite the property, so
        // for a repeated scalar field the last occurrence wins.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // Every case repeats this lazy creation, so whichever field comes first
                    // creates the object. NoteObject then registers the new instance with the
                    // reader before any of its content is applied.
                    if (value == null) {value = new ChallengeReceiveResult(); ProtoReader.NoteObject(value, reader);}
                    // The existing nested value is passed to Read so that a second occurrence of
                    // field 1 merges into it instead of starting over, following protobuf's merge
                    // rule for embedded messages.
                    var storedData = value.stored_data;
                    var token  = ProtoReader.StartSubItem(reader);
                    var readStoredData = Read(storedData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Only a non-null result is assigned, so a nested Read that yields null leaves
                    // the current reference in place.
                    if (readStoredData != null) {value.stored_data = readStoredData;}
                }
                // Returns to the while condition to fetch the next field header.
                continue;
                case 2:
                {
                    if (value == null) {value = new ChallengeReceiveResult(); ProtoReader.NoteObject(value, reader);}
                    var requestCnt = reader.ReadInt64();
                    value.request_cnt = requestCnt;
                }
                continue;
                // Field 3 is the same kind as field 2: a varint that overwrites any earlier value.
                case 3:
                {
                    if (value == null) {value = new ChallengeReceiveResult(); ProtoReader.NoteObject(value, reader);}
                    var receiveCnt = reader.ReadInt64();
                    value.receive_cnt = receiveCnt;
                }
                continue;
                case 4:
                {
                    if (value == null) {value = new ChallengeReceiveResult(); ProtoReader.NoteObject(value, reader);}
                    // Field 4 is merged the same way as field 1, through the Read overload for the
                    // type of list_all.
                    var listAll = value.list_all;
                    var token  = ProtoReader.StartSubItem(reader);
                    var readListAll = Read(listAll, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (readListAll != null) {value.list_all = readListAll;}
                }
                continue;
                // Any field number without a case, including numbers this code does not know, is
                // buffered on value rather than dropped, so a later Write can reproduce it.
                default:
                    if (value == null) {value = new ChallengeReceiveResult(); ProtoReader.NoteObject(value, reader);}
                    reader.AppendExtensionData(value);
                    continue;
            }
        }
        // An input with no fields at all still yields a fresh, registered instance rather than
        // null. If a non-null value was passed in, that same object is returned unchanged.
        if (value == null) {value = new ChallengeReceiveResult(); ProtoReader.NoteObject(value, reader);}
        return value;
    }


    /// <summary>
    /// Writes DearpointRanking with the same pattern: fields 1 and 2 are nested messages, fields 3
    /// and 4 are int64 varints, and retained unknown fields come last.
    /// </summary>
    private static void Write (DearpointRanking value, ProtoWriter writer) {
        var runtimeType = value.GetType();
        if (runtimeType != typeof(DearpointRanking)) {ThrowUnexpectedSubtype(typeof(DearpointRanking), runtimeType);}
        {
            var storedData = value.stored_data;
            if ((storedData != (null))) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token  = ProtoWriter.StartSubItem(storedData, writer);
                Write(storedData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // Field 2 goes through the Write overload for the type of ranking. Its header byte is
            // (2 << 3) | 2 = 18.
            var ranking = value.ranking;
            if ((ranking != (null))) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token  = ProtoWriter.StartSubItem(ranking, writer);
                Write(ranking, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var seasonId = value.season_id;
            // A season_id of 0 is not written, so on reading it cannot be told apart from a
            // missing season.
            if (seasonId != (0)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(seasonId, writer);
            }
        }
        {
            var memberId = value.member_id;
            if (memberId != (0)) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt64(memberId, writer);
            }
        }
        // Unknown fields from an earlier Read follow the four known fields.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Uses the same loop as the ChallengeReceiveResult reader. Nested fields 1 and 2 merge into
    /// the existing objects, while fields 3 and 4 overwrite the current values.
    /// </summary>
    private static DearpointRanking Read (DearpointRanking? value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == null) {value = new DearpointRanking(); ProtoReader.NoteObject(value, reader);}
                    var storedData = value.stored_data;
                    var token  = ProtoReader.StartSubItem(reader);
                    var readStoredData = Read(storedData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (readStoredData != null) {value.stored_data = readStoredData;}
                }
                continue;
                case 2:
                {
                    if (value == null) {value = new DearpointRanking(); ProtoReader.NoteObject(value, reader);}
                    // Passing the current ranking lets repeated occurrences of field 2 merge into
                    // one object.
                    var ranking = value.ranking;
                    var token  = ProtoReader.StartSubItem(reader);
                    var readRanking = Read(ranking, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (readRanking != null) {value.ranking = readRanking;}
                }
                continue;
                case 3:
                {
                    if (value == null) {value = new DearpointRanking(); ProtoReader.NoteObject(value, reader);}
                    // The varint is read as a signed 64-bit value, which matches WriteInt64 on the
                    // write side.
                    var seasonId = reader.ReadInt64();
                    value.season_id = seasonId;
                }
                continue;
                case 4:
                {
                    if (value == null) {value = new DearpointRanking(); ProtoReader.NoteObject(value, reader);}
                    var memberId = reader.ReadInt64();
                    value.member_id = memberId;
                }
                continue;
                default:
                    if (value == null) {value = new DearpointRanking(); ProtoReader.NoteObject(value, reader);}
                    // Unmatched fields are stored on the instance for a later Write.
                    reader.AppendExtensionData(value);
                    continue;
            }
        }
        // Empty input still produces a registered instance.
        if (value == null) {value = new DearpointRanking(); ProtoReader.NoteObject(value, reader);}
        return value;
    }


    /// <summary>
    /// DearpointRankingHistory has no nested fields, only three int64 varints followed by extension
    /// data. An instance whose three fields are 0 and that holds no extension data writes zero
    /// bytes. As a list element it still costs two bytes: header 18 and a length of 0.
    /// </summary>
    private static void Write (DearpointRankingHistory value, ProtoWriter writer) {
        var runtimeType = value.GetType();
        if (runtimeType != typeof(DearpointRankingHistory)) {ThrowUnexpectedSubtype(typeof(DearpointRankingHistory), runtimeType);}
        {
            var seasonId = value.season_id;
            // Zero is omitted here as with the other scalars, so season 0, rank 0 or score 0 are
            // all indistinguishable from absent.
            if (seasonId != (0)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt64(seasonId, writer);
            }
        }
        {
            var rank = value.rank;
            if (rank != (0)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(rank, writer);
            }
        }
        {
            var score = value.score;
            if (score != (0)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(score, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Fills one history entry from its sub-item. The loop stops when the reader reaches the end of
    /// that sub-item, and each case overwrites its property.
    /// </summary>
    private static DearpointRankingHistory Read (DearpointRankingHistory? value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == null) {value = new DearpointRankingHistory(); ProtoReader.NoteObject(value, reader);}
                    var seasonId = reader.ReadInt64();
                    value.season_id = seasonId;
                }
                continue;
                case 2:
                {
                    if (value == null) {value = new DearpointRankingHistory(); ProtoReader.NoteObject(value, reader);}
                    // The rank is stored as read. No range check is applied to it.
                    var rank = reader.ReadInt64();
                    value.rank = rank;
                }
                continue;
                case 3:
                {
                    if (value == null) {value = new DearpointRankingHistory(); ProtoReader.NoteObject(value, reader);}
                    var score = reader.ReadInt64();
                    value.score = score;
                }
                continue;
                default:
                    if (value == null) {value = new DearpointRankingHistory(); ProtoReader.NoteObject(value, reader);}
                    // Field numbers 4 and above are kept as extension data.
                    reader.AppendExtensionData(value);
                    continue;
            }
        }
        // Returns a registered instance even when the entry's sub-item was empty.
        if (value == null) {value = new DearpointRankingHistory(); ProtoReader.NoteObject(value, reader);}
        return value;
    }


    /// <summary>
    /// Writes field 1 as a nested message and field 2 as a repeated message. Each list element is
    /// written as its own field-2 entry with its own length prefix.
    /// </summary>
    private static void Write (DearpointRankingHistoryList value, ProtoWriter writer) {
        var runtimeType = value.GetType();
        if (runtimeType != typeof(DearpointRankingHistoryList)) {ThrowUnexpectedSubtype(typeof(DearpointRankingHistoryList), runtimeType);}
        {
            var storedData = value.stored_data;
            if ((storedData != (null))) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token  = ProtoWriter.StartSubItem(storedData, writer);
                Write(storedData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // A null list and an empty list both write nothing for field 2, so the reader cannot
            // distinguish them.
            var list = value.list;
            if (list != null) {
                // The elements are written in list order, so reading them back appends them in
                // that same order.
                foreach(var item in list) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var token  = ProtoWriter.StartSubItem(item, writer);
                    // Resolves to the DearpointRankingHistory overload, which writes only that
                    // element's own fields.
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the stored_data sub-message and any number of DearpointRankingHistory elements until
    /// the end of the current sub-item or stream.
    /// </summary>
    private static DearpointRankingHistoryList Read (DearpointRankingHistoryList? value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == null) {value = new DearpointRankingHistoryList(); ProtoReader.NoteObject(value, reader);}
                    var storedData = value.stored_data;
                    var token  = ProtoReader.StartSubItem(reader);
                    var readStoredData = Read(storedData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (readStoredData != null) {value.stored_data = readStoredData;}
                }
                continue;
                case 2:
                {
                    // Field 2 creates the container on first sight, like the scalar fields do.
                    if (value == null) {value = new DearpointRankingHistoryList(); ProtoReader.NoteObject(value, reader);}
                    var list = value.list;
                    if (list == null) {list = new List<DearpointRankingHistory>();}
                    // The field number is remembered so that TryReadFieldHeader below keeps going
                    // only while the next header is field 2 again. Adjacent elements are therefore
                    // consumed in one pass, and a later, non-adjacent field 2 re-enters this case.
                    var fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token  = ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh instance because null is passed, so
                        // elements never merge with one another.
                        var item = Read((DearpointRankingHistory?)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // Elements are appended in wire order. An element whose sub-item was empty
                        // still adds an all-zero entry.
                        list.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                }
                continue;
                default:
                    if (value == null) {value = new DearpointRankingHistoryList(); ProtoReader.NoteObject(value, reader);}
                    // Unmatched fields between or after the elements are kept as extension data.
                    reader.AppendExtensionData(value);
                    continue;
            }
        }
        // Empty input yields a registered instance.
        if (value == null) {value = new DearpointRankingHistoryList(); ProtoReader.NoteObject(value, reader);}
        return value;
    }


    /// <summary>
    /// Writes EnhancementResult's twenty fields: fields 1 and 20 are nested messages; fields 2 to
    /// 13, 18 and 19 are int64 varints; fields 14 and 15 are booleans; fields 16 and 17 are
    /// repeated int64 values.
    /// </summary>
    private static void Write (EnhancementResult value, ProtoWriter writer) {
        var runtimeType = value.GetType();
        if (runtimeType != typeof(EnhancementResult)) {ThrowUnexpectedSubtype(typeof(EnhancementResult), runtimeType);}
        {
            // stored_data is written through its own type's overload and skipped when null.
            var storedData = value.stored_data;
            if ((storedData != (null))) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token  = ProtoWriter.StartSubItem(storedData, writer);
                Write(storedData, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var limitbreakRank = value.limitbreak_rank;
            // Like the other scalars, the field is skipped when 0. For field numbers up to 15, the
            // header fits in one byte; here (2 << 3) | 0 = 16.
            if (limitbreakRank != (0)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt64(limitbreakRank, writer);
            }
        }
        {
            var dearPoint = value.dear_point;
            if (dearPoint != (0)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                ProtoWriter.WriteInt64(dearPoint, writer);
            }
        }
        {
            var newVoiceDearPoint = value.new_voice_dear_point;
            if (newVoiceDearPoint != (0)) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt64(newVoiceDearPoint, writer);
            }
        }
        {
            var score = value.score;
            // score uses field 5, with header byte 40.
            if (score != (0)) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt64(score, writer);
            }
        }
        {
            var cardLevel = value.card_level;
            if (cardLevel != (0)) {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt64(cardLevel, writer);
            }
        }
        {
            var cardExp = value.card_exp;
            // card_exp, card_exp_base, card_exp_vip and card_exp_campaign are independent fields 7
            // to 10. Each is written only when nonzero, and no relation between them is enforced
            // here.
            if (cardExp != (0)) {
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt64(cardExp, writer);
            }
        }
        {
            var cardExpBase = value.card_exp_base;
            if (cardExpBase != (0)) {
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
                ProtoWriter.WriteInt64(cardExpBase, writer);
            }
        }
        {
            var cardExpVip = value.card_exp_vip;
            if (cardExpVip != (0)) {
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
                ProtoWriter.WriteInt64(cardExpVip, writer);
            }
        }
        {
            var cardExpCampaign = value.card_exp_campaign;
            if (cardExpCampaign != (0)) {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt64(cardExpCampaign, writer);
            }
        }
        {
            var cardMaxLevel = value.card_max_level;
            if (cardMaxLevel != (0)) {
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
                ProtoWriter.WriteInt64(cardMaxLevel, writer);
            }
        }
        {
            var activeSkillLevel = value.active_skill_level;
            if (activeSkillLevel != (0)) {
                ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
                ProtoWriter.WriteInt64(activeSkillLevel, writer);
            }
        }
        {
            var activeSkillExp = value.active_skill_exp;
            if (activeSkillExp != (0)) {
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                ProtoWriter.WriteInt64(activeSkillExp, writer);
            }
        }
        {
            // Booleans are written only when true, so false and absent read back the same. Field
            // 14's header is (14 << 3) | 0 = 112.
            if (value.passive_skill_1) {
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(value.passive_skill_1, writer);
            }
        }
        {
            if (value.passive_skill_2) {
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
                ProtoWriter.WriteBoolean(value.passive_skill_2, writer);
            }
        }
        {
            // Repeated longs are written unpacked, with one header per element. For example, three
            // pictures produce three field-16 entries. Each entry has a two-byte header, because
            // 16 << 3 = 128 encodes as 0x80 0x01, followed by the value.
            var picture = value.picture;
            if (picture != null) {
                foreach(var pictureItem in picture) {
                    ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(pictureItem, writer);
                }
            }
        }
        {
            // voice is written like picture but as field 17. Elements equal to 0 are still
            // written, because the zero check applies only to single scalars.
            var voice = value.voice;
            if (voice != null) {
                foreach(var voiceItem in voice) {
                    ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(voiceItem, writer);
                }
            }
        }
        {
            var beforeResourceIdx = value.before_resource_idx;
            // From field 16 upward, the header needs two bytes; for example, field 18 as a varint
            // is 144, encoded as 0x90 0x01.
            if (beforeResourceIdx != (0)) {
                ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
                ProtoWriter.WriteInt64(beforeResourceIdx, writer);
            }
        }
        {
            var afterResourceIdx = value.after_resource_idx;
            if (afterResourceIdx != (0)) {
                ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
                ProtoWriter.WriteInt64(afterResourceIdx, writer);
            }
        }
        {
            var tutorialCard = value.tutorial_card;
            // Field 20's header is (20 << 3) | 2 = 162, encoded as 0xA2 0x01. It is followed by
            // the length and the body written through the overload for the type of tutorial_card.
            if ((tutorialCard != (null))) {
                ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
                var token  = ProtoWriter.StartSubItem(tutorialCard, writer);
                Write(tutorialCard, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Retained unknown fields follow field 20.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads EnhancementResult fields in any order. Scalar cases overwrite the property, so a
    /// repeated occurrence keeps its last value. The two nested fields merge into their existing
    /// objects. The two list fields accept both packed and unpacked encodings.
    /// </summary>
    private static EnhancementResult Read (EnhancementResult? value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var storedData = value.stored_data;
                    var token  = ProtoReader.StartSubItem(reader);
                    // A second field 1 merges into the stored_data already present.
                    var readStoredData = Read(storedData, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (readStoredData != null) {value.stored_data = readStoredData;}
                }
                continue;
                case 2:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var limitbreakRank = reader.ReadInt64();
                    value.limitbreak_rank = limitbreakRank;
                }
                continue;
                case 3:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var dearPoint = reader.ReadInt64();
                    value.dear_point = dearPoint;
                }
                continue;
                case 4:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var newVoiceDearPoint = reader.ReadInt64();
                    value.new_voice_dear_point = newVoiceDearPoint;
                }
                continue;
                case 5:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var score = reader.ReadInt64();
                    value.score = score;
                }
                continue;
                case 6:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var cardLevel = reader.ReadInt64();
                    value.card_level = cardLevel;
                }
                continue;
                case 7:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var cardExp = reader.ReadInt64();
                    value.card_exp = cardExp;
                }
                continue;
                case 8:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var cardExpBase = reader.ReadInt64();
                    value.card_exp_base = cardExpBase;
                }
                continue;
                case 9:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var cardExpVip = reader.ReadInt64();
                    value.card_exp_vip = cardExpVip;
                }
                continue;
                case 10:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var cardExpCampaign = reader.ReadInt64();
                    value.card_exp_campaign = cardExpCampaign;
                }
                continue;
                case 11:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var cardMaxLevel = reader.ReadInt64();
                    value.card_max_level = cardMaxLevel;
                }
                continue;
                case 12:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var activeSkillLevel = reader.ReadInt64();
                    value.active_skill_level = activeSkillLevel;
                }
                continue;
                case 13:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var activeSkillExp = reader.ReadInt64();
                    value.active_skill_exp = activeSkillExp;
                }
                continue;
                case 14:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    // ReadBoolean treats any nonzero varint as true.
                    var passiveSkill1 = reader.ReadBoolean();
                    value.passive_skill_1 = passiveSkill1;
                }
                continue;
                case 15:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var passiveSkill2 = reader.ReadBoolean();
                    value.passive_skill_2 = passiveSkill2;
                }
                continue;
                case 16:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    // Elements are added to the current picture list, or to a new list when that
                    // one is null.
                    var picture = value.picture;
                    if (picture == null) {picture = new List<long>();}
                    // Wire type String means the packed form, which is one length-prefixed block
                    // of consecutive varints read until HasSubValue reports the block is used up.
                    // For example, a 4-byte block holding 1, 2 and 300 adds three items, since 300
                    // needs two bytes.
                    if (reader.WireType == WireType.String) {
                        var token  = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {picture.Add(reader.ReadInt64());}
                        ProtoReader.EndSubItem(token, reader);
                    } else
                    {
                        // In the unpacked form, each element has its own header.
                        // TryReadFieldHeader keeps consuming elements while the next header is
                        // field 16 again.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            picture.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                continue;
                case 17:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    // voice is read exactly like picture, using field 17 and either encoding.
                    var voice = value.voice;
                    if (voice == null) {voice = new List<long>();}
                    if (reader.WireType == WireType.String) {
                        var token  = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {voice.Add(reader.ReadInt64());}
                        ProtoReader.EndSubItem(token, reader);
                    } else
                    {
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each unpacked voice value is appended in wire order, so duplicates
                            // are kept.
                            voice.Add(reader.ReadInt64());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                }
                continue;
                case 18:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    // before_resource_idx and after_resource_idx are read as independent varints,
                    // and no relation between them is checked.
                    var beforeResourceIdx = reader.ReadInt64();
                    value.before_resource_idx = beforeResourceIdx;
                }
                continue;
                case 19:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var afterResourceIdx = reader.ReadInt64();
                    value.after_resource_idx = afterResourceIdx;
                }
                continue;
                case 20:
                {
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    var tutorialCard = value.tutorial_card;
                    var token  = ProtoReader.StartSubItem(reader);
                    // Passing the current tutorial_card lets repeated occurrences of field 20
                    // merge into one object.
                    var readTutorialCard = Read(tutorialCard, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Assigns only a non-null result, leaving the existing reference otherwise.
                    if (readTutorialCard != null) {value.tutorial_card = readTutorialCard;}
                }
                continue;
                default:
                    if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
                    // Any field number outside 1 to 20 is kept for a later Write.
                    reader.AppendExtensionData(value);
                    continue;
            }
        }
        // A message with no fields at all still returns a registered, all-default instance.
        if (value == null) {value = new EnhancementResult(); ProtoReader.NoteObject(value, reader);}
        return value;
    }

}

#pragma warning restore CS1591
#pragma warning restore CS8981
#pragma warning restore CS8073
#nullable restore
#pragma warning restore 219, 162
