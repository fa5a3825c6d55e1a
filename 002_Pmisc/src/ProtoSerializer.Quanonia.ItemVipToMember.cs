/*
 * Encodes and decodes several Quanonia record types and their list wrappers in the protocol
 * buffers wire format, using protobuf-net's ProtoWriter and ProtoReader. Each record Write emits
 * its fields in ascending field number and leaves out zero numbers and null or empty strings, then
 * re-emits stored extension data. Each Read loops over field headers, assigns known fields by
 * number and keeps unknown ones as extension data on the object. A list wrapper's Write nests
 * every element as a length-delimited field 1 by calling the element's Write between StartSubItem
 * and EndSubItem, and its Read decodes each element by calling the element's Read with null inside
 * the matching reader sub-item. Reads create their target lazily, so a null argument yields a new
 * instance and a non-null one has the incoming fields merged into it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;



public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes one ItemVip from the reader's current message, stopping when ReadFieldHeader returns
    /// 0 at the end of the data or at the enclosing sub-item's limit. When obj is null the instance
    /// is created on the first field or after the loop, so an empty message still returns a new
    /// object with default fields. When obj is given, fields present in the data overwrite its
    /// values and absent ones keep theirs.
    /// </summary>
    private static Quanonia.ItemVip Read(Quanonia.ItemVip obj, ProtoReader reader)
    {
        int fieldNumber;

    	// Fields may arrive in any order, and a repeated number overwrites the earlier value:
    	// field 1 read as 7 and then as 9 leaves item_id at 9.
    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long num;

            switch (fieldNumber)
            {
                case 1: {
    					// NoteObject hands the freshly made instance to the reader as soon as it
    					// exists, before any field is stored, so the reader sees it at the same
    					// point whichever field happens to come first.
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
                        // Reads a varint as a signed 64-bit value; fields 1, 2, 4 and 5 all take
                        // this path, matching the Variant wire type this class writes for long
                        // fields.
                        num = reader.ReadInt64();
                        obj.item_id = num;
                        break;
                }
                case 2: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
                        num = reader.ReadInt64();
                        obj.type = num;
                        break;
                }
                case 3: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
                        // A null result leaves label at whatever value the instance already had
                        // instead of clearing it.
                        string str = reader.ReadString();
                        if(str != null)
                            obj.label = str;
                        break;
                }
                case 4: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
                        num = reader.ReadInt64();
                        obj.value = num;
                        break;
                }
                case 5: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
                        num = reader.ReadInt64();
                        obj.target_id = num;
                        break;
                }
                // Unknown field numbers are not dropped but copied into obj's extension storage,
                // which requires ItemVip to implement IExtensible, or the cast throws; the Write
                // overloads here re-emit such data with ProtoWriter.AppendExtensionData.
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	// Reached when the message had no fields at all, for example a zero-length element inside
    	// an ItemVipList, so callers never receive null.
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.ItemVip(), reader);
    	return obj;
    }
    /// <summary>
    /// Writes every element of list as repeated field 1 with the length-delimited wire type, one
    /// header per element, followed by any stored extension data. A null list writes no field 1 at
    /// all, and an empty list produces the same bytes.
    /// </summary>
    private static void Write(Quanonia.ItemVipList obj, ProtoWriter writer)
    {
        // Only the exact type is accepted: a subclass instance throws through
        // ThrowUnexpectedSubtype, because this method writes only the fields declared here and
        // anything a subtype adds would be lost.
        if(obj.GetType() != typeof(Quanonia.ItemVipList))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ItemVipList), obj.GetType());

        List<Quanonia.ItemVip> list = obj.list;
        if(list != null)
        {
            foreach(Quanonia.ItemVip current in list)
            {
                // Field 1 with wire type String gives the tag byte (1 << 3) | 2 = 0x0A in front of
                // each element.
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);

                // StartSubItem opens a length-prefixed nested message for this element and returns
                // a token; EndSubItem must get that same token after the nested Write so the
                // writer can record the element's byte length.
                SubItemToken tok = ProtoWriter.StartSubItem((object)current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        // Extension data goes after the known fields, so unknown fields kept by Read(ItemVipList)
        // are written out again.
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Decodes a list wrapper by turning each field-1 sub-message into an ItemVip; any other field
    /// number on the wrapper becomes extension data rather than an error.
    /// </summary>
    private static Quanonia.ItemVipList Read(Quanonia.ItemVipList obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVipList(), reader);
                        // When obj.list already holds items, the decoded elements are appended
                        // after them instead of replacing them.
                        List<Quanonia.ItemVip> dummy = obj.list ?? new List<Quanonia.ItemVip>();
                        // Remembers the field number just read so the loop below can consume a run
                        // of consecutive headers carrying that same number.
                        int fieldId = reader.FieldNumber;

                        // TryReadFieldHeader at the bottom consumes the next header only if it is
                        // field 1 again, so three adjacent elements are read in one pass; if
                        // another field comes between them, the outer while loop brings control
                        // back to case 1 for the later run.
                        do
                        {
                            // StartSubItem reads the element's length prefix and limits the reader
                            // to that many bytes; the nested Read stops at that limit and
                            // EndSubItem restores the outer one. Passing null makes the nested
                            // Read build a fresh ItemVip for each element.
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            Quanonia.ItemVip obj_2 = Read((Quanonia.ItemVip)null, reader);
                            ProtoReader.EndSubItem(tok, reader);
                            dummy.Add(obj_2);
                        } while (reader.TryReadFieldHeader(fieldId));

                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.ItemVipList(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	// A wrapper with no fields decodes to a new instance whose list is left as the constructor
    	// set it.
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.ItemVipList(), reader);
    	return obj;
    }
    /// <summary>
    /// Writes id, level and value as varint fields 1 to 3, each only when non-zero, then any
    /// extension data. A zero is not written at all, so reading it back leaves the constructor's
    /// default for that field rather than an explicit zero.
    /// </summary>
    private static void Write(Quanonia.LevelGrowth obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.LevelGrowth))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.LevelGrowth), obj.GetType());

        long num = obj.id;
        if(num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }
        long num2 = obj.level;

        if(num2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            // WriteInt64 on the Variant wire type writes a plain varint: level 300 becomes tag
            // 0x10 followed by 0xAC 0x02, while any negative value takes ten bytes because its
            // sign bit sits at the top of the 64-bit value.
            ProtoWriter.WriteInt64(num2, writer);
        }
        long num3 = obj.value;

        if(num3 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num3, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Mirror of Write(LevelGrowth): fields 1 to 3 are read as signed 64-bit varints into id, level
    /// and value, and a field missing from the data keeps the value obj already held.
    /// </summary>
    private static Quanonia.LevelGrowth Read(Quanonia.LevelGrowth obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long num;

            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LevelGrowth(), reader);
                        num = reader.ReadInt64();
                        obj.id = num;
                        break;
                }
                case 2: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LevelGrowth(), reader);
                        num = reader.ReadInt64();
                        obj.level = num;
                        break;
                }
                case 3: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LevelGrowth(), reader);
                        num = reader.ReadInt64();
                        obj.value = num;
                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LevelGrowth(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.LevelGrowth(), reader);
    	return obj;
    }
    /// <summary>
    /// Same layout as Write(ItemVipList): each LevelGrowth becomes one length-delimited field 1,
    /// encoded by Write(LevelGrowth) between StartSubItem and EndSubItem.
    /// </summary>
    private static void Write(Quanonia.LevelGrowthList obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.LevelGrowthList))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.LevelGrowthList), obj.GetType());

        List<Quanonia.LevelGrowth> list = obj.list;
        if(list != null)
        {
            foreach(Quanonia.LevelGrowth current in list)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);

                // Write(LevelGrowth) omits zero fields, so an all-zero element is written as 0x0A
                // 0x00, a field 1 of length 0, and still counts as one element when read back.
                SubItemToken tok = ProtoWriter.StartSubItem((object)current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Collects field-1 sub-messages into LevelGrowth instances by calling Read(LevelGrowth) with
    /// null for each, so every element is a new object.
    /// </summary>
    private static Quanonia.LevelGrowthList Read(Quanonia.LevelGrowthList obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LevelGrowthList(), reader);
                        // Elements are appended after any LevelGrowth items obj.list already
                        // holds.
                        List<Quanonia.LevelGrowth> dummy = obj.list ?? new List<Quanonia.LevelGrowth>();
                        int fieldId = reader.FieldNumber;

                        do
                        {
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            // A zero-length element returns a LevelGrowth with default fields,
                            // created by the final null check in Read(LevelGrowth).
                            Quanonia.LevelGrowth obj_2 = Read((Quanonia.LevelGrowth)null, reader);
                            ProtoReader.EndSubItem(tok, reader);
                            dummy.Add(obj_2);
                        } while (reader.TryReadFieldHeader(fieldId));

                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LevelGrowthList(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.LevelGrowthList(), reader);
    	return obj;
    }
    /// <summary>
    /// Writes id, seq_id, type and disable_period as varint fields 1, 2, 3 and 5, and title,
    /// open_date and close_date as length-delimited strings 4, 6 and 7, each only when non-zero or
    /// non-empty, then extension data.
    /// </summary>
    private static void Write(Quanonia.LoginBonus obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.LoginBonus))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.LoginBonus), obj.GetType());

        long num = obj.id;
        if(num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }
        long num2 = obj.seq_id;

        if(num2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num2, writer);
        }
        long num3 = obj.type;

        if(num3 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num3, writer);
        }

        string title = obj.title;

        // Null and empty strings are handled the same: neither is written, so after a round trip
        // both come back as the field's default and the bytes cannot tell them apart.
        if(title != null)
        {
            if(title!="")
            {
                ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                // WriteString writes the UTF-8 byte length and then the bytes: title "abc" gives
                // 0x22 0x03 followed by three bytes, 0x22 being (4 << 3) | 2.
                ProtoWriter.WriteString(title, writer);
            }
        }
        long num5 = obj.disable_period;

        if(num5 != 0L)
        {
            ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num5, writer);
        }

        // open_date and close_date travel as plain strings; no date parsing or format check
        // happens on either side of the round trip.
        string open_date = obj.open_date;

        if(open_date != null)
        {
            if(open_date!="")
            {
                ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(open_date, writer);
            }
        }

        string close_date = obj.close_date;

        if(close_date != null)
        {
            if(close_date!="")
            {
                ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(close_date, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 7 back into LoginBonus by number; numeric fields use ReadInt64, and string
    /// fields keep obj's existing value when ReadString yields null.
    /// </summary>
    private static Quanonia.LoginBonus Read(Quanonia.LoginBonus obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long num;

            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        num = reader.ReadInt64();
                        obj.id = num;
                        break;
                }
                case 2: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        num = reader.ReadInt64();
                        obj.seq_id = num;
                        break;
                }
                case 3: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        num = reader.ReadInt64();
                        obj.type = num;
                        break;
                }
                case 4: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        string str = reader.ReadString();
                        if(str != null)
                            obj.title = str;
                        break;
                }
                case 5: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        num = reader.ReadInt64();
                        obj.disable_period = num;
                        break;
                }
                case 6: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        string str2 = reader.ReadString();
                        if(str2 != null)
                            obj.open_date = str2;
                        break;
                }
                case 7: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        string str3 = reader.ReadString();
                        if(str3 != null)
                            obj.close_date = str3;
                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.LoginBonus(), reader);
    	return obj;
    }
    /// <summary>
    /// Repeats each LoginBonus as field 1, nested through Write(LoginBonus); list order is kept on
    /// the wire, and Read(LoginBonusList) adds elements in the order they appear.
    /// </summary>
    private static void Write(Quanonia.LoginBonusList obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.LoginBonusList))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.LoginBonusList), obj.GetType());

        List<Quanonia.LoginBonus> list = obj.list;
        if(list != null)
        {
            foreach(Quanonia.LoginBonus current in list)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);

                SubItemToken tok = ProtoWriter.StartSubItem((object)current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Decodes repeated field 1 into LoginBonus objects, one fresh instance per element, and stores
    /// any other wrapper field as extension data.
    /// </summary>
    private static Quanonia.LoginBonusList Read(Quanonia.LoginBonusList obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusList(), reader);
                        List<Quanonia.LoginBonus> dummy = obj.list ?? new List<Quanonia.LoginBonus>();
                        // The value is 1 here, read from the reader so the do-while matches
                        // whatever number brought control into this case.
                        int fieldId = reader.FieldNumber;

                        do
                        {
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            Quanonia.LoginBonus obj_2 = Read((Quanonia.LoginBonus)null, reader);
                            ProtoReader.EndSubItem(tok, reader);
                            dummy.Add(obj_2);
                        } while (reader.TryReadFieldHeader(fieldId));

                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusList(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.LoginBonusList(), reader);
    	return obj;
    }
    /// <summary>
    /// Writes id, login_num and reward_id as varint fields 1, 2 and 3, skipping zeros, then
    /// extension data; id 2, login_num 0 and reward_id 5 give 0x08 0x02 0x18 0x05, with no bytes at
    /// all for login_num.
    /// </summary>
    private static void Write(Quanonia.LoginBonusSeq obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.LoginBonusSeq))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.LoginBonusSeq), obj.GetType());

        long num = obj.id;
        if(num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }
        long num2 = obj.login_num;

        if(num2 != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num2, writer);
        }
        long num3 = obj.reward_id;

        if(num3 != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num3, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads fields 1 to 3 as signed 64-bit values into id, login_num and reward_id; a field absent
    /// from the data keeps its prior value, and unknown fields go to extension data.
    /// </summary>
    private static Quanonia.LoginBonusSeq Read(Quanonia.LoginBonusSeq obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long num;

            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeq(), reader);
                        num = reader.ReadInt64();
                        obj.id = num;
                        break;
                }
                case 2: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeq(), reader);
                        num = reader.ReadInt64();
                        obj.login_num = num;
                        break;
                }
                case 3: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeq(), reader);
                        num = reader.ReadInt64();
                        obj.reward_id = num;
                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeq(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeq(), reader);
    	return obj;
    }
    /// <summary>
    /// Nests each LoginBonusSeq as field 1 through Write(LoginBonusSeq); every StartSubItem here is
    /// matched by exactly one EndSubItem with its token before the next element begins.
    /// </summary>
    private static void Write(Quanonia.LoginBonusSeqList obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.LoginBonusSeqList))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.LoginBonusSeqList), obj.GetType());

        List<Quanonia.LoginBonusSeq> list = obj.list;
        if(list != null)
        {
            foreach(Quanonia.LoginBonusSeq current in list)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);

                SubItemToken tok = ProtoWriter.StartSubItem((object)current, writer);
                Write(current, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Same pattern as the other list readers: runs of field 1 become LoginBonusSeq elements, and
    /// everything else on the wrapper becomes extension data.
    /// </summary>
    private static Quanonia.LoginBonusSeqList Read(Quanonia.LoginBonusSeqList obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeqList(), reader);
                        List<Quanonia.LoginBonusSeq> dummy = obj.list ?? new List<Quanonia.LoginBonusSeq>();
                        int fieldId = reader.FieldNumber;

                        do
                        {
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            // Inside the sub-item the reader is bounded by the element's length,
                            // so a field 1 within an element is read as LoginBonusSeq.id and is
                            // not taken as another list element.
                            Quanonia.LoginBonusSeq obj_2 = Read((Quanonia.LoginBonusSeq)null, reader);
                            ProtoReader.EndSubItem(tok, reader);
                            dummy.Add(obj_2);
                        } while (reader.TryReadFieldHeader(fieldId));

                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeqList(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.LoginBonusSeqList(), reader);
    	return obj;
    }
    /// <summary>
    /// Writes Member's eleven fields in ascending number: id as varint 1, lastname through
    /// constellation as length-delimited strings 2 to 6, and personality, home_member_picture_id,
    /// group_id, order and reward_id as varints 7 to 11, each skipped when zero, null or empty.
    /// </summary>
    private static void Write(Quanonia.Member obj, ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Quanonia.Member))
            TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Member), obj.GetType());

        long num = obj.id;
        if(num != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num, writer);
        }

        string lastname = obj.lastname;

        if(lastname != null)
        {
            if(lastname!="")
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(lastname, writer);
            }
        }

        // Each string field repeats the same two checks, so a field set to "" is left out exactly
        // like one set to null.
        string firstname = obj.firstname;

        if(firstname != null)
        {
            if(firstname!="")
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(firstname, writer);
            }
        }

        string birthday = obj.birthday;

        if(birthday != null)
        {
            if(birthday!="")
            {
                ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(birthday, writer);
            }
        }

        string birthplace = obj.birthplace;

        if(birthplace != null)
        {
            if(birthplace!="")
            {
                ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(birthplace, writer);
            }
        }

        string constellation = obj.constellation;

        if(constellation != null)
        {
            if(constellation!="")
            {
                ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(constellation, writer);
            }
        }
        long num7 = obj.personality;

        if(num7 != 0L)
        {
            ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num7, writer);
        }
        long num8 = obj.home_member_picture_id;

        if(num8 != 0L)
        {
            ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num8, writer);
        }
        long num9 = obj.group_id;

        if(num9 != 0L)
        {
            ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num9, writer);
        }
        long num10 = obj.order;

        if(num10 != 0L)
        {
            ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num10, writer);
        }
        long num11 = obj.reward_id;

        if(num11 != 0L)
        {
            // Field numbers up to 15 keep a one-byte tag, so field 11 here is tagged 0x58, that is
            // (11 << 3) | 0.
            ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoWriter.WriteInt64(num11, writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
    }
    /// <summary>
    /// Decodes Member fields 1 to 11 by number, in whatever order they arrive; an unknown number
    /// such as 12 is kept as extension data and written back out by Write(Member).
    /// </summary>
    private static Quanonia.Member Read(Quanonia.Member obj, ProtoReader reader)
    {
        int fieldNumber;

    	while((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            long num;

            switch (fieldNumber)
            {
                case 1: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        num = reader.ReadInt64();
                        obj.id = num;
                        break;
                }
                case 2: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        // A null result leaves lastname unchanged; the same rule holds for the
                        // other four string fields below.
                        string str = reader.ReadString();
                        if(str != null)
                            obj.lastname = str;
                        break;
                }
                case 3: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        string str2 = reader.ReadString();
                        if(str2 != null)
                            obj.firstname = str2;
                        break;
                }
                case 4: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        string str3 = reader.ReadString();
                        if(str3 != null)
                            obj.birthday = str3;
                        break;
                }
                case 5: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        string str4 = reader.ReadString();
                        if(str4 != null)
                            obj.birthplace = str4;
                        break;
                }
                case 6: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        string str5 = reader.ReadString();
                        if(str5 != null)
                            obj.constellation = str5;
                        break;
                }
                case 7: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        num = reader.ReadInt64();
                        obj.personality = num;
                        break;
                }
                case 8: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        num = reader.ReadInt64();
                        obj.home_member_picture_id = num;
                        break;
                }
                case 9: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        num = reader.ReadInt64();
                        obj.group_id = num;
                        break;
                }
                case 10: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        num = reader.ReadInt64();
                        obj.order = num;
                        break;
                }
                case 11: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        num = reader.ReadInt64();
                        obj.reward_id = num;
                        break;
                }
                default: {
    					if(obj == null)
    						ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
                        reader.AppendExtensionData((ProtoBuf.IExtensible)obj);
                        break;
                }
            }
        }
    	// An empty Member message, such as a zero-length sub-item, still yields a new Member with
    	// default fields.
    	if(obj == null)
    		ProtoReader.NoteObject(obj = new Quanonia.Member(), reader);
    	return obj;
    }
}
