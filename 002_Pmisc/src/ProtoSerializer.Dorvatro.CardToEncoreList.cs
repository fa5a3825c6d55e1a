/*
 * Converts a group of Dorvatro message types between objects and the protobuf wire format, as
 * methods of a protobuf-net TypeModel subclass. It covers cards, card stories, chapters, currency,
 * encores and the list types that wrap them. Each writer emits its nonzero long members as varint
 * fields under fixed numbers, and emits each list as repeated length-delimited sub-messages under
 * field 1. Each reader loops over field headers, creates its object when the first field arrives,
 * and stores unknown fields as extension data, which the writers append again. List methods hand
 * every element to the overload for the element type, between a StartSubItem/EndSubItem pair whose
 * token must match.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Builds a Card by reading field headers until ReadFieldHeader returns 0. That happens at the
    /// end of the stream, or at the end of the sub-item bounds set by a caller's StartSubItem.
    /// Field numbers 1 to 20 each map to one long member: id=1, uid=2, card_id=3 and so on up to
    /// resource_idx=20. Changing a case label changes the wire contract for every sender and
    /// receiver.
    /// </summary>
    private static global::Dorvatro.Card Read(global::Dorvatro.Card instance, ProtoReader source)
    {
        int num;
        // The header read here also sets the wire type that the following ReadInt64 or
        // AppendExtensionData uses to decode the field's payload.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Every case repeats this lazy creation so the object exists before its first
                    // assignment, whichever field arrives first. When a caller passes a non-null
                    // instance, the incoming fields are merged into that object instead.
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        // NoteObject registers the new object with the reader immediately after
                        // construction, before any of its fields are read, so protobuf-net's
                        // reference tracking can associate it with its position in the stream.
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        // A repeated occurrence of the same field number simply overwrites the
                        // earlier value. For bytes that carry field 1 twice, first with 5 and then
                        // with 9, id ends up as 9.
                        long y = source.ReadInt64();
                        instance.id = y;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.uid = y;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.card_id = y;
                    }
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.card_property_id = y;
                    }
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.exp = y;
                    }
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.level = y;
                    }
                    break;
                case 7:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.level_awake = y;
                    }
                    break;
                case 8:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.active_skill_exp = y;
                    }
                    break;
                case 9:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.active_skill_level = y;
                    }
                    break;
                case 10:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.limitbreak_rank = y;
                    }
                    break;
                case 11:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.awake_priority = y;
                    }
                    break;
                case 12:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.kirameki = y;
                    }
                    break;
                case 13:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.tokimeki = y;
                    }
                    break;
                case 14:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.interlude_voice1 = y;
                    }
                    break;
                case 15:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.interlude_voice2 = y;
                    }
                    break;
                case 16:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.interlude_voice3 = y;
                    }
                    break;
                case 17:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.interlude_voice4 = y;
                    }
                    break;
                case 18:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.interlude_voice5 = y;
                    }
                    break;
                case 19:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.protect = y;
                    }
                    break;
                case 20:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.resource_idx = y;
                    }
                    break;

                // Any field number without a case, such as a field 21, is kept as raw extension
                // data on the instance. It is neither dropped nor treated as an error, and the
                // object is still created first so the data has somewhere to go.
                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Card();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // If the input held no fields at all and no instance was supplied, an empty Card is
        // created here. Because of this step, the method never returns null.
        if (instance == null)
        {
            instance = new global::Dorvatro.Card();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Writes each element of list as field 1 with the length-delimited wire type, which is how
    /// protobuf encodes a repeated embedded message. The elements appear in list order.
    /// </summary>
    private static void Write(global::Dorvatro.CardList instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        // Only the exact CardList type is accepted; a derived type throws before anything is
        // written, because this writer emits CardList's own fields only.
        if (type != typeof(global::Dorvatro.CardList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.CardList), type);

        List<global::Dorvatro.Card> l0 = instance.list;
        // A null list and an empty list both produce no field 1 bytes, so after a round trip the
        // reader cannot tell the two cases apart.
        if (l0 != null)
        {

            foreach (global::Dorvatro.Card item in l0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);

                // StartSubItem opens a length-prefixed region for this element and EndSubItem
                // closes it once the element's size is known. The token links the two calls, so
                // they must pair up and nest correctly around the nested Write.
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);

                // Overload resolution picks the Card writer from the static type of item, so each
                // element's own fields are encoded inside the sub-item.
                Write(item, dest);

                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Extension data captured when this object was read is appended after the known fields.
        // This lets unknown fields survive a read-then-write round trip.
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Rebuilds a CardList. Field 1 is read as a run of Card sub-messages, and every other field
    /// number goes to extension data.
    /// </summary>
    private static global::Dorvatro.CardList Read(global::Dorvatro.CardList instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        List<global::Dorvatro.Card> x0 = instance.list;
                        // The current field number is saved so the inner loop below keeps
                        // consuming only consecutive repeats of this same field.
                        int field = source.FieldNumber;
                        if (x0 == null) x0 = new List<global::Dorvatro.Card>();
                        // Each pass reads one element. StartSubItem limits the reader to that
                        // element's length prefix so the nested Read stops at its end, and
                        // EndSubItem moves past it. TryReadFieldHeader consumes the next header
                        // only if it is the same field again, and otherwise leaves it for the
                        // outer loop. Three back-to-back field 1 entries therefore yield three
                        // elements in one pass. A later non-adjacent field 1 re-enters this case.
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Passing null makes the Card reader allocate a fresh object for each
                            // element rather than merge into an existing one.
                            global::Dorvatro.Card item = Read((global::Dorvatro.Card)null, source);
                            ProtoReader.EndSubItem(token, source);
                            x0.Add(item);

                        } while (source.TryReadFieldHeader(field));

                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::Dorvatro.CardList();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Writes the four long members of CardStory as varint fields 1 to 4 in ascending order,
    /// skipping any member that equals zero.
    /// </summary>
    private static void Write(global::Dorvatro.CardStory instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.CardStory)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.CardStory), type);

        long num = instance.uid;
        // Zero is omitted because it is the protobuf default. A reader building a fresh object
        // leaves that member at its initial value, while a reader merging into an existing object
        // keeps its prior value. For uid 0, card_id 12, story_id 3 and choice_id 0, only fields 2
        // and 3 are written.
        if (!(num == 0))
        {

            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num, dest);
            }
        }
        long num1 = instance.card_id;
        if (!(num1 == 0))
        {

            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num1, dest);
            }
        }
        long num2 = instance.story_id;
        if (!(num2 == 0))
        {

            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num2, dest);
            }
        }
        long num3 = instance.choice_id;
        if (!(num3 == 0))
        {

            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num3, dest);
            }
        }


        // Extension fields captured by the reader are written out after fields 1 to 4, in the form
        // they were stored.
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Mirrors the CardStory writer: case labels 1 to 4 must stay in step with the field headers
    /// written there, or values will land in the wrong members.
    /// </summary>
    private static global::Dorvatro.CardStory Read(global::Dorvatro.CardStory instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStory();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.uid = y;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStory();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.card_id = y;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStory();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.story_id = y;
                    }
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStory();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.choice_id = y;
                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStory();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // A CardStory whose members were all zero was written with no fields at all, so this
        // branch is what turns its empty sub-item back into an object.
        if (instance == null)
        {
            instance = new global::Dorvatro.CardStory();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Follows the same pattern as the CardList writer: each CardStory becomes one length-delimited
    /// field 1 entry, written in list order.
    /// </summary>
    private static void Write(global::Dorvatro.CardStoryList instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.CardStoryList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.CardStoryList), type);

        List<global::Dorvatro.CardStory> l0 = instance.list;
        if (l0 != null)
        {

            foreach (global::Dorvatro.CardStory item in l0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);

                SubItemToken token = ProtoWriter.StartSubItem(item, dest);

                Write(item, dest);

                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    private static global::Dorvatro.CardStoryList Read(global::Dorvatro.CardStoryList instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStoryList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        List<global::Dorvatro.CardStory> x0 = instance.list;
                        // The field number is kept so that TryReadFieldHeader below continues only
                        // while the next header repeats it.
                        int field = source.FieldNumber;
                        if (x0 == null) x0 = new List<global::Dorvatro.CardStory>();
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // A null argument makes each element a new CardStory, bounded by the
                            // sub-item token opened just before it.
                            global::Dorvatro.CardStory item = Read((global::Dorvatro.CardStory)null, source);
                            ProtoReader.EndSubItem(token, source);
                            x0.Add(item);

                        } while (source.TryReadFieldHeader(field));

                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.CardStoryList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::Dorvatro.CardStoryList();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Writes Chapter's uid, chapter_id and status as varint fields 1, 2 and 3. Members equal to
    /// zero are skipped, so a Chapter with only status set to 2 produces a single field.
    /// </summary>
    private static void Write(global::Dorvatro.Chapter instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.Chapter)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Chapter), type);

        long num = instance.uid;
        if (!(num == 0))
        {

            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num, dest);
            }
        }
        long num1 = instance.chapter_id;
        if (!(num1 == 0))
        {

            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num1, dest);
            }
        }
        // The value of status is written as a plain long; this writer places no limit on its
        // range.
        long num2 = instance.status;
        if (!(num2 == 0))
        {

            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num2, dest);
            }
        }


        // Unknown fields retained from an earlier read follow the known fields, so those fields
        // are preserved when the object is written again.
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Reads Chapter fields 1 to 3 into uid, chapter_id and status. Any other number is kept as
    /// extension data instead of causing an error.
    /// </summary>
    private static global::Dorvatro.Chapter Read(global::Dorvatro.Chapter instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Chapter();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.uid = y;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Chapter();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.chapter_id = y;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Chapter();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.status = y;
                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Chapter();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty Chapter sub-item, which is what an all-zero Chapter writes, still yields a
        // non-null object from this branch.
        if (instance == null)
        {
            instance = new global::Dorvatro.Chapter();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Each Chapter in list becomes one field 1 sub-message. A null list writes nothing, the same
    /// as an empty one.
    /// </summary>
    private static void Write(global::Dorvatro.ChapterList instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.ChapterList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.ChapterList), type);

        List<global::Dorvatro.Chapter> l0 = instance.list;
        if (l0 != null)
        {

            foreach (global::Dorvatro.Chapter item in l0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);

                SubItemToken token = ProtoWriter.StartSubItem(item, dest);

                Write(item, dest);

                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Reads a ChapterList by gathering consecutive field 1 sub-messages, each decoded by the
    /// Chapter reader within its own length bounds.
    /// </summary>
    private static global::Dorvatro.ChapterList Read(global::Dorvatro.ChapterList instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.ChapterList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        // Each element is read with a fresh Chapter and added in wire order, so
                        // the element order matches the order in which they were written.
                        List<global::Dorvatro.Chapter> x0 = instance.list;
                        int field = source.FieldNumber;
                        if (x0 == null) x0 = new List<global::Dorvatro.Chapter>();
                        do
                        {
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            global::Dorvatro.Chapter item = Read((global::Dorvatro.Chapter)null, source);
                            ProtoReader.EndSubItem(token, source);
                            x0.Add(item);

                        } while (source.TryReadFieldHeader(field));

                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.ChapterList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::Dorvatro.ChapterList();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Writes the three coin counters as varint fields 1, 2 and 3, skipping any that are zero. For
    /// free_coin 0, pay_coin 5 and total_coin 5, only fields 2 and 3 are written.
    /// </summary>
    private static void Write(global::Dorvatro.Currency instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.Currency)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Currency), type);

        long num = instance.free_coin;
        if (!(num == 0))
        {

            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num, dest);
            }
        }
        long num1 = instance.pay_coin;
        if (!(num1 == 0))
        {

            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num1, dest);
            }
        }
        // total_coin is stored and sent as its own field. Nothing here derives it from free_coin
        // and pay_coin, so whatever value the object holds is carried as is.
        long num2 = instance.total_coin;
        if (!(num2 == 0))
        {

            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num2, dest);
            }
        }


        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Reads Currency fields 1 to 3 into free_coin, pay_coin and total_coin. Because zero values
    /// are never written, merging into an existing instance keeps any counter the input omits. For
    /// example, a prior free_coin of 7 stays 7 when the input carries only fields 2 and 3.
    /// </summary>
    private static global::Dorvatro.Currency Read(global::Dorvatro.Currency instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Currency();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.free_coin = y;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Currency();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.pay_coin = y;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Currency();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.total_coin = y;
                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Currency();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // No fields in the input means every counter was zero when written, and this branch
        // returns a new empty Currency for that case.
        if (instance == null)
        {
            instance = new global::Dorvatro.Currency();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Writes Encore's uid, encore_id, feature_id, status, score and rank as varint fields 1 to 6,
    /// in that order, skipping members that are zero.
    /// </summary>
    private static void Write(global::Dorvatro.Encore instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.Encore)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Encore), type);

        long num = instance.uid;
        if (!(num == 0))
        {

            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num, dest);
            }
        }
        long num1 = instance.encore_id;
        if (!(num1 == 0))
        {

            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num1, dest);
            }
        }
        long num2 = instance.feature_id;
        if (!(num2 == 0))
        {

            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num2, dest);
            }
        }
        long num3 = instance.status;
        if (!(num3 == 0))
        {

            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num3, dest);
            }
        }
        // score and rank are written independently, so a score of 0 with a rank of 3 sends only
        // field 6 of the pair.
        long num4 = instance.score;
        if (!(num4 == 0))
        {

            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num4, dest);
            }
        }
        long num5 = instance.rank;
        if (!(num5 == 0))
        {

            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);

            {
                ProtoWriter.WriteInt64(num5, dest);
            }
        }


        // Extension data is appended last, after field 6, so unknown fields read earlier are not
        // lost on output.
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Reads Encore fields 1 to 6 into the matching long members. Unknown numbers go to extension
    /// data, and a repeated field keeps its last value.
    /// </summary>
    private static global::Dorvatro.Encore Read(global::Dorvatro.Encore instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.uid = y;
                    }
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.encore_id = y;
                    }
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.feature_id = y;
                    }
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.status = y;
                    }
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.score = y;
                    }
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        long y = source.ReadInt64();
                        instance.rank = y;
                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.Encore();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An Encore written with all six members zero arrives as an empty sub-item, and this
        // branch still returns an object for it.
        if (instance == null)
        {
            instance = new global::Dorvatro.Encore();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }

    /// <summary>
    /// Writes each Encore in list as a length-delimited field 1 entry, delegating its contents to
    /// the Encore writer between a paired StartSubItem and EndSubItem.
    /// </summary>
    private static void Write(global::Dorvatro.EncoreList instance, ProtoWriter dest)
    {
        Type type = instance.GetType();
        if (type != typeof(global::Dorvatro.EncoreList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.EncoreList), type);

        List<global::Dorvatro.Encore> l0 = instance.list;
        if (l0 != null)
        {

            foreach (global::Dorvatro.Encore item in l0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);

                SubItemToken token = ProtoWriter.StartSubItem(item, dest);

                Write(item, dest);

                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);

    }
    /// <summary>
    /// Reads an EncoreList. Consecutive field 1 entries are consumed together in the inner loop,
    /// and other field numbers are stored as extension data.
    /// </summary>
    private static global::Dorvatro.EncoreList Read(global::Dorvatro.EncoreList instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.EncoreList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    {
                        List<global::Dorvatro.Encore> x0 = instance.list;
                        int field = source.FieldNumber;
                        if (x0 == null) x0 = new List<global::Dorvatro.Encore>();
                        do
                        {
                            // The token from StartSubItem must be passed to the matching
                            // EndSubItem; this keeps the reader positioned exactly at the end of
                            // one Encore before TryReadFieldHeader looks for the next.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            global::Dorvatro.Encore item = Read((global::Dorvatro.Encore)null, source);
                            ProtoReader.EndSubItem(token, source);
                            x0.Add(item);

                        } while (source.TryReadFieldHeader(field));

                    }
                    break;

                default:
                    if (instance == null)
                    {
                        instance = new global::Dorvatro.EncoreList();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An input with no field 1 entries and no other fields still yields a new EncoreList, so
        // callers never receive null from this method.
        if (instance == null)
        {
            instance = new global::Dorvatro.EncoreList();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;

    }
}
