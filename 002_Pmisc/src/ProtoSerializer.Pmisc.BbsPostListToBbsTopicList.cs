/*
 * Reads and writes the bulletin-board message types with protobuf-net as static Read and Write
 * overloads on ProtoSerializer, a TypeModel subclass; the overload is chosen by the static type of
 * the instance argument. Each writer emits every field that differs from its default as a header
 * (field number and wire type) followed by the value, and ends by copying any stored unknown
 * fields. Lists are written as one length-prefixed sub-message per element, bracketed by
 * StartSubItem and EndSubItem. Each reader loops over field headers until none remain, creates the
 * target on the first field if none was passed in, assigns known fields, keeps unknown ones as
 * extension data, and never returns null. List readers pass null to the element reader for each
 * entry and append the result, so the overloads call one another by type.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Fills the given BbsPostList or builds a new one. When an existing instance is passed,
    /// elements are appended to its current list rather than replacing it.
    /// </summary>
    private static global::Pmisc.BbsPostList Read(global::Pmisc.BbsPostList instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends
        // the loop. A positive result is the field number just read.
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    // The object is created only when the first field arrives, so a
                    // caller-supplied instance is filled in place. NoteObject registers the new
                    // object with the reader before any of its fields are read.
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostList instanceT = new global::Pmisc.BbsPostList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    // Elements go into the instance's own list. A repeated field split into
                    // several runs across the message therefore accumulates into one list.
                    var list = instance.list;
                    if(list == null)
                    {
                        list = new global::System.Collections.Generic.List<global::Pmisc.BbsPost>();
                    }
                    // The current field number is saved so the do/while keeps going only while the
                    // next header carries the same number.
                    int field = source.FieldNumber;
                    do
                    {
                        var tmpList = list;
                        // StartSubItem reads the element's length prefix and limits the reader to
                        // those bytes. The returned token must be handed to EndSubItem, which
                        // brings the reader back to the enclosing message.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the element reader create a fresh object for every
                        // entry, instead of merging all entries into one.
                        var tmp = Read((global::Pmisc.BbsPost)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        tmpList.Add(tmp);
                    }
                    while (source.TryReadFieldHeader(field));
                break;
                // Field numbers this type does not declare are not dropped. AppendExtensionData
                // copies the raw field into the instance's extension object, where a later write
                // can emit it again.
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostList instanceT = new global::Pmisc.BbsPostList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        // A message with no fields leaves instance null here. Creating a default object means, for
        // example, that a zero-length sub-item yields a BbsPostList with an empty list instead of
        // null.
        if(instance == null)
        {
            global::Pmisc.BbsPostList instanceT = new global::Pmisc.BbsPostList();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes BbsPostMember's eight fields in ascending number order. A reader does not require
    /// this order.
    /// </summary>
    private static void Write(global::Pmisc.BbsPostMember instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Compares Type references for an exact match. A subclass instance throws through
        // ThrowUnexpectedSubtype, because this writer knows only BbsPostMember's own fields and
        // would silently drop any others.
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsPostMember))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsPostMember), instance.GetType());
        }
        var tmpValue_1 = instance.topic_id;
        // Zero is skipped, and the reader leaves an absent field at 0, so 0 round-trips without
        // any bytes. A topic_id of 150 is written as 0x08 (header (1<<3)|0), then 0x96 0x01.
        if(tmpValue_1 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // WriteInt64 under the Variant wire type writes negative values as their 64-bit
            // two's-complement form, which takes ten bytes.
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_1, dest);
        }
        var tmpValue_2 = instance.seq;
        if(tmpValue_2 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_2, dest);
        }
        var tmpValue_3 = instance.uid;
        if(tmpValue_3 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_3, dest);
        }
        var tmpValue_4 = instance.message;
        // Both null and "" are skipped. The reader then leaves message at its "" default, so a
        // null message comes back as "".
        if((tmpValue_4 != null) && (tmpValue_4 != ""))
        {
            // WireType.String marks a length-delimited value. The header byte for field 4 is
            // (4<<3)|2 = 34, followed by the UTF-8 byte count and then the bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmpValue_4, dest);
        }
        var tmpValue_5 = instance.reply_seq;
        if(tmpValue_5 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_5, dest);
        }
        var tmpValue_6 = instance.reply_uid;
        if(tmpValue_6 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_6, dest);
        }
        var tmpValue_7 = instance.is_deleted;
        if(tmpValue_7 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_7, dest);
        }
        var tmpValue_8 = instance.is_corrected;
        if(tmpValue_8 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_8, dest);
        }
        // Re-emits any unknown fields stored by an earlier read after the known ones. Data from a
        // newer sender therefore passes through unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Each case assigns one property. If a field number occurs twice in a message, the later value
    /// overwrites the earlier one.
    /// </summary>
    private static global::Pmisc.BbsPostMember Read(global::Pmisc.BbsPostMember instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    // ReadInt64 decodes the varint written by WriteInt64, including the ten-byte
                    // form used for negative values.
                    instance.topic_id = source.ReadInt64();
                break;
                case 2:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.seq = source.ReadInt64();
                break;
                case 3:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.uid = source.ReadInt64();
                break;
                case 4:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    // A string is assigned only when the reader yields non-null, so the "" default
                    // set by the class stays in place otherwise.
                    string tmpValue_4 = source.ReadString();
                    if(tmpValue_4 != null)
                    {
                        instance.message = tmpValue_4;
                    }
                break;
                case 5:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.reply_seq = source.ReadInt64();
                break;
                case 6:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.reply_uid = source.ReadInt64();
                break;
                case 7:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.is_deleted = source.ReadInt64();
                break;
                case 8:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.is_corrected = source.ReadInt64();
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    // Unknown numbers are stored rather than skipped, keeping them for the
                    // writer's AppendExtensionData.
                    source.AppendExtensionData(instance);
                break;
            }
        }
        // Returns a BbsPostMember with every field at its default when the sub-message was empty.
        if(instance == null)
        {
            global::Pmisc.BbsPostMember instanceT = new global::Pmisc.BbsPostMember();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Each element gets its own field-1 header with the length-delimited wire type, so the list is
    /// not packed. An empty list writes no bytes, and the reader then returns an empty list.
    /// </summary>
    private static void Write(global::Pmisc.BbsPostMemberList instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsPostMemberList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsPostMemberList), instance.GetType());
        }
        var list = instance.list;
        if(list != null)
        {
            foreach(var tmpItem in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves room for the element's length. EndSubItem fills it in once
                // the element body is written, so the two calls must pair up around the nested
                // Write.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem, dest);
                // Overload resolution on the element's static type selects the BbsPostMember
                // writer, which also applies the exact-type check to each element.
                Write(tmpItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a repeated BbsPostMember under field 1 in the same way as the BbsPostList reader. Each
    /// run of consecutive entries is consumed by the do/while, and a later run is appended to the
    /// same list.
    /// </summary>
    private static global::Pmisc.BbsPostMemberList Read(global::Pmisc.BbsPostMemberList instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMemberList instanceT = new global::Pmisc.BbsPostMemberList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    var list = instance.list;
                    if(list == null)
                    {
                        list = new global::System.Collections.Generic.List<global::Pmisc.BbsPostMember>();
                    }
                    int field = source.FieldNumber;
                    do
                    {
                        var tmpList = list;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // A null argument gives each entry its own new BbsPostMember.
                        var tmp = Read((global::Pmisc.BbsPostMember)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        tmpList.Add(tmp);
                    }
                    while (source.TryReadFieldHeader(field));
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsPostMemberList instanceT = new global::Pmisc.BbsPostMemberList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        if(instance == null)
        {
            global::Pmisc.BbsPostMemberList instanceT = new global::Pmisc.BbsPostMemberList();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes uid, topic_id and bbs_type as fields 1 to 3, each omitted when 0.
    /// </summary>
    private static void Write(global::Pmisc.BbsReply instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsReply))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsReply), instance.GetType());
        }
        var tmpValue_1 = instance.uid;
        if(tmpValue_1 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_1, dest);
        }
        var tmpValue_2 = instance.topic_id;
        if(tmpValue_2 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_2, dest);
        }
        var tmpValue_3 = instance.bbs_type;
        if(tmpValue_3 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_3, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads BbsReply fields in whatever order they arrive, since the switch is keyed on the field
    /// number alone.
    /// </summary>
    private static global::Pmisc.BbsReply Read(global::Pmisc.BbsReply instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsReply instanceT = new global::Pmisc.BbsReply();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.uid = source.ReadInt64();
                break;
                case 2:
                    if(instance == null)
                    {
                        global::Pmisc.BbsReply instanceT = new global::Pmisc.BbsReply();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.topic_id = source.ReadInt64();
                break;
                case 3:
                    if(instance == null)
                    {
                        global::Pmisc.BbsReply instanceT = new global::Pmisc.BbsReply();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.bbs_type = source.ReadInt64();
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsReply instanceT = new global::Pmisc.BbsReply();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        // An empty sub-message still yields a BbsReply with all three values at 0.
        if(instance == null)
        {
            global::Pmisc.BbsReply instanceT = new global::Pmisc.BbsReply();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes each BbsReply as a separate field-1 sub-message, then any extension data held by the
    /// list object.
    /// </summary>
    private static void Write(global::Pmisc.BbsReplyList instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsReplyList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsReplyList), instance.GetType());
        }
        var list = instance.list;
        if(list != null)
        {
            foreach(var tmpItem in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem, dest);
                Write(tmpItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads BbsReply entries under field 1 into the instance's list. Other numbers become
    /// extension data.
    /// </summary>
    private static global::Pmisc.BbsReplyList Read(global::Pmisc.BbsReplyList instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsReplyList instanceT = new global::Pmisc.BbsReplyList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    var list = instance.list;
                    if(list == null)
                    {
                        list = new global::System.Collections.Generic.List<global::Pmisc.BbsReply>();
                    }
                    int field = source.FieldNumber;
                    do
                    {
                        var tmpList = list;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp = Read((global::Pmisc.BbsReply)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        tmpList.Add(tmp);
                    }
                    while (source.TryReadFieldHeader(field));
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsReplyList instanceT = new global::Pmisc.BbsReplyList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        if(instance == null)
        {
            global::Pmisc.BbsReplyList instanceT = new global::Pmisc.BbsReplyList();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes BbsTopic's nine fields. Fields 3, 4 and 9 are strings, skipped when null or ""; the
    /// rest are longs, skipped when 0.
    /// </summary>
    private static void Write(global::Pmisc.BbsTopic instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsTopic))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsTopic), instance.GetType());
        }
        var tmpValue_1 = instance.id;
        if(tmpValue_1 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_1, dest);
        }
        var tmpValue_2 = instance.post_by;
        if(tmpValue_2 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_2, dest);
        }
        var tmpValue_3 = instance.title;
        // title is length-delimited; for field 3 the header byte is (3<<3)|2 = 26.
        if((tmpValue_3 != null) && (tmpValue_3 != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmpValue_3, dest);
        }
        var tmpValue_4 = instance.author_name;
        if((tmpValue_4 != null) && (tmpValue_4 != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmpValue_4, dest);
        }
        var tmpValue_5 = instance.num_posts;
        if(tmpValue_5 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_5, dest);
        }
        var tmpValue_6 = instance.is_bookmark;
        if(tmpValue_6 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_6, dest);
        }
        var tmpValue_7 = instance.is_corrected;
        if(tmpValue_7 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_7, dest);
        }
        var tmpValue_8 = instance.has_reply;
        if(tmpValue_8 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_8, dest);
        }
        // updated_at is written as plain text in field 9. No date handling happens here.
        var tmpValue_9 = instance.updated_at;
        if((tmpValue_9 != null) && (tmpValue_9 != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmpValue_9, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads BbsTopic fields in any order. Numbers above 9 or otherwise undeclared go to extension
    /// data.
    /// </summary>
    private static global::Pmisc.BbsTopic Read(global::Pmisc.BbsTopic instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.id = source.ReadInt64();
                break;
                case 2:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.post_by = source.ReadInt64();
                break;
                case 3:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    string tmpValue_3 = source.ReadString();
                    if(tmpValue_3 != null)
                    {
                        instance.title = tmpValue_3;
                    }
                break;
                case 4:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    string tmpValue_4 = source.ReadString();
                    if(tmpValue_4 != null)
                    {
                        instance.author_name = tmpValue_4;
                    }
                break;
                case 5:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.num_posts = source.ReadInt64();
                break;
                case 6:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.is_bookmark = source.ReadInt64();
                break;
                case 7:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.is_corrected = source.ReadInt64();
                break;
                case 8:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.has_reply = source.ReadInt64();
                break;
                case 9:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    // The same non-null rule applies as for title and author_name, so an absent
                    // updated_at stays "".
                    string tmpValue_9 = source.ReadString();
                    if(tmpValue_9 != null)
                    {
                        instance.updated_at = tmpValue_9;
                    }
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        if(instance == null)
        {
            global::Pmisc.BbsTopic instanceT = new global::Pmisc.BbsTopic();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes BbsTopicFree using its own numbering: num_posts goes out as 4 and is_corrected as 5,
    /// unlike BbsTopic's 5 and 7.
    /// </summary>
    private static void Write(global::Pmisc.BbsTopicFree instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsTopicFree))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsTopicFree), instance.GetType());
        }
        var tmpValue_1 = instance.id;
        if(tmpValue_1 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_1, dest);
        }
        var tmpValue_2 = instance.post_by;
        if(tmpValue_2 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_2, dest);
        }
        var tmpValue_3 = instance.title;
        if((tmpValue_3 != null) && (tmpValue_3 != ""))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmpValue_3, dest);
        }
        var tmpValue_4 = instance.num_posts;
        if(tmpValue_4 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_4, dest);
        }
        var tmpValue_5 = instance.is_corrected;
        if(tmpValue_5 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_5, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads BbsTopicFree fields 1 to 5. A BbsTopic payload fed here would hit case 4 with
    /// author_name's string data where a varint is expected.
    /// </summary>
    private static global::Pmisc.BbsTopicFree Read(global::Pmisc.BbsTopicFree instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.id = source.ReadInt64();
                break;
                case 2:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.post_by = source.ReadInt64();
                break;
                case 3:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    string tmpValue_3 = source.ReadString();
                    if(tmpValue_3 != null)
                    {
                        instance.title = tmpValue_3;
                    }
                break;
                case 4:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.num_posts = source.ReadInt64();
                break;
                case 5:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    instance.is_corrected = source.ReadInt64();
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        if(instance == null)
        {
            global::Pmisc.BbsTopicFree instanceT = new global::Pmisc.BbsTopicFree();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes each BbsTopicFree as its own field-1 sub-message. The list type has no other fields
    /// of its own.
    /// </summary>
    private static void Write(global::Pmisc.BbsTopicFreeList instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsTopicFreeList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsTopicFreeList), instance.GetType());
        }
        var list = instance.list;
        if(list != null)
        {
            foreach(var tmpItem in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem, dest);
                Write(tmpItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Collects BbsTopicFree entries from field 1. The do/while takes consecutive entries, and
    /// later runs re-enter case 1 and append to the same list.
    /// </summary>
    private static global::Pmisc.BbsTopicFreeList Read(global::Pmisc.BbsTopicFreeList instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFreeList instanceT = new global::Pmisc.BbsTopicFreeList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    var list = instance.list;
                    if(list == null)
                    {
                        list = new global::System.Collections.Generic.List<global::Pmisc.BbsTopicFree>();
                    }
                    int field = source.FieldNumber;
                    do
                    {
                        var tmpList = list;
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Null makes each entry a separate new BbsTopicFree.
                        var tmp = Read((global::Pmisc.BbsTopicFree)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        tmpList.Add(tmp);
                    }
                    while (source.TryReadFieldHeader(field));
                break;
                default:
                    if(instance == null)
                    {
                        global::Pmisc.BbsTopicFreeList instanceT = new global::Pmisc.BbsTopicFreeList();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
                        instance = instanceT;
                    }
                    source.AppendExtensionData(instance);
                break;
            }
        }
        if(instance == null)
        {
            global::Pmisc.BbsTopicFreeList instanceT = new global::Pmisc.BbsTopicFreeList();
            global::ProtoBuf.ProtoReader.NoteObject(instanceT, source);
            instance = instanceT;
        }
        return instance;
    }

    /// <summary>
    /// Writes the topic entries first as repeated field 1, then the paging values as fields 2 to 5.
    /// A paging value of 0 is omitted, so an explicit 0 and a missing value read back the same.
    /// </summary>
    private static void Write(global::Pmisc.BbsTopicList instance, global::ProtoBuf.ProtoWriter dest)
    {
        if((object)instance.GetType() != (object)typeof(global::Pmisc.BbsTopicList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.BbsTopicList), instance.GetType());
        }
        var list = instance.list;
        if(list != null)
        {
            foreach(var tmpItem in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpItem, dest);
                Write(tmpItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // page is written as field 2 only when non-zero. For example, page 3 becomes 0x10 0x03.
        var tmpValue_1 = instance.page;
        if(tmpValue_1 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_1, dest);
        }
        var tmpValue_2 = instance.per_page;
        if(tmpValue_2 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_2, dest);
        }
        var tmpValue_3 = instance.last_page;
        if(tmpValue_3 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_3, dest);
        }
        var tmpValue_4 = instance.total;
        if(tmpValue_4 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmpValue_4, dest);
        }
        // Unknown fields from an earlier read of this list are appended after the paging values.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
