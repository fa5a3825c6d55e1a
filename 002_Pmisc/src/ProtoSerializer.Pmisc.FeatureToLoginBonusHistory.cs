/*
 * Reads and writes protobuf wire data for the Pmisc message types as static Read and Write
 * overloads on this type model. Each list type keeps its entries under field 1, and its Read and
 * Write call the element type's overload once per entry inside a length-prefixed sub-item. Each
 * Write here skips Int64 fields equal to zero and strings that are null or empty, then appends any
 * stored extension data. Each Read creates its object on first need, fills fields by number, keeps
 * unknown fields as extension data and returns a non-null instance even for an empty message.
 */
using Pmisc;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a Feature from the reader's current message, or from a fresh instance when obj is
    /// null. List readers call it with null, so each list entry becomes its own new object.
    /// </summary>
    private static Pmisc.Feature Read(Pmisc.Feature obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. A positive value is the field number decoded from the key. For example, key byte
        // 0x08 means field 1 with a varint value.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // The instance is created on the first field seen and registered with NoteObject
                // before any value is stored. Every case repeats this so that any field can arrive
                // first.
                case 1:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.feature_id = reader.ReadInt64();
                    break;
                case 2:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.uid = reader.ReadInt64();
                    break;
                // Fields 3 to 5 are strings. The value is assigned only when ReadString returns
                // non-null, so otherwise the object's previous value stays.
                case 3:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}{var tmp = reader.ReadString(); if(tmp != null) obj.status = tmp;}
                    break;
                case 4:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}{var tmp = reader.ReadString(); if(tmp != null) obj.rewards = tmp;}
                    break;
                case 5:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}{var tmp = reader.ReadString(); if(tmp != null) obj.@params = tmp;}
                    break;
                // Fields 6 to 8 are Int64 varints. If a field is absent from the data, the field
                // keeps whatever value the instance already had.
                case 6:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.ep_summary = reader.ReadInt64();
                    break;
                case 7:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.ep_rank = reader.ReadInt64();
                    break;
                case 8:
                    if(obj == null) { 
					global::Pmisc.Feature newObj = new global::Pmisc.Feature();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.tutorial = reader.ReadInt64();
                    break;
                // Unknown field numbers are not dropped. AppendExtensionData stores the raw field
                // on the object, so a later Write can emit it again.
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.Feature();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // No header at all means an empty message, because Write omits zero and empty fields. The
        // result is then a fresh default instance rather than null.
        if (obj == null)
        {
            var newObj = new global::Pmisc.Feature();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes each entry of the list as a repeated field 1, then the stored extension data. If the
    /// list is null, only extension data is written.
    /// </summary>
    private static void Write(Pmisc.FeatureList obj, ProtoBuf.ProtoWriter writer)
    {
        // The check compares exact runtime types, so a subclass of FeatureList reaches
        // ThrowUnexpectedSubtype instead of being written as its base type.
        if (obj.GetType() != typeof(global::Pmisc.FeatureList))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.FeatureList), obj.GetType());
        }
        var __list = obj.list;
        if (__list != null)
        {
            // The cast assumes the list field holds a List of Feature. Indexing by position keeps
            // the entries in list order on the wire.
            var __typed_list = (global::System.Collections.Generic.List<global::Pmisc.Feature>)__list;
            for (int __i = 0; __i < __typed_list.Count; ++__i)
            {
                var item = __typed_list[__i];
                // WireType.String marks a length-delimited field. For field 1 the key byte is
                // 0x0A, and it is written once per entry, so an empty list produces no bytes for
                // this field.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem must bracket the nested Write. The returned token
                // lets EndSubItem fill in the length prefix of the entry's bytes.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data goes after all known fields, so unknown fields read earlier come out at
        // the end of the message.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a FeatureList whose entries arrive as field 1. Any other field number is kept as
    /// extension data.
    /// </summary>
    private static Pmisc.FeatureList Read(Pmisc.FeatureList obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) { 
					global::Pmisc.FeatureList newObj = new global::Pmisc.FeatureList();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}
                {
                    // Entries are appended to the list currently on the object. Any entries that
                    // are already there stay ahead of the new ones.
                    var __typed_list = obj.list;
                    if (__typed_list == null) __typed_list = new global::System.Collections.Generic.List<Pmisc.Feature>();
                    // The current field number is kept so that the inner loop knows which repeated
                    // header to accept next.
                    int __fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Each entry is a length-delimited sub-item. StartSubItem limits reading
                        // to that entry, and EndSubItem checks that the entry was fully consumed
                        // before the outer stream moves on.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::Pmisc.Feature value = Read((global::Pmisc.Feature)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);__typed_list.Add(value);

                    } while (reader.TryReadFieldHeader(__fieldNumber));
                    break;
                }
                // Unknown fields are kept here too, so a list message written by a newer schema
                // keeps its extra fields through a read and write.
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.FeatureList();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty FeatureList message gives a new instance, and its list field is left as the
        // constructor set it.
        if (obj == null)
        {
            var newObj = new global::Pmisc.FeatureList();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes the three Int64 fields of a FuncTutorial as varints in field order 1 to 3. A field
    /// equal to zero is not written.
    /// </summary>
    private static void Write(Pmisc.FuncTutorial obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.FuncTutorial))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.FuncTutorial), obj.GetType());
        }
        var uid = obj.uid;
        // A zero value is skipped, so on reading it stays at the type default of 0. For example,
        // uid = 300 writes 0x08 followed by the varint bytes 0xAC 0x02, while uid = 0 writes
        // nothing. A negative Int64 written as a varint takes ten bytes.
        if(uid != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(uid, writer);}
        var id = obj.id;
        if(id != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(id, writer);}
        // is_done is an Int64 rather than a bool, so any nonzero value goes through unchanged, and
        // zero is omitted like the other fields.
        var isDone = obj.is_done;
        if(isDone != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(isDone, writer);}
        // Stored unknown fields are emitted after fields 1 to 3.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills a FuncTutorial from fields 1 to 3. The same lazy creation and extension handling as
    /// the other readers apply.
    /// </summary>
    private static Pmisc.FuncTutorial Read(Pmisc.FuncTutorial obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // When a field number repeats in the data, the last value read wins, because each
                // case just overwrites the field.
                case 1:
                    if(obj == null) { 
					global::Pmisc.FuncTutorial newObj = new global::Pmisc.FuncTutorial();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.uid = reader.ReadInt64();
                    break;
                case 2:
                    if(obj == null) { 
					global::Pmisc.FuncTutorial newObj = new global::Pmisc.FuncTutorial();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.id = reader.ReadInt64();
                    break;
                case 3:
                    if(obj == null) { 
					global::Pmisc.FuncTutorial newObj = new global::Pmisc.FuncTutorial();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.is_done = reader.ReadInt64();
                    break;
                // Fields above 3, and any other number not listed, land in the object's extension
                // data.
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.FuncTutorial();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // A FuncTutorial whose three fields were all zero arrives as an empty message and reads
        // back as a fresh instance with zeros.
        if (obj == null)
        {
            var newObj = new global::Pmisc.FuncTutorial();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes a FuncTutorialList in the same way as the FeatureList writer. Each entry becomes a
    /// length-prefixed field 1 produced by the FuncTutorial Write above.
    /// </summary>
    private static void Write(Pmisc.FuncTutorialList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.FuncTutorialList))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.FuncTutorialList), obj.GetType());
        }
        var __list = obj.list;
        if (__list != null)
        {
            // The list is walked by index in stored order. The cast requires a List of
            // FuncTutorial.
            var __typed_list = (global::System.Collections.Generic.List<global::Pmisc.FuncTutorial>)__list;
            for (int __i = 0; __i < __typed_list.Count; ++__i)
            {
                var item = __typed_list[__i];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads the repeated field 1 into FuncTutorial entries through the FuncTutorial Read above,
    /// one sub-item per entry.
    /// </summary>
    private static Pmisc.FuncTutorialList Read(Pmisc.FuncTutorialList obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) { 
					global::Pmisc.FuncTutorialList newObj = new global::Pmisc.FuncTutorialList();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}
                {
                    var __typed_list = obj.list;
                    if (__typed_list == null) __typed_list = new global::System.Collections.Generic.List<Pmisc.FuncTutorial>();
                    // This field number drives TryReadFieldHeader below, so that a run of
                    // consecutive field 1 entries is read without returning to the switch.
                    int __fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing null makes the entry reader create and register a new
						// FuncTutorial for each entry.
						global::Pmisc.FuncTutorial value = Read((global::Pmisc.FuncTutorial)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);__typed_list.Add(value);

                    } while (reader.TryReadFieldHeader(__fieldNumber));
                    break;
                }
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.FuncTutorialList();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            var newObj = new global::Pmisc.FuncTutorialList();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GachaHistory. Fields 1 to 7 are Int64 varints and fields 8 and 9 are strings. Each
    /// is skipped at its default, and extension data comes last.
    /// </summary>
    private static void Write(Pmisc.GachaHistory obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.GachaHistory))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.GachaHistory), obj.GetType());
        }
        var uid = obj.uid;
        if(uid != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(uid, writer);}
        var gachaId = obj.gacha_id;
        if(gachaId != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(gachaId, writer);}
        var step = obj.step;
        // step and the three count fields are separate varints. The writer does not relate
        // total_cnt to single_cnt or lump_cnt.
        if(step != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(step, writer);}
        var singleCnt = obj.single_cnt;
        if(singleCnt != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(singleCnt, writer);}
        var lumpCnt = obj.lump_cnt;
        if(lumpCnt != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(lumpCnt, writer);}
        var totalCnt = obj.total_cnt;
        if(totalCnt != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(totalCnt, writer);}
        // is_paid is an Int64, and zero is not written. So a reader sees an absent field 7 and a
        // zero value the same way.
        var isPaid = obj.is_paid;
        if(isPaid != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(isPaid, writer);}
        var paidDate = obj.paid_date;
        // Null and empty strings are both skipped, so after a round trip an empty paid_date reads
        // back as the class's default value, not necessarily as an empty string.
        if(paidDate != null && paidDate != "") {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
global::ProtoBuf.ProtoWriter.WriteString(paidDate, writer);}
        var lastGachaDate = obj.last_gacha_date;
        if(lastGachaDate != null && lastGachaDate != "") {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
global::ProtoBuf.ProtoWriter.WriteString(lastGachaDate, writer);}
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills a GachaHistory from fields 1 to 9. Int64 fields are overwritten on each occurrence,
    /// and the string fields are set only when a non-null string is read.
    /// </summary>
    private static Pmisc.GachaHistory Read(Pmisc.GachaHistory obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.uid = reader.ReadInt64();
                    break;
                case 2:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.gacha_id = reader.ReadInt64();
                    break;
                case 3:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.step = reader.ReadInt64();
                    break;
                case 4:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.single_cnt = reader.ReadInt64();
                    break;
                case 5:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.lump_cnt = reader.ReadInt64();
                    break;
                case 6:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.total_cnt = reader.ReadInt64();
                    break;
                case 7:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.is_paid = reader.ReadInt64();
                    break;
                // Fields 8 and 9 carry their text as written. No date parsing happens here.
                case 8:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}{var tmp = reader.ReadString(); if(tmp != null) obj.paid_date = tmp;}
                    break;
                case 9:
                    if(obj == null) { 
					global::Pmisc.GachaHistory newObj = new global::Pmisc.GachaHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}{var tmp = reader.ReadString(); if(tmp != null) obj.last_gacha_date = tmp;}
                    break;
                // Field numbers other than 1 to 9 are kept as extension data for a later Write.
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.GachaHistory();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            var newObj = new global::Pmisc.GachaHistory();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GachaHistoryList as repeated length-prefixed GachaHistory entries under field 1. A
    /// null list contributes nothing.
    /// </summary>
    private static void Write(Pmisc.GachaHistoryList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.GachaHistoryList))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.GachaHistoryList), obj.GetType());
        }
        var __list = obj.list;
        if (__list != null)
        {
            var __typed_list = (global::System.Collections.Generic.List<global::Pmisc.GachaHistory>)__list;
            for (int __i = 0; __i < __typed_list.Count; ++__i)
            {
                var item = __typed_list[__i];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // The token from StartSubItem must go to the matching EndSubItem, because it
                // records where this entry's length belongs.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a GachaHistoryList, with each field 1 sub-item decoded by the GachaHistory Read.
    /// </summary>
    private static Pmisc.GachaHistoryList Read(Pmisc.GachaHistoryList obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) { 
					global::Pmisc.GachaHistoryList newObj = new global::Pmisc.GachaHistoryList();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}
                {
                    var __typed_list = obj.list;
                    if (__typed_list == null) __typed_list = new global::System.Collections.Generic.List<Pmisc.GachaHistory>();
                    // Keeping the field number lets the loop keep reading while consecutive
                    // headers repeat field 1.
                    int __fieldNumber = reader.FieldNumber;
                    do
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each entry is read into a new GachaHistory, because null is passed as
						// the existing object.
						global::Pmisc.GachaHistory value = Read((global::Pmisc.GachaHistory)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);__typed_list.Add(value);

                    } while (reader.TryReadFieldHeader(__fieldNumber));
                    break;
                }
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.GachaHistoryList();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            var newObj = new global::Pmisc.GachaHistoryList();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GachaReport. Fields 1 to 5 are Int64 varints, including status, and field 6 is the
    /// comment string.
    /// </summary>
    private static void Write(Pmisc.GachaReport obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.GachaReport))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.GachaReport), obj.GetType());
        }
        var id = obj.id;
        if(id != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(id, writer);}
        var uid = obj.uid;
        if(uid != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(uid, writer);}
        var status = obj.status;
        // In this type, status is numeric. A zero status is omitted like the other zero values.
        if(status != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(status, writer);}
        var gachaId = obj.gacha_id;
        if(gachaId != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(gachaId, writer);}
        var cardId = obj.card_id;
        if(cardId != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(cardId, writer);}
        var comment = obj.comment;
        // A null or empty comment writes no field 6.
        if(comment != null && comment != "") {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
global::ProtoBuf.ProtoWriter.WriteString(comment, writer);}
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills a GachaReport from fields 1 to 6. Field 6 is set only when a non-null string is read.
    /// </summary>
    private static Pmisc.GachaReport Read(Pmisc.GachaReport obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) { 
					global::Pmisc.GachaReport newObj = new global::Pmisc.GachaReport();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.id = reader.ReadInt64();
                    break;
                case 2:
                    if(obj == null) { 
					global::Pmisc.GachaReport newObj = new global::Pmisc.GachaReport();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.uid = reader.ReadInt64();
                    break;
                case 3:
                    if(obj == null) { 
					global::Pmisc.GachaReport newObj = new global::Pmisc.GachaReport();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.status = reader.ReadInt64();
                    break;
                case 4:
                    if(obj == null) { 
					global::Pmisc.GachaReport newObj = new global::Pmisc.GachaReport();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.gacha_id = reader.ReadInt64();
                    break;
                case 5:
                    if(obj == null) { 
					global::Pmisc.GachaReport newObj = new global::Pmisc.GachaReport();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.card_id = reader.ReadInt64();
                    break;
                // The comment is read as a length-delimited string. Any previous comment is
                // replaced only by a non-null value.
                case 6:
                    if(obj == null) { 
					global::Pmisc.GachaReport newObj = new global::Pmisc.GachaReport();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}{var tmp = reader.ReadString(); if(tmp != null) obj.comment = tmp;}
                    break;
                // Numbers outside 1 to 6 are kept as extension data.
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.GachaReport();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            var newObj = new global::Pmisc.GachaReport();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes a GachaReportList as one length-prefixed field 1 per GachaReport, followed by
    /// extension data.
    /// </summary>
    private static void Write(Pmisc.GachaReportList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.GachaReportList))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.GachaReportList), obj.GetType());
        }
        var __list = obj.list;
        if (__list != null)
        {
            var __typed_list = (global::System.Collections.Generic.List<global::Pmisc.GachaReport>)__list;
            for (int __i = 0; __i < __typed_list.Count; ++__i)
            {
                var item = __typed_list[__i];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The nested GachaReport Write runs inside the sub-item, so its bytes are counted
                // in this entry's length prefix.
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a GachaReportList, decoding each field 1 sub-item through the GachaReport Read.
    /// </summary>
    private static Pmisc.GachaReportList Read(Pmisc.GachaReportList obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if(obj == null) { 
					global::Pmisc.GachaReportList newObj = new global::Pmisc.GachaReportList();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}
                {
                    var __typed_list = obj.list;
                    if (__typed_list == null) __typed_list = new global::System.Collections.Generic.List<Pmisc.GachaReport>();
                    int __fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Each entry's bytes are read between the StartSubItem and EndSubItem
                        // calls. Reading past the entry's length is not allowed by the sub-item
                        // bounds.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::Pmisc.GachaReport value = Read((global::Pmisc.GachaReport)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);__typed_list.Add(value);

                    } while (reader.TryReadFieldHeader(__fieldNumber));
                    break;
                }
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.GachaReportList();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            var newObj = new global::Pmisc.GachaReportList();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }

    /// <summary>
    /// Writes a LoginBonusHistory's four Int64 fields as varints, skipping zeros, then the
    /// extension data. An all-zero object writes only its extension data.
    /// </summary>
    private static void Write(Pmisc.LoginBonusHistory obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Pmisc.LoginBonusHistory))
        {
            ThrowUnexpectedSubtype(typeof(global::Pmisc.LoginBonusHistory), obj.GetType());
        }
        var uid = obj.uid;
        if(uid != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(uid, writer);}
        var loginBonusId = obj.login_bonus_id;
        if(loginBonusId != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(loginBonusId, writer);}
        // login_num is written as is. A negative value would take ten varint bytes.
        var loginNum = obj.login_num;
        if(loginNum != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(loginNum, writer);}
        var isConfirmed = obj.is_confirmed;
        // is_confirmed is an Int64, so zero and an absent field read back the same.
        if(isConfirmed != default(global::System.Int64)) {
global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
global::ProtoBuf.ProtoWriter.WriteInt64(isConfirmed, writer);}
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills a LoginBonusHistory from fields 1 to 4. Any other field number goes to extension data.
    /// </summary>
    private static Pmisc.LoginBonusHistory Read(Pmisc.LoginBonusHistory obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // As in every reader here, the first field seen creates and registers the instance
                // before its value is stored.
                case 1:
                    if(obj == null) { 
					global::Pmisc.LoginBonusHistory newObj = new global::Pmisc.LoginBonusHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.uid = reader.ReadInt64();
                    break;
                case 2:
                    if(obj == null) { 
					global::Pmisc.LoginBonusHistory newObj = new global::Pmisc.LoginBonusHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.login_bonus_id = reader.ReadInt64();
                    break;
                case 3:
                    if(obj == null) { 
					global::Pmisc.LoginBonusHistory newObj = new global::Pmisc.LoginBonusHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.login_num = reader.ReadInt64();
                    break;
                case 4:
                    if(obj == null) { 
					global::Pmisc.LoginBonusHistory newObj = new global::Pmisc.LoginBonusHistory();
					global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
					obj = newObj;
			}obj.is_confirmed = reader.ReadInt64();
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj = new global::Pmisc.LoginBonusHistory();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
                        obj = newObj;
                    }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // If the message had no fields, the caller still gets a registered default instance, never
        // null.
        if (obj == null)
        {
            var newObj = new global::Pmisc.LoginBonusHistory();
            global::ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
