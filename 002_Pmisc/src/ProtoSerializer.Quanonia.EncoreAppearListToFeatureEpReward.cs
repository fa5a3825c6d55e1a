/*
 * Reads and writes several Quanonia message types in the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter, as static Read and Write overloads on the partial
 * ProtoSerializer type model. Each object writer checks the exact runtime type, emits its known
 * fields in ascending field-number order and then appends any stored extension data. Each reader
 * loops over field headers until the reader reports zero, creates the target object on first need,
 * assigns the known fields and keeps the unknown ones as extension data. The list types nest their
 * elements as length-delimited sub-messages under field 1 and hand each element to the element
 * type's own Read or Write overload. The methods keep no state of their own: all position and
 * nesting state lives in the reader or writer passed in.
 */
using System;
using ProtoBuf.Meta;
using System.Collections.Generic;
using Quanonia;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Merges one EncoreAppearList message from reader into obj, or into a new instance when obj is
    /// null. The result is never null, because each path that could leave obj unset first creates
    /// and notes an instance, so an empty message still returns an empty object.
    /// </summary>
    private static Quanonia.EncoreAppearList Read(Quanonia.EncoreAppearList obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        // ReadFieldHeader returns the next field number, and 0 once the current message or
        // sub-item is used up, which ends the loop. Fields may arrive in any order and any number
        // of times.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // Field 1 is the repeated element. Any other number falls through to the
            // extension-data step below.
            if (fieldNumber != 1) {
            } else {
                // The instance is created only when a field actually arrives. NoteObject registers
                // it with the reader right after construction, before any of its contents are
                // filled in.
                if (obj == null) {
                    Quanonia.EncoreAppearList local = new Quanonia.EncoreAppearList();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                // Elements go into the list taken from obj.list, so when the caller passes an
                // object whose list already holds entries, the decoded items are added after those
                // entries rather than replacing them.
                List<Quanonia.EncoreAppear> list = obj.list;
                if (list == null) {
                    list = new List<Quanonia.EncoreAppear>();
                }
                // The current field number is captured so the loop below can keep consuming
                // consecutive entries that carry the same number. For example, three adjacent
                // field-1 entries are all read in one pass of the do loop, adding three items.
                int field = reader.FieldNumber;
                do {
                    List<Quanonia.EncoreAppear> target = list;
                    // Each element is a length-delimited sub-message. StartSubItem limits the
                    // reader to that element's bytes, so the nested Read sees a header of 0 at the
                    // element's end and stops there. EndSubItem, given the same token, returns the
                    // reader to the enclosing message.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Null is passed, so the EncoreAppear overload of Read starts each element
                    // with no existing instance to merge into.
                    Quanonia.EncoreAppear item = Read((Quanonia.EncoreAppear)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(field));
                continue;
            }
            // Any field number other than 1 reaches this point. The object is still created here
            // so that the unknown field has somewhere to be stored.
            if (obj == null) {
                Quanonia.EncoreAppearList local = new Quanonia.EncoreAppearList();
                ProtoBuf.ProtoReader.NoteObject(local, reader);
                obj = local;
            }
            // Unknown fields are kept as extension data on obj instead of being dropped, so they
            // can be written back out with the object's extension data.
            reader.AppendExtensionData(obj);
        }
        // When the caller passed null and the message had no fields, obj is still null after the
        // loop. Creating the instance here keeps the result non-null.
        if (obj == null) {
            Quanonia.EncoreAppearList local = new Quanonia.EncoreAppearList();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            obj = local;
        }
        return obj;
    }
    /// <summary>
    /// Serializes obj as repeated field 1, one length-delimited Encore sub-message per list
    /// element, followed by its extension data. obj must be non-null, because GetType is called on
    /// it first. A null list and an empty list both write no elements.
    /// </summary>
    private static void Write(Quanonia.EncoreList obj, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted. An instance of a subclass goes to
        // ThrowUnexpectedSubtype instead of being written with this field layout.
        if (obj.GetType() != typeof(Quanonia.EncoreList)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.EncoreList), obj.GetType());
        }
        List<Quanonia.Encore> list = obj.list;
        if (list == null) {
        } else {
            // Elements are written in list order, and reading gives back that order because the
            // reader appends each item as it arrives.
            foreach (Quanonia.Encore current in list) {
                // WireType.String is protobuf's length-delimited wire type, used here for a nested
                // message, not for text. Each element therefore begins with the tag byte 0x0A ((1
                // << 3) | 2), followed by its length and then its bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem opens the length-delimited scope for this element, and EndSubItem
                // closes it with the same token once the element's fields are written, which sets
                // the length that precedes them. Each element's scope must be closed before the
                // next header is written.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                // Recurses into the Encore overload of Write to emit the element's own fields
                // inside the open sub-item.
                Write(current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data goes after all known fields, so unknown fields that Read kept on the
        // object go out again. The cast requires EncoreList to implement IExtensible; if it does
        // not, the cast throws InvalidCastException at run time.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Uses the same scheme as the EncoreAppearList reader. Field-1 entries become Encore items
    /// through the Encore overload of Read, other field numbers become extension data, and a
    /// non-null object is returned even for an empty message.
    /// </summary>
    private static Quanonia.EncoreList Read(Quanonia.EncoreList obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreList local = new Quanonia.EncoreList();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                List<Quanonia.Encore> list = obj.list;
                if (list == null) {
                    list = new List<Quanonia.Encore>();
                }
                // Consecutive field-1 entries are drained by the do loop. For example, a stream
                // with entries for fields 1, 1, 2, 1 adds two items in the first pass, stores
                // field 2 as extension data, and adds the third item on a later pass of the outer
                // loop.
                int field = reader.FieldNumber;
                do {
                    List<Quanonia.Encore> target = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Quanonia.Encore item = Read((Quanonia.Encore)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(field));
                continue;
            }
            // Unknown field numbers still need an instance to carry their extension data, so the
            // object is created here if no earlier field did so.
            if (obj == null) {
                Quanonia.EncoreList local = new Quanonia.EncoreList();
                ProtoBuf.ProtoReader.NoteObject(local, reader);
                obj = local;
            }
            reader.AppendExtensionData(obj);
        }
        // Covers the case of a null obj and a message with no fields at all.
        if (obj == null) {
            Quanonia.EncoreList local = new Quanonia.EncoreList();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            obj = local;
        }
        return obj;
    }
    /// <summary>
    /// Writes EncoreStage fields 1 to 16 in ascending order and leaves out each one that holds its
    /// default: 0 for the long fields, 0.0 for ep_coefficient, and null or empty for information.
    /// Extension data follows. A field that is left out leaves the receiving object's value as it
    /// was when read back.
    /// </summary>
    private static void Write(Quanonia.EncoreStage obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Quanonia.EncoreStage)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.EncoreStage), obj.GetType());
        }
        long id = obj.id;
        // Zero is skipped, so an id of 0 produces no bytes at all. A reader then keeps whatever id
        // its target object already held.
        if (id == (long)0) {
        } else {
            // With the Variant wire type, WriteInt64 writes a plain varint. For example, 300 takes
            // two bytes (0xAC 0x02), while any negative value is sign-extended to 64 bits and
            // takes ten bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        long encoreId = obj.encore_id;
        if (encoreId == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(encoreId, writer);
        }
        long groupId = obj.group_id;
        if (groupId == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(groupId, writer);
        }
        long weight = obj.weight;
        if (weight == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(weight, writer);
        }
        double epCoefficient = obj.ep_coefficient;
        // Doubles go out as Fixed64, always eight bytes. For example, 1.5 under field 5 writes the
        // tag 0x29 ((5 << 3) | 1) and eight value bytes. Because -0.0 == 0.0 is true in C#,
        // negative zero is also left out, while NaN compares unequal to 0.0 and is written.
        if (epCoefficient == 0.0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(epCoefficient, writer);
        }
        string information = obj.information;
        // Null and the empty string are both left out, so a reader cannot tell them apart. The
        // receiving object's information keeps its earlier value in either case.
        if (information == null) {
        } else {
            if (information == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                // WriteString writes the text length-delimited as UTF-8 under field 6.
                ProtoBuf.ProtoWriter.WriteString(information, writer);
            }
        }
        // advantage1 through advantage5 take consecutive field numbers 7 to 11. The EncoreStage
        // reader matches the same numbers, so changing one on either side breaks the round trip
        // for that field.
        long advantage = obj.advantage1;
        if (advantage == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(advantage, writer);
        }
        long advantage2 = obj.advantage2;
        if (advantage2 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(advantage2, writer);
        }
        long advantage3 = obj.advantage3;
        if (advantage3 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(advantage3, writer);
        }
        long advantage4 = obj.advantage4;
        if (advantage4 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(advantage4, writer);
        }
        long advantage5 = obj.advantage5;
        if (advantage5 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(advantage5, writer);
        }
        // rank_score_s, _a, _b, _c and _d use fields 12 to 16, the highest numbers this writer
        // emits, in the same order the reader checks them.
        long rankScoreS = obj.rank_score_s;
        if (rankScoreS == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rankScoreS, writer);
        }
        long rankScoreA = obj.rank_score_a;
        if (rankScoreA == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rankScoreA, writer);
        }
        long rankScoreB = obj.rank_score_b;
        if (rankScoreB == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rankScoreB, writer);
        }
        long rankScoreC = obj.rank_score_c;
        if (rankScoreC == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rankScoreC, writer);
        }
        long rankScoreD = obj.rank_score_d;
        if (rankScoreD == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rankScoreD, writer);
        }
        // Appends any unknown fields held on the object after field 16. Like the other writers,
        // this requires the type to implement IExtensible for the cast to succeed.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Merges one EncoreStage message into obj, or into a new instance when obj is null. The chain
    /// of ifs matches field numbers 1 to 16 in turn. A scalar field that appears twice keeps the
    /// last value read, and fields absent from the stream keep their current values on a passed-in
    /// object.
    /// </summary>
    private static Quanonia.EncoreStage Read(Quanonia.EncoreStage obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            // Each branch has the same shape: create and note the instance on first use, read the
            // value in the field's wire format, assign it, and continue to the next header. A new
            // field needs its own branch before the extension-data fallback at the end.
            if (fieldNumber != 1) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                // ReadInt64 mirrors WriteInt64, so the ten-byte varint written for a negative
                // value decodes back to the same negative long.
                long longValue = reader.ReadInt64();
                obj.id = longValue;
                continue;
            }
            if (fieldNumber != 2) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.encore_id = longValue;
                continue;
            }
            if (fieldNumber != 3) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.group_id = longValue;
                continue;
            }
            if (fieldNumber != 4) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.weight = longValue;
                continue;
            }
            if (fieldNumber != 5) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                // ReadDouble consumes the eight Fixed64 bytes that the writer emits for
                // ep_coefficient under field 5.
                double doubleValue = reader.ReadDouble();
                obj.ep_coefficient = doubleValue;
                continue;
            }
            if (fieldNumber != 6) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                // A null result is not assigned, so information keeps its earlier value in that
                // case. Any non-null string, including an empty one, replaces it.
                if (text != null) {
                    obj.information = text;
                }
                continue;
            }
            if (fieldNumber != 7) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.advantage1 = longValue;
                continue;
            }
            if (fieldNumber != 8) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.advantage2 = longValue;
                continue;
            }
            if (fieldNumber != 9) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.advantage3 = longValue;
                continue;
            }
            if (fieldNumber != 10) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.advantage4 = longValue;
                continue;
            }
            if (fieldNumber != 11) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.advantage5 = longValue;
                continue;
            }
            if (fieldNumber != 12) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.rank_score_s = longValue;
                continue;
            }
            if (fieldNumber != 13) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.rank_score_a = longValue;
                continue;
            }
            if (fieldNumber != 14) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.rank_score_b = longValue;
                continue;
            }
            if (fieldNumber != 15) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.rank_score_c = longValue;
                continue;
            }
            if (fieldNumber != 16) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.rank_score_d = longValue;
                continue;
            }
            // Field numbers outside 1 to 16 are stored as extension data on the object rather than
            // skipped.
            if (obj == null) {
                Quanonia.EncoreStage local = new Quanonia.EncoreStage();
                ProtoBuf.ProtoReader.NoteObject(local, reader);
                obj = local;
            }
            reader.AppendExtensionData(obj);
        }
        // An empty message with a null obj still yields a fresh instance, so the EncoreStageList
        // reader below never adds null items from this method.
        if (obj == null) {
            Quanonia.EncoreStage local = new Quanonia.EncoreStage();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            obj = local;
        }
        return obj;
    }
    /// <summary>
    /// Writes each EncoreStage in the list as a field-1 length-delimited sub-message through the
    /// EncoreStage overload of Write above, in list order, and then the list's own extension data.
    /// A null or empty list writes only the extension data.
    /// </summary>
    private static void Write(Quanonia.EncoreStageList obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Quanonia.EncoreStageList)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.EncoreStageList), obj.GetType());
        }
        List<Quanonia.EncoreStage> list = obj.list;
        if (list == null) {
        } else {
            foreach (Quanonia.EncoreStage current in list) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                // The nested writer performs its own exact-type check, so a subclass element
                // throws even though the list itself passed the check.
                Write(current, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Reads repeated field 1 into EncoreStage items through the EncoreStage overload of Read
    /// above. That overload is handed null, so it builds a new instance for each element, including
    /// an element with no fields.
    /// </summary>
    private static Quanonia.EncoreStageList Read(Quanonia.EncoreStageList obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) {
            } else {
                if (obj == null) {
                    Quanonia.EncoreStageList local = new Quanonia.EncoreStageList();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                List<Quanonia.EncoreStage> list = obj.list;
                if (list == null) {
                    list = new List<Quanonia.EncoreStage>();
                }
                int field = reader.FieldNumber;
                do {
                    List<Quanonia.EncoreStage> target = list;
                    // The sub-item bounds make the nested Read stop at the element's end: its
                    // ReadFieldHeader returns 0 there, which ends its loop without touching the
                    // next element.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Quanonia.EncoreStage item = Read((Quanonia.EncoreStage)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    target.Add(item);
                } while (reader.TryReadFieldHeader(field));
                continue;
            }
            if (obj == null) {
                Quanonia.EncoreStageList local = new Quanonia.EncoreStageList();
                ProtoBuf.ProtoReader.NoteObject(local, reader);
                obj = local;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Quanonia.EncoreStageList local = new Quanonia.EncoreStageList();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            obj = local;
        }
        return obj;
    }
    /// <summary>
    /// Writes Feature fields 1 to 20 in ascending order and skips defaults: 0 for the ten long
    /// fields, 0.0 for the three double fields, and null or empty for the seven string fields.
    /// Extension data follows the known fields.
    /// </summary>
    private static void Write(Quanonia.Feature obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Quanonia.Feature)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Feature), obj.GetType());
        }
        long id = obj.id;
        if (id == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        long type = obj.type;
        // type is written as a varint long like the other numeric fields. A value of 0 is left
        // out, so a reader cannot tell 0 apart from an absent field.
        if (type == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(type, writer);
        }
        string title = obj.title;
        if (title == null) {
        } else {
            if (title == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(title, writer);
            }
        }
        string description = obj.description;
        if (description == null) {
        } else {
            if (description == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(description, writer);
            }
        }
        string boostName = obj.boost_name;
        if (boostName == null) {
        } else {
            if (boostName == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(boostName, writer);
            }
        }
        // album_resource_id and navi_card_id, fields 6 and 7, are plain varint longs and follow
        // the same zero-skipping rule as the rest.
        long albumResourceId = obj.album_resource_id;
        if (albumResourceId == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(albumResourceId, writer);
        }
        long naviCardId = obj.navi_card_id;
        if (naviCardId == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(naviCardId, writer);
        }
        long boostItemEffect1 = obj.boost_item_effect1;
        if (boostItemEffect1 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(boostItemEffect1, writer);
        }
        long boostItemEffect2 = obj.boost_item_effect2;
        if (boostItemEffect2 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(boostItemEffect2, writer);
        }
        long boostItemEffect3 = obj.boost_item_effect3;
        if (boostItemEffect3 == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(boostItemEffect3, writer);
        }
        // ep_a, ep_b and ep_n are the only doubles in Feature and use Fixed64 under fields 11 to
        // 13. The Feature reader reads them with ReadDouble, so the wire type on both sides has to
        // match.
        double epA = obj.ep_a;
        if (epA == 0.0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(epA, writer);
        }
        double epB = obj.ep_b;
        if (epB == 0.0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(epB, writer);
        }
        double epN = obj.ep_n;
        if (epN == 0.0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(epN, writer);
        }
        // The ep_gimmick_s, _m and _l longs take fields 14 to 16, after the doubles.
        long epGimmickS = obj.ep_gimmick_s;
        if (epGimmickS == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(epGimmickS, writer);
        }
        long epGimmickM = obj.ep_gimmick_m;
        if (epGimmickM == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(epGimmickM, writer);
        }
        long epGimmickL = obj.ep_gimmick_l;
        if (epGimmickL == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(epGimmickL, writer);
        }
        // The four date fields, 17 to 20, are carried as strings. Nothing here parses or checks
        // them, so whatever text is set is written as given, and empty text is left out like null.
        string openDate = obj.open_date;
        if (openDate == null) {
        } else {
            if (openDate == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(openDate, writer);
            }
        }
        string startDate = obj.start_date;
        if (startDate == null) {
        } else {
            if (startDate == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(startDate, writer);
            }
        }
        string endDate = obj.end_date;
        if (endDate == null) {
        } else {
            if (endDate == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(endDate, writer);
            }
        }
        string closeDate = obj.close_date;
        if (closeDate == null) {
        } else {
            if (closeDate == "") {
            } else {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(closeDate, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
    /// <summary>
    /// Merges one Feature message into obj, or into a new instance when obj is null, matching field
    /// numbers 1 to 20 to the fields that the Feature writer emits. Any other number becomes
    /// extension data, and a non-null object is always returned.
    /// </summary>
    private static Quanonia.Feature Read(Quanonia.Feature obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
            if (fieldNumber != 1) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.id = longValue;
                continue;
            }
            if (fieldNumber != 2) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.type = longValue;
                continue;
            }
            if (fieldNumber != 3) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                // A null string result leaves title unchanged, while an empty string still
                // replaces it. The other string branches below follow the same rule.
                if (text != null) {
                    obj.title = text;
                }
                continue;
            }
            if (fieldNumber != 4) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                if (text != null) {
                    obj.description = text;
                }
                continue;
            }
            if (fieldNumber != 5) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                if (text != null) {
                    obj.boost_name = text;
                }
                continue;
            }
            if (fieldNumber != 6) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.album_resource_id = longValue;
                continue;
            }
            if (fieldNumber != 7) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.navi_card_id = longValue;
                continue;
            }
            if (fieldNumber != 8) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.boost_item_effect1 = longValue;
                continue;
            }
            if (fieldNumber != 9) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.boost_item_effect2 = longValue;
                continue;
            }
            if (fieldNumber != 10) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.boost_item_effect3 = longValue;
                continue;
            }
            if (fieldNumber != 11) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                // The three Fixed64 fields 11 to 13 are read with ReadDouble into ep_a, ep_b and
                // ep_n respectively.
                double doubleValue = reader.ReadDouble();
                obj.ep_a = doubleValue;
                continue;
            }
            if (fieldNumber != 12) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                double doubleValue = reader.ReadDouble();
                obj.ep_b = doubleValue;
                continue;
            }
            if (fieldNumber != 13) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                double doubleValue = reader.ReadDouble();
                obj.ep_n = doubleValue;
                continue;
            }
            if (fieldNumber != 14) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.ep_gimmick_s = longValue;
                continue;
            }
            if (fieldNumber != 15) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.ep_gimmick_m = longValue;
                continue;
            }
            if (fieldNumber != 16) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                long longValue = reader.ReadInt64();
                obj.ep_gimmick_l = longValue;
                continue;
            }
            if (fieldNumber != 17) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                // The date strings are stored exactly as read, with no conversion to a date type.
                string text = reader.ReadString();
                if (text != null) {
                    obj.open_date = text;
                }
                continue;
            }
            if (fieldNumber != 18) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                if (text != null) {
                    obj.start_date = text;
                }
                continue;
            }
            if (fieldNumber != 19) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                if (text != null) {
                    obj.end_date = text;
                }
                continue;
            }
            if (fieldNumber != 20) {
            } else {
                if (obj == null) {
                    Quanonia.Feature local = new Quanonia.Feature();
                    ProtoBuf.ProtoReader.NoteObject(local, reader);
                    obj = local;
                }
                string text = reader.ReadString();
                if (text != null) {
                    obj.close_date = text;
                }
                continue;
            }
            // Field numbers above 20, or any other unmatched number, are kept as extension data on
            // the object.
            if (obj == null) {
                Quanonia.Feature local = new Quanonia.Feature();
                ProtoBuf.ProtoReader.NoteObject(local, reader);
                obj = local;
            }
            reader.AppendExtensionData(obj);
        }
        // Covers an empty message with a null obj, so callers always get an instance back.
        if (obj == null) {
            Quanonia.Feature local = new Quanonia.Feature();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            obj = local;
        }
        return obj;
    }
    /// <summary>
    /// Writes FeatureEpReward's six long fields as varints under fields 1 to 6, each left out when
    /// zero, then its extension data. For example, an object with only ep = 50 set produces two
    /// bytes: the tag 0x20 ((4 &lt;&lt; 3) | 0) and the value 0x32.
    /// </summary>
    private static void Write(Quanonia.FeatureEpReward obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Quanonia.FeatureEpReward)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.FeatureEpReward), obj.GetType());
        }
        long id = obj.id;
        if (id == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        long featureId = obj.feature_id;
        if (featureId == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(featureId, writer);
        }
        long type = obj.type;
        if (type == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(type, writer);
        }
        long ep = obj.ep;
        if (ep == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(ep, writer);
        }
        long loopEp = obj.loop_ep;
        // loop_ep follows the same rule: zero, whether unset or set on purpose, writes nothing.
        if (loopEp == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(loopEp, writer);
        }
        long rewardId = obj.reward_id;
        if (rewardId == (long)0) {
        } else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(rewardId, writer);
        }
        // Unknown fields held on the object are appended last, after field 6. The cast again
        // requires the type to implement IExtensible.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)obj, writer);
    }
}
