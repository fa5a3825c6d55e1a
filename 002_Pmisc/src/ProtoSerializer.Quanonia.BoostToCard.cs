/*
 * Converts the Quanonia boost, campaign, campaign-chapter, campaign-reward and card messages to
 * and from the protobuf wire format through protobuf-net's ProtoReader and ProtoWriter. The
 * methods are static overloads of Read and Write, picked by parameter type. Each Read loops over
 * field headers until the reader reports zero, creates its object only when the first field
 * arrives, and keeps unknown field numbers as extension data. Each Write checks the exact runtime
 * type, writes only non-default fields in ascending field order, then writes that extension data
 * back out. The list types store their elements as repeated length-delimited field 1, each framed
 * by a sub-item token and passed to the element's own overload, so element and list methods must
 * agree on field numbers and wire types.
 */
using System;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a Boost from the current message or sub-item, merging into obj when the caller passes
    /// one and creating it otherwise. Fields 1 to 9 are all 64-bit integers read with ReadInt64; if
    /// a field number appears twice, the later value overwrites the earlier one.
    /// </summary>
    static Quanonia.Boost Read(Quanonia.Boost obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero at the end of the message or of
        // the sub-item the caller opened, so when a list reader calls this method the loop stops
        // at the element's boundary.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is built only once a field arrives, and NoteObject registers the
                    // new instance with the reader right after construction, before any of its
                    // fields are read. Every case repeats this guard so that whichever field comes
                    // first creates the object.
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.id = source.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.feature_id = source.ReadInt64();
                    break;
                case 3:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.card_id = source.ReadInt64();
                    break;
                case 4:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.value = source.ReadInt64();
                    break;
                case 5:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.r1 = source.ReadInt64();
                    break;
                case 6:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.r2 = source.ReadInt64();
                    break;
                case 7:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.r3 = source.ReadInt64();
                    break;
                case 8:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.r4 = source.ReadInt64();
                    break;
                case 9:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    obj.r5 = source.ReadInt64();
                    break;
                default:
                    // A field number this switch does not handle, for example 10, is kept as
                    // extension data on obj rather than dropped, so a matching Write can append it
                    // again.
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty message or sub-item never enters a case, so this still returns a new Boost with
        // all fields zero instead of null; the list readers therefore never add a null element.
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Boost(), source); }
        return obj;
    }

    /// <summary>
    /// Writes each element of list as field 1 with wire type String, that is, a length-delimited
    /// embedded message: header byte (1 &lt;&lt; 3) | 2 = 0x0A, then the element's byte length,
    /// then its bytes.
    /// </summary>
    static void Write(Quanonia.BoostList obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass instance makes ThrowUnexpectedSubtype throw
        // instead of being written with only the base fields. obj must not be null, since GetType
        // is called on it first.
        if (obj.GetType() != typeof(Quanonia.BoostList)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.BoostList), obj.GetType()); }
        ProtoBuf.SubItemToken token_list;
        // A null list writes nothing for field 1, the same as an empty list, so the output does
        // not tell a reader which of the two it was.
        if (obj.list != null)
        {
            System.Collections.Generic.List<Quanonia.Boost> list = obj.list;
            for (int i = 0; i < list.Count; i++)
            {
                Quanonia.Boost item = list[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the nested Write so the writer can produce
                // the element's length prefix; each start must be matched by its end before the
                // next field header is written.
                token_list = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                // Resolves to the Write overload for Boost through the static type of item, so
                // each element's fields are written by that element's own method.
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_list, dest);
            }
        }
        // Extension data goes after all known fields, so fields that Read captured but does not
        // recognise reappear at the end of the message.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads a BoostList whose only known field is 1, the repeated Boost entries; any other field
    /// number becomes extension data on the list object.
    /// </summary>
    static Quanonia.BoostList Read(Quanonia.BoostList obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.BoostList(), source); }
                        // When obj already holds a list, new elements are added after the existing
                        // ones rather than replacing them.
                        System.Collections.Generic.List<Quanonia.Boost> list = obj.list;
                        if (list == null) { list = new System.Collections.Generic.List<Quanonia.Boost>(); }
                        // FieldNumber is captured so that the loop below keeps consuming entries
                        // as long as the next header carries the same field number.
                        int num2 = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Quanonia.Boost> target = list;
                            // StartSubItem reads the element's length prefix and limits the reader
                            // to that many bytes, so the nested Read sees the end of data at the
                            // element's end; EndSubItem restores the outer limit and must follow
                            // in the same order.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the element reader build a fresh Boost for every
                            // entry, never reusing one.
                            Quanonia.Boost item = Read((Quanonia.Boost)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        break;
                    }
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.BoostList(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // With no fields at all the result is still a new, non-null BoostList.
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.BoostList(), source); }
        return obj;
    }

    /// <summary>
    /// Writes Campaign fields 1 to 7: id, type and effect_value as varint integers, and title,
    /// effect_label, open_date and close_date as length-delimited strings. A field holding its
    /// default, zero or a null or empty string, is skipped, so reading the output leaves that field
    /// at its default.
    /// </summary>
    static void Write(Quanonia.Campaign obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.Campaign)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Campaign), obj.GetType()); }
        long num = obj.id;
        // Zero is the protobuf default and is omitted; a negative id is still written, and as an
        // Int64 varint it takes ten bytes.
        if (num != 0L)
        {
            // Field 1 with wire type Variant gives header byte (1 << 3) | 0 = 0x08, followed by
            // the varint value; an id of 300 becomes 0x08 0xAC 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        long num2 = obj.type;
        if (num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        string text = obj.title;
        if (text != null)
        {
            // Both a null and an empty title are omitted, so after a round trip an empty title
            // comes back as the field's default rather than as an empty string.
            if (text != string.Empty)
            {
                // Field 3 with wire type String gives header (3 << 3) | 2 = 0x1A, then the UTF-8
                // byte length and the bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        string text2 = obj.effect_label;
        if (text2 != null)
        {
            if (text2 != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(text2, dest);
            }
        }
        long num3 = obj.effect_value;
        if (num3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        // The dates are carried as plain strings; this code neither parses nor checks their
        // format.
        string text3 = obj.open_date;
        if (text3 != null)
        {
            if (text3 != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(text3, dest);
            }
        }
        string text4 = obj.close_date;
        if (text4 != null)
        {
            if (text4 != string.Empty)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(text4, dest);
            }
        }
        // Fields this code does not know are written after field 7, in the order they were
        // captured.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Mirrors the Campaign Write field numbers: varint fields go through ReadInt64, string fields
    /// through ReadString, and unknown numbers go into extension data. When obj is supplied, fields
    /// absent from the input keep their current values.
    /// </summary>
    static Quanonia.Campaign Read(Quanonia.Campaign obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                    obj.id = source.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                    obj.type = source.ReadInt64();
                    break;
                case 3:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                        string text = source.ReadString();
                        // A null result leaves the existing title in place, while a present but
                        // empty string does replace it.
                        if (text != null) { obj.title = text; }
                        break;
                    }
                case 4:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                        string text2 = source.ReadString();
                        if (text2 != null) { obj.effect_label = text2; }
                        break;
                    }
                case 5:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                    obj.effect_value = source.ReadInt64();
                    break;
                case 6:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                        string text3 = source.ReadString();
                        if (text3 != null) { obj.open_date = text3; }
                        break;
                    }
                case 7:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                        string text4 = source.ReadString();
                        if (text4 != null) { obj.close_date = text4; }
                        break;
                    }
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // A Campaign whose fields were all defaults is written as an empty message, and this line
        // turns it back into a fresh Campaign.
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.Campaign(), source); }
        return obj;
    }

    /// <summary>
    /// Writes id, campaign_id and chapter_id as varint fields 1 to 3, omitting any that are zero;
    /// an all-zero chapter with no extension data becomes an empty message.
    /// </summary>
    static void Write(Quanonia.CampaignChapter obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.CampaignChapter)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.CampaignChapter), obj.GetType()); }
        long num = obj.id;
        if (num != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        long num2 = obj.campaign_id;
        if (num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num3 = obj.chapter_id;
        if (num3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads the three chapter integers the same way as the other readers; the chapter list reader
    /// calls it with a null obj for each element, so every element is a new object.
    /// </summary>
    static Quanonia.CampaignChapter Read(Quanonia.CampaignChapter obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapter(), source); }
                    obj.id = source.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapter(), source); }
                    obj.campaign_id = source.ReadInt64();
                    break;
                case 3:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapter(), source); }
                    obj.chapter_id = source.ReadInt64();
                    break;
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapter(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // Guarantees a non-null chapter even for a zero-length sub-item, which is exactly what the
        // writer produces for an all-zero chapter.
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapter(), source); }
        return obj;
    }

    /// <summary>
    /// Frames chapters the same way as the boost list: each becomes one field 1 entry whose bytes
    /// come from the chapter Write above, so two chapters yield two 0x0A-prefixed sub-messages in
    /// list order.
    /// </summary>
    static void Write(Quanonia.CampaignChapterList obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.CampaignChapterList)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.CampaignChapterList), obj.GetType()); }
        ProtoBuf.SubItemToken token_list;
        if (obj.list != null)
        {
            System.Collections.Generic.List<Quanonia.CampaignChapter> list = obj.list;
            for (int i = 0; i < list.Count; i++)
            {
                Quanonia.CampaignChapter item = list[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, dest);
                token_list = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_list, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    static Quanonia.CampaignChapterList Read(Quanonia.CampaignChapterList obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapterList(), source); }
                        // Existing entries in obj.list are kept, and newly read chapters are added
                        // after them.
                        System.Collections.Generic.List<Quanonia.CampaignChapter> list = obj.list;
                        if (list == null) { list = new System.Collections.Generic.List<Quanonia.CampaignChapter>(); }
                        int num2 = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Quanonia.CampaignChapter> target = list;
                            // The token must be passed back to EndSubItem on the same reader;
                            // reading past the element or skipping EndSubItem would leave the
                            // outer message's position wrong.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            Quanonia.CampaignChapter item = Read((Quanonia.CampaignChapter)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        break;
                    }
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapterList(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignChapterList(), source); }
        return obj;
    }

    /// <summary>
    /// Writes each Campaign as a length-delimited field 1 entry using the Campaign Write above, in
    /// list index order.
    /// </summary>
    static void Write(Quanonia.CampaignList obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.CampaignList)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.CampaignList), obj.GetType()); }
        ProtoBuf.SubItemToken token_list;
        if (obj.list != null)
        {
            System.Collections.Generic.List<Quanonia.Campaign> list = obj.list;
            for (int i = 0; i < list.Count; i++)
            {
                Quanonia.Campaign item = list[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, dest);
                token_list = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_list, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads a CampaignList by collecting every field 1 entry as a Campaign and keeping other field
    /// numbers as extension data.
    /// </summary>
    static Quanonia.CampaignList Read(Quanonia.CampaignList obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignList(), source); }
                        System.Collections.Generic.List<Quanonia.Campaign> list = obj.list;
                        if (list == null) { list = new System.Collections.Generic.List<Quanonia.Campaign>(); }
                        int num2 = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Quanonia.Campaign> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each entry is parsed by the Campaign Read above, so a campaign's
                            // unknown fields stay with that campaign and not with the list.
                            Quanonia.Campaign item = Read((Quanonia.Campaign)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        break;
                    }
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignList(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignList(), source); }
        return obj;
    }

    /// <summary>
    /// Writes id, campaign_id, reward_type and target_id as varint fields 1 to 4, each omitted when
    /// zero.
    /// </summary>
    static void Write(Quanonia.CampaignReward obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.CampaignReward)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.CampaignReward), obj.GetType()); }
        long num = obj.id;
        if (num != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        long num2 = obj.campaign_id;
        if (num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num3 = obj.reward_type;
        if (num3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        long num4 = obj.target_id;
        if (num4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads the four reward integers; when a field number repeats, the last occurrence wins.
    /// </summary>
    static Quanonia.CampaignReward Read(Quanonia.CampaignReward obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignReward(), source); }
                    obj.id = source.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignReward(), source); }
                    obj.campaign_id = source.ReadInt64();
                    break;
                case 3:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignReward(), source); }
                    obj.reward_type = source.ReadInt64();
                    break;
                case 4:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignReward(), source); }
                    obj.target_id = source.ReadInt64();
                    break;
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignReward(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignReward(), source); }
        return obj;
    }

    /// <summary>
    /// Writes each CampaignReward as one field 1 sub-message, so a list of n rewards produces n
    /// field 1 entries and nothing when the list is null or empty.
    /// </summary>
    static void Write(Quanonia.CampaignRewardList obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.CampaignRewardList)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.CampaignRewardList), obj.GetType()); }
        ProtoBuf.SubItemToken token_list;
        if (obj.list != null)
        {
            System.Collections.Generic.List<Quanonia.CampaignReward> list = obj.list;
            for (int i = 0; i < list.Count; i++)
            {
                Quanonia.CampaignReward item = list[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.String, dest);
                token_list = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_list, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads a CampaignRewardList, parsing each field 1 entry with the reward reader and a null
    /// obj.
    /// </summary>
    static Quanonia.CampaignRewardList Read(Quanonia.CampaignRewardList obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignRewardList(), source); }
                        System.Collections.Generic.List<Quanonia.CampaignReward> list = obj.list;
                        if (list == null) { list = new System.Collections.Generic.List<Quanonia.CampaignReward>(); }
                        int num2 = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Quanonia.CampaignReward> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The reward reader returns a non-null object even for an empty entry,
                            // so the list never receives null.
                            Quanonia.CampaignReward item = Read((Quanonia.CampaignReward)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(num2));
                        break;
                    }
                default:
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignRewardList(), source); }
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new Quanonia.CampaignRewardList(), source); }
        return obj;
    }

    /// <summary>
    /// Writes up to 22 Card fields in ascending field order, integers as varints and the name,
    /// voice and date strings as length-delimited strings, each skipped when it is zero, null or
    /// empty.
    /// </summary>
    static void Write(Quanonia.Card obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Quanonia.Card)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Card), obj.GetType()); }
        long num = obj.id;
        if (num != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        long num2 = obj.member_id;
        if (num2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num3 = obj.costume_id;
        if (num3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        string text = obj.name;
        // The combined test does the same as the nested checks in the Campaign writer: null and
        // empty are both omitted.
        if (text != null && text != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)4, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        long num4 = obj.rarity;
        if (num4 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        long num5 = obj.type;
        if (num5 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num5, dest);
        }
        long num6 = obj.feature_id;
        if (num6 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num6, dest);
        }
        long num7 = obj.level_growth_id;
        if (num7 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num7, dest);
        }
        long num8 = obj.kirameki_awakening_receipe_id;
        if (num8 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num8, dest);
        }
        long num9 = obj.tokimeki_awakening_receipe_id;
        if (num9 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num9, dest);
        }
        // This flag is a 64-bit integer, not a bool, so any non-zero value is written as it is
        // rather than narrowed to 1.
        long num10 = obj.is_limitbreak_material;
        if (num10 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)11, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num10, dest);
        }
        long num11 = obj.exp;
        if (num11 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num11, dest);
        }
        long num12 = obj.leaf;
        if (num12 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)13, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num12, dest);
        }
        long num13 = obj.fragment;
        if (num13 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)14, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num13, dest);
        }
        string text2 = obj.skill_voice;
        if (text2 != null && text2 != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)15, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text2, dest);
        }
        long num14 = obj.interlude_voice_group_id;
        if (num14 != 0L)
        {
            // From field 16 on, the header no longer fits in one byte: (16 << 3) | 0 = 128 is
            // written as the two-byte varint 0x80 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)16, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(num14, dest);
        }
        string text3 = obj.interlude_voice_no1;
        if (text3 != null && text3 != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)17, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text3, dest);
        }
        string text4 = obj.interlude_voice_no2;
        if (text4 != null && text4 != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)18, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text4, dest);
        }
        string text5 = obj.interlude_voice_no3;
        if (text5 != null && text5 != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)19, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text5, dest);
        }
        string text6 = obj.interlude_voice_no4;
        if (text6 != null && text6 != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)20, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text6, dest);
        }
        string text7 = obj.interlude_voice_no5;
        if (text7 != null && text7 != string.Empty)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)21, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text7, dest);
        }
        string text8 = obj.open_date;
        if (text8 != null && text8 != string.Empty)
        {
            // Field 22 with wire type String gives (22 << 3) | 2 = 178, written as 0xB2 0x01
            // before the string's length.
            ProtoBuf.ProtoWriter.WriteFieldHeader((int)22, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text8, dest);
        }
        // Unknown fields held on the card are appended last, after field 22.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
