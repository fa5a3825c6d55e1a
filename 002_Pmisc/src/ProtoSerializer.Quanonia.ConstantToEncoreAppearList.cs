/*
 * Converts a set of record types to and from the protobuf wire format using protobuf-net's
 * low-level reader and writer: single constant entries, continuation bonuses, default names,
 * encores and encore-appearance records, plus list wrappers for several of them. Each writer
 * checks the exact runtime type, emits every field that holds a non-default value under its fixed
 * field number, and then appends any unknown fields kept from an earlier read. Each reader loops
 * over field headers until the reader reports none left, creates the object when the first field
 * arrives, dispatches on the field number, and stores unrecognised fields as extension data. List
 * wrappers carry their elements as repeated field 1, each a length-delimited nested message
 * handled by the matching element overload between StartSubItem and EndSubItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
    public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Fills a Constant from the current message or sub-item. The instance passed in is reused
        /// when it is not null; otherwise one is created lazily. For example, the bytes 08 05 form
        /// key 0x08 (field 1 &lt;&lt; 3 | wire type 0, varint) followed by 5, so the switch takes
        /// case 1 and sets id to 5.
        /// </summary>
        private static Quanonia.Constant Read(Quanonia.Constant value, ProtoBuf.ProtoReader reader) {
            int field;
            // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which is
            // what ends this loop; a positive value is the field number of the next field.
            while ((field = reader.ReadFieldHeader()) > 0) {
                // The object is created only once a field actually arrives, and NoteObject
                // registers it with the reader straight away, before any of its fields are
                // assigned.
                if (value == null) {
                    value = new Quanonia.Constant();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                // One local is shared by all the string cases because only one case runs on each
                // pass.
                string text;
                switch (field) {
                    case 1:
                        value.id = reader.ReadInt64();
                        break;
                    case 2:
                        // A string field uses key byte 0x12 for field 2 (2 << 3 | 2,
                        // length-delimited). When ReadString gives null, the key already held on
                        // the object is left unchanged.
                        text = reader.ReadString();
                        if (text != null) {
                            value.key = text;
                        }
                        break;
                    case 3:
                        text = reader.ReadString();
                        if (text != null) {
                            value.value = text;
                        }
                        break;
                    case 4:
                        // Integer fields read as 64-bit varints. If the same field number appears
                        // twice, the later value overwrites the earlier one.
                        value.type = reader.ReadInt64();
                        break;
                    case 5:
                        value.priority = reader.ReadInt64();
                        break;
                    case 6:
                        // Fields 6 to 9 are kept as the raw strings found on the wire. No date or
                        // time parsing happens here.
                        text = reader.ReadString();
                        if (text != null) {
                            value.open_date = text;
                        }
                        break;
                    case 7:
                        text = reader.ReadString();
                        if (text != null) {
                            value.close_date = text;
                        }
                        break;
                    case 8:
                        text = reader.ReadString();
                        if (text != null) {
                            value.open_time = text;
                        }
                        break;
                    case 9:
                        text = reader.ReadString();
                        if (text != null) {
                            value.close_time = text;
                        }
                        break;
                    // Any field number outside 1 to 9 is kept as extension data instead of being
                    // dropped, so a writer that calls AppendExtensionData can send it out again
                    // unchanged.
                    default:
                        reader.AppendExtensionData(value);
                        break;
                }
            }
            // Input with no fields at all, such as a zero-length sub-item, still yields a fresh
            // default instance. The method never returns null.
            if (value == null) {
                value = new Quanonia.Constant();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes a ConstantList as a sequence of field-1 entries, one per element, in list order.
        /// </summary>
        private static void Write(Quanonia.ConstantList value, ProtoBuf.ProtoWriter writer) {
            // Only the exact type is accepted. A subclass would carry members this routine knows
            // nothing about, so it throws instead of writing a partial message.
            if (value.GetType() != typeof(Quanonia.ConstantList)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ConstantList), value.GetType());
            }
            System.Collections.Generic.List<Quanonia.Constant> items = value.list;
            // A null list writes no field-1 entries, which is the same bytes as an empty list.
            if (items != null) {
                foreach (Quanonia.Constant item in items) {
                    // Key byte 0x0A (1 << 3 | 2) marks each element as length-delimited, so three
                    // elements produce three separate 0x0A-keyed entries.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // StartSubItem opens the length-prefixed region for the element and EndSubItem
                    // closes it with the same token. Each pair must match, or the length prefix
                    // and the following bytes go out of step.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Retained unknown fields are written after the known ones, so a read followed by a
            // write keeps them.
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Reads a ConstantList by collecting consecutive field-1 elements. Any other field number
        /// goes to extension data.
        /// </summary>
        private static Quanonia.ConstantList Read(Quanonia.ConstantList value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.ConstantList();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                if (field == 1) {
                    System.Collections.Generic.List<Quanonia.Constant> items = value.list;
                    if (items == null) {
                        items = new System.Collections.Generic.List<Quanonia.Constant>();
                    }
                    // The current field number is saved so the inner loop can keep taking elements
                    // only while the next key carries that same number.
                    int fieldNumber = reader.FieldNumber;
                    // TryReadFieldHeader consumes the next key only when it matches fieldNumber.
                    // For three adjacent 0x0A entries, this loop reads all three in one pass. A
                    // different key is left in place for the outer ReadFieldHeader.
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null makes the element reader build a new Constant for every
                        // entry, so no element shares an instance with another.
                        Quanonia.Constant item = Read((Quanonia.Constant)null, reader);
                        // EndSubItem closes the element's length-delimited region before the next
                        // key is examined.
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                } else {
                    reader.AppendExtensionData(value);
                }
            }
            if (value == null) {
                value = new Quanonia.ConstantList();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes the three 64-bit fields of a ContinuationBonus. A field equal to 0 is skipped
        /// completely, and the reader then leaves it at 0, so 0 round-trips as "absent". For
        /// example, seq_id = 3 is written as 10 03.
        /// </summary>
        private static void Write(Quanonia.ContinuationBonus value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.ContinuationBonus)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ContinuationBonus), value.GetType());
            }
            long id = value.id;
            // Negative values are not skipped. As int64 varints they take ten bytes each, because
            // the sign extends to 64 bits.
            if (id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(id, writer);
            }
            long seqId = value.seq_id;
            if (seqId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(seqId, writer);
            }
            long rewardId = value.reward_id;
            if (rewardId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(rewardId, writer);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Fills a ContinuationBonus from fields 1 to 3, in any order. Missing fields keep their
        /// constructed values and other numbers are kept as extension data.
        /// </summary>
        private static Quanonia.ContinuationBonus Read(Quanonia.ContinuationBonus value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.ContinuationBonus();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                switch (field) {
                    case 1:
                        value.id = reader.ReadInt64();
                        break;
                    case 2:
                        value.seq_id = reader.ReadInt64();
                        break;
                    case 3:
                        value.reward_id = reader.ReadInt64();
                        break;
                    default:
                        // Unknown numbers land here, including fields a newer schema may add, so
                        // they are not lost when the record is written back.
                        reader.AppendExtensionData(value);
                        break;
                }
            }
            // An empty message still produces a ContinuationBonus object rather than null.
            if (value == null) {
                value = new Quanonia.ContinuationBonus();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Same list layout as the constant list: each bonus becomes a field-1, length-delimited
        /// entry, written through the ContinuationBonus overload above.
        /// </summary>
        private static void Write(Quanonia.ContinuationBonusList value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.ContinuationBonusList)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ContinuationBonusList), value.GetType());
            }
            System.Collections.Generic.List<Quanonia.ContinuationBonus> items = value.list;
            if (items != null) {
                foreach (Quanonia.ContinuationBonus item in items) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    // The token links the StartSubItem and EndSubItem of this one element and must
                    // not be reused across iterations.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Reads ContinuationBonusList elements from runs of field 1. A field-1 run that restarts
        /// after some other field enters this branch again through the outer loop.
        /// </summary>
        private static Quanonia.ContinuationBonusList Read(Quanonia.ContinuationBonusList value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.ContinuationBonusList();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                if (field == 1) {
                    System.Collections.Generic.List<Quanonia.ContinuationBonus> items = value.list;
                    if (items == null) {
                        items = new System.Collections.Generic.List<Quanonia.ContinuationBonus>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element is read inside its own sub-item, so the element reader's
                        // loop stops at that element's end and not at the end of the whole list.
                        Quanonia.ContinuationBonus item = Read((Quanonia.ContinuationBonus)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                } else {
                    reader.AppendExtensionData(value);
                }
            }
            if (value == null) {
                value = new Quanonia.ContinuationBonusList();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes a DefaultName. id uses key 0x08 and name uses key 0x12. A null or empty name
        /// writes nothing, so both cases read back as whatever name the object is constructed with.
        /// </summary>
        private static void Write(Quanonia.DefaultName value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.DefaultName)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.DefaultName), value.GetType());
            }
            long id = value.id;
            if (id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(id, writer);
            }
            string name = value.name;
            // IsNullOrEmpty covers both null and "" in one check. An empty string therefore never
            // appears on the wire for this field.
            if (!string.IsNullOrEmpty(name)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Fills a DefaultName from fields 1 and 2. A null string from the reader does not
        /// overwrite the existing name.
        /// </summary>
        private static Quanonia.DefaultName Read(Quanonia.DefaultName value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.DefaultName();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                switch (field) {
                    case 1:
                        value.id = reader.ReadInt64();
                        break;
                    case 2:
                        string name = reader.ReadString();
                        if (name != null) {
                            value.name = name;
                        }
                        break;
                    default:
                        reader.AppendExtensionData(value);
                        break;
                }
            }
            // As with the other readers, a message with no fields still returns a new instance.
            if (value == null) {
                value = new Quanonia.DefaultName();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes DefaultNameList elements as field-1 sub-messages. Extension data follows after
        /// all the elements.
        /// </summary>
        private static void Write(Quanonia.DefaultNameList value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.DefaultNameList)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.DefaultNameList), value.GetType());
            }
            System.Collections.Generic.List<Quanonia.DefaultName> items = value.list;
            if (items != null) {
                foreach (Quanonia.DefaultName item in items) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Collects DefaultName elements from consecutive field-1 entries. Every other field number
        /// is stored as extension data on the list object.
        /// </summary>
        private static Quanonia.DefaultNameList Read(Quanonia.DefaultNameList value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.DefaultNameList();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                if (field == 1) {
                    System.Collections.Generic.List<Quanonia.DefaultName> items = value.list;
                    if (items == null) {
                        items = new System.Collections.Generic.List<Quanonia.DefaultName>();
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // A null seed forces a new DefaultName per entry, which the element reader
                        // creates on its first field or at its end.
                        Quanonia.DefaultName item = Read((Quanonia.DefaultName)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                } else {
                    reader.AppendExtensionData(value);
                }
            }
            if (value == null) {
                value = new Quanonia.DefaultNameList();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes the thirteen Encore fields in ascending field order. Twelve of them are varints
        /// and field 4 is a length-delimited string. All numbers are at most 13, so each key fits
        /// in one byte; for example, field 12 is 0x60 and field 13 is 0x68.
        /// </summary>
        private static void Write(Quanonia.Encore value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.Encore)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Encore), value.GetType());
            }
            long id = value.id;
            if (id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(id, writer);
            }
            long featureId = value.feature_id;
            if (featureId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(featureId, writer);
            }
            long type = value.type;
            if (type != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(type, writer);
            }
            string name = value.name;
            if (!string.IsNullOrEmpty(name)) {
                // Key 0x22 (4 << 3 | 2) marks the name as length-delimited. It is skipped when
                // null or empty, just as the DefaultName writer does.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            long appearanceTime = value.appearance_time;
            if (appearanceTime != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(appearanceTime, writer);
            }
            // Each reward-id field follows the same rule as the other integers: 0 is omitted, and
            // any non-zero value, including a negative one, is written.
            long firstClearRewardId = value.firstclear_reward_id;
            if (firstClearRewardId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(firstClearRewardId, writer);
            }
            long rankSRewardId = value.rank_s_reward_id;
            if (rankSRewardId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(rankSRewardId, writer);
            }
            long clearRewardId = value.clear_reward_id;
            if (clearRewardId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(clearRewardId, writer);
            }
            long dropReward1Id = value.drop_reward1_id;
            if (dropReward1Id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(dropReward1Id, writer);
            }
            long dropReward2Id = value.drop_reward2_id;
            if (dropReward2Id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(dropReward2Id, writer);
            }
            long dropReward3Id = value.drop_reward3_id;
            if (dropReward3Id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(dropReward3Id, writer);
            }
            long exp = value.exp;
            if (exp != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(exp, writer);
            }
            long cardExp = value.card_exp;
            if (cardExp != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(cardExp, writer);
            }
            // Extension data is appended last, after field 13.
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Fills an Encore from fields 1 to 13, in whatever order they arrive. Fields that are
        /// absent keep the instance's current values, and numbers above 13 or below 1 go to
        /// extension data.
        /// </summary>
        private static Quanonia.Encore Read(Quanonia.Encore value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.Encore();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                switch (field) {
                    case 1:
                        value.id = reader.ReadInt64();
                        break;
                    case 2:
                        value.feature_id = reader.ReadInt64();
                        break;
                    case 3:
                        value.type = reader.ReadInt64();
                        break;
                    case 4:
                        // The name is assigned only when ReadString returns a non-null string;
                        // otherwise the previous name is kept.
                        string name = reader.ReadString();
                        if (name != null) {
                            value.name = name;
                        }
                        break;
                    case 5:
                        value.appearance_time = reader.ReadInt64();
                        break;
                    case 6:
                        value.firstclear_reward_id = reader.ReadInt64();
                        break;
                    case 7:
                        value.rank_s_reward_id = reader.ReadInt64();
                        break;
                    case 8:
                        value.clear_reward_id = reader.ReadInt64();
                        break;
                    case 9:
                        value.drop_reward1_id = reader.ReadInt64();
                        break;
                    case 10:
                        value.drop_reward2_id = reader.ReadInt64();
                        break;
                    case 11:
                        value.drop_reward3_id = reader.ReadInt64();
                        break;
                    case 12:
                        value.exp = reader.ReadInt64();
                        break;
                    case 13:
                        value.card_exp = reader.ReadInt64();
                        break;
                    default:
                        reader.AppendExtensionData(value);
                        break;
                }
            }
            // An Encore message with no fields still returns a default instance, never null.
            if (value == null) {
                value = new Quanonia.Encore();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes an EncoreAppear: seven 64-bit varint fields numbered 1 to 7, each omitted when 0.
        /// The values are written exactly as stored, with no scaling or range checks.
        /// </summary>
        private static void Write(Quanonia.EncoreAppear value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.EncoreAppear)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.EncoreAppear), value.GetType());
            }
            long id = value.id;
            if (id != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(id, writer);
            }
            long featureId = value.feature_id;
            if (featureId != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(featureId, writer);
            }
            long streak = value.streak;
            if (streak != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(streak, writer);
            }
            // encore_probability and the three weights are plain integers on the wire. A weight of
            // 0 is indistinguishable from a missing weight once read back.
            long encoreProbability = value.encore_probability;
            if (encoreProbability != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(encoreProbability, writer);
            }
            long normalWeight = value.normal_weight;
            if (normalWeight != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(normalWeight, writer);
            }
            long specialWeight = value.special_weight;
            if (specialWeight != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(specialWeight, writer);
            }
            long secretWeight = value.secret_weight;
            if (secretWeight != 0L) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(secretWeight, writer);
            }
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
        /// <summary>
        /// Fills an EncoreAppear from fields 1 to 7. As with the other records, a repeated field
        /// number keeps only its last value.
        /// </summary>
        private static Quanonia.EncoreAppear Read(Quanonia.EncoreAppear value, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (value == null) {
                    value = new Quanonia.EncoreAppear();
                    ProtoBuf.ProtoReader.NoteObject(value, reader);
                }
                switch (field) {
                    case 1:
                        value.id = reader.ReadInt64();
                        break;
                    case 2:
                        value.feature_id = reader.ReadInt64();
                        break;
                    case 3:
                        value.streak = reader.ReadInt64();
                        break;
                    case 4:
                        value.encore_probability = reader.ReadInt64();
                        break;
                    case 5:
                        value.normal_weight = reader.ReadInt64();
                        break;
                    case 6:
                        value.special_weight = reader.ReadInt64();
                        break;
                    case 7:
                        value.secret_weight = reader.ReadInt64();
                        break;
                    default:
                        reader.AppendExtensionData(value);
                        break;
                }
            }
            // With no fields present, a fresh EncoreAppear is created and registered before it is
            // returned.
            if (value == null) {
                value = new Quanonia.EncoreAppear();
                ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            return value;
        }
        /// <summary>
        /// Writes EncoreAppearList elements as field-1 length-delimited entries through the
        /// EncoreAppear writer. The element count is not written anywhere; it is implied by how
        /// many entries appear.
        /// </summary>
        private static void Write(Quanonia.EncoreAppearList value, ProtoBuf.ProtoWriter writer) {
            if (value.GetType() != typeof(Quanonia.EncoreAppearList)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.EncoreAppearList), value.GetType());
            }
            System.Collections.Generic.List<Quanonia.EncoreAppear> items = value.list;
            if (items != null) {
                foreach (Quanonia.EncoreAppear item in items) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // The element is written between the matching StartSubItem and EndSubItem
                    // calls, so its fields fall inside this entry's length prefix.
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            // The list's own extension data comes after all of the elements.
            ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
        }
    }
