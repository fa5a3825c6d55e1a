/*
 * Reads and writes a group of message types through protobuf-net's low-level ProtoReader and
 * ProtoWriter, using static Read and Write overloads picked by the static type of their first
 * argument. Each Read loops over field headers, creates its target on the first field when none
 * was passed in, fills it field by field, and enters nested messages by bracketing a call to
 * another overload with StartSubItem and EndSubItem. Each Write checks the exact runtime type,
 * writes only non-default scalars and non-null nested or repeated values under fixed field
 * numbers, then appends stored unknown fields.
 */
using System;
using System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
        public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
        {
            /// <summary>
            /// Builds or fills a Profile from the current message. Passing an existing instance
            /// merges the fields on the wire into it, and passing null makes a new one. Scalars
            /// overwrite, nested messages merge into the current value, and unknown field numbers
            /// go to extension data. The result is never null, even for an empty message.
            /// </summary>
            private static global::Proto.Profile Read(global::Proto.Profile  value, global::ProtoBuf.ProtoReader source)
            {
                int fieldNumber;
                // ReadFieldHeader yields the next field number and returns 0 at the end of the
                // current message or sub-item, which ends the loop. The wire type it read stays
                // inside the reader for the Read call that follows.
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    
                    switch(fieldNumber)
                    {
                        
                        case 1:
                        {
                        // Every case starts this way, so the object is allocated only once a field
                        // is actually seen. NoteObject registers the fresh instance with the
                        // reader right after creation, before any of its fields are read.
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // Fields 1, 2, 6, 7, 10, 11 and 14 to 17 each read a 64-bit integer. A
                        // repeated occurrence of the same field overwrites the earlier value, so
                        // the last one on the wire wins.
                        value.uid = source.ReadInt64();
                        break;
                        }

                        case 2:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.level = source.ReadInt64();
                        break;
                        }

                        case 3:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // The string is stored only when ReadString gives a non-null result;
                        // otherwise the nickname already in the object stays. Fields 4, 5 and 13
                        // follow the same rule for lastname, firstname and comment.
                        var nonNullref =source.ReadString();
                        if(nonNullref != null){
                        value.nickname = nonNullref;}
                        break;
                        }

                        case 4:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        var nonNullref =source.ReadString();
                        if(nonNullref != null){
                        value.lastname = nonNullref;}
                        break;
                        }

                        case 5:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        var nonNullref =source.ReadString();
                        if(nonNullref != null){
                        value.firstname = nonNullref;}
                        break;
                        }

                        case 6:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.follow = source.ReadInt64();
                        break;
                        }

                        case 7:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.block = source.ReadInt64();
                        break;
                        }

                        case 8:
                        {
                        // Field 8 is a nested message. After the object check, StartSubItem enters
                        // its length-delimited body, the Dorvatro.Member overload merges it into
                        // the current oshimen (or builds one when that is null), and EndSubItem
                        // returns the reader to the outer message.
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };var __subtype0 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref =Read(value.oshimen, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype0, source);
                        {
                        // The merged object replaces oshimen only when non-null, so a null result
                        // never clears an existing member.
                        global::Dorvatro.Member nonNullref2 =nonNullref;if(nonNullref2 != null){
                        value.oshimen = nonNullref2;}};
                        break;
                        }

                        case 9:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // Field 9 is repeated. When dear_point already holds a list, new entries
                        // are added after its existing ones, so merging into a filled Profile
                        // extends rather than replaces that list.
                        var list = value.dear_point;
                        if(list == null) {list = new global::System.Collections.Generic.List<global::Proto.Profile.DearPointEntry>();};
                        int readFieldNumber = source.FieldNumber; /* preload field-number so we can see subsequent message chunks of the same type */
                        // A do-while is needed because the outer ReadFieldHeader has already
                        // consumed the header of the first entry; the body must read that entry
                        // before looking for another header.
                        do {{
                        // Each element is read from scratch. The null argument, cast to
                        // DearPointEntry, both picks the DearPointEntry overload and makes it
                        // create a new entry rather than merge into an old one.
                        global::System.Collections.Generic.List<global::Proto.Profile.DearPointEntry> listValue =list;var __subtype1 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref =Read((global::Proto.Profile.DearPointEntry)null, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype1, source);
                        {
                        // TryReadFieldHeader consumes the next header only when it carries the
                        // same field number, so a run of consecutive field 9 entries is read in
                        // this one pass. A different number is left for the outer loop, and a
                        // later, non-adjacent field 9 re-enters this case.
                        global::Proto.Profile.DearPointEntry nonNullref2 =nonNullref;listValue.Add(nonNullref2);}}} while (source.TryReadFieldHeader(readFieldNumber));
                        break;
                        }

                        case 10:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.dear_point_rank = source.ReadInt64();
                        break;
                        }

                        case 11:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.dear_point_all = source.ReadInt64();
                        break;
                        }

                        case 12:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // Field 12 repeats the same list pattern for UnitCard entries, each read
                        // into a new instance through the UnitCard overload.
                        var list = value.unit;
                        if(list == null) {list = new global::System.Collections.Generic.List<global::Proto.UnitCard>();};
                        int readFieldNumber = source.FieldNumber; /* preload field-number so we can see subsequent message chunks of the same type */
                        do {{
                        global::System.Collections.Generic.List<global::Proto.UnitCard> listValue =list;var __subtype2 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref =Read((global::Proto.UnitCard)null, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype2, source);
                        {
                        global::Proto.UnitCard nonNullref2 =nonNullref;listValue.Add(nonNullref2);}}} while (source.TryReadFieldHeader(readFieldNumber));
                        break;
                        }

                        case 13:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        var nonNullref =source.ReadString();
                        if(nonNullref != null){
                        value.comment = nonNullref;}
                        break;
                        }

                        case 14:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.story = source.ReadInt64();
                        break;
                        }

                        case 15:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.voice = source.ReadInt64();
                        break;
                        }

                        case 16:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.picture = source.ReadInt64();
                        break;
                        }

                        case 17:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.movie = source.ReadInt64();
                        break;
                        }

                        // Any field number without a case, such as 18, is passed to
                        // AppendExtensionData, which keeps the raw field with the object. The
                        // Write methods here end with ProtoWriter.AppendExtensionData, which is
                        // how such fields can be written back out.
                        default:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                            source.AppendExtensionData(value);
                        break;
                        }
                    }
                }
                // An empty message or sub-item never enters the loop, so an empty instance is
                // created here. This is why the list loops above can add the result without a null
                // check.
                if(value == null) {
                        value = new global::Proto.Profile();
                         global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        };
                return value;
            }


            /// <summary>
            /// Writes a DearPointEntry as two optional varint fields: key as field 1 and value as
            /// field 2.
            /// </summary>
            private static void Write(global::Proto.Profile.DearPointEntry  value, global::ProtoBuf.ProtoWriter dest)
            {
                // Only the exact type is accepted; a derived instance is routed to
                // ThrowUnexpectedSubtype. value must not be null, since GetType is called on it
                // first.
                if(value.GetType() != typeof(global::Proto.Profile.DearPointEntry))
                { ThrowUnexpectedSubtype(typeof(global::Proto.Profile.DearPointEntry), value.GetType()); }

                global::System.Int64 key = value.key;
                // Zero is the default and is skipped, so key 0 produces no bytes and a reader
                // leaves the field as the target already holds it. Key 5 produces header byte 8
                // (field 1 shifted left by 3, wire type 0) and then the varint 5.
                if(key != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(key, dest);
                }
                // The local is named value1 because value is already the parameter. Field 2
                // follows the same zero-skipping rule, and a negative value such as -1 still goes
                // out as a ten-byte varint.
                global::System.Int64 value1 = value.value;
                if(value1 != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(value1, dest);
                }
                // Writes any unknown fields held in the object's extension data after the known
                // ones, which is how fields captured by a Read's default branch reach the output
                // again.
                global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
            }
            /// <summary>
            /// Reads a DearPointEntry. Both fields are plain varints, so a repeated key or value on
            /// the wire overwrites the previous one, and an absent one keeps the instance's current
            /// value.
            /// </summary>
            private static global::Proto.Profile.DearPointEntry Read(global::Proto.Profile.DearPointEntry  value, global::ProtoBuf.ProtoReader source)
            {
                int fieldNumber;
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    
                    switch(fieldNumber)
                    {
                        
                        case 1:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile.DearPointEntry();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.key = source.ReadInt64();
                        break;
                        }

                        case 2:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile.DearPointEntry();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.value = source.ReadInt64();
                        break;
                        }

                        default:
                        {
                        if(value == null) {
                                 value = new global::Proto.Profile.DearPointEntry();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                            source.AppendExtensionData(value);
                        break;
                        }
                    }
                }
                // Elements of the dear_point list are always read with a null argument. An entry
                // whose key and value were both 0, and so both skipped on write, arrives as an
                // empty body and is still created here with default fields.
                if(value == null) {
                        value = new global::Proto.Profile.DearPointEntry();
                         global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        };
                return value;
            }


            /// <summary>
            /// Writes a PuzzleCard: a nested card at field 2, two varint experience values at
            /// fields 3 and 4, and each bonus string at field 5. No field 1 is written.
            /// </summary>
            private static void Write(global::Proto.PuzzleCard  value, global::ProtoBuf.ProtoWriter dest)
            {
                if(value.GetType() != typeof(global::Proto.PuzzleCard))
                { ThrowUnexpectedSubtype(typeof(global::Proto.PuzzleCard), value.GetType()); }

                // The nested card is written only when present, as a length-delimited field.
                // StartSubItem opens the sub-item, the Dorvatro.Card overload writes the body, and
                // EndSubItem closes it so the length prefix matches the body.
                global::Dorvatro.Card nullableref = value.card;
                {global::Dorvatro.Card nonNullref = nullableref;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                global::System.Int64 base_exp = value.base_exp;
                // A base_exp of 0 is omitted like every other zero scalar here. A value of 100
                // goes out as the field 3 header followed by the varint 100.
                if(base_exp != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(base_exp, dest);
                }
                global::System.Int64 vip_exp = value.vip_exp;
                if(vip_exp != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(vip_exp, dest);
                }
                // Each string in bonus gets its own field 5 header, in list order. A null list
                // writes nothing, as does an empty one, so a reader cannot tell the two apart.
                var list0 = value.bonus;
                if(list0 != null) { foreach(var item in list0) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest); ProtoBuf.ProtoWriter.WriteString(item, dest); } }
                ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
            }
            /// <summary>
            /// Reads a PuzzleCard, merging into value when one is passed. There is no case 1, so a
            /// field 1 on the wire is handled by the default branch like any other unknown field.
            /// </summary>
            private static global::Proto.PuzzleCard Read(global::Proto.PuzzleCard  value, global::ProtoBuf.ProtoReader source)
            {
                int fieldNumber;
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    
                    switch(fieldNumber)
                    {
                        
                        case 2:
                        {
                        // Field 2 merges the nested message into the existing card, or builds one
                        // when card is null, between StartSubItem and EndSubItem. The result
                        // replaces card only when it is non-null.
                        if(value == null) {
                                 value = new global::Proto.PuzzleCard();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };var __subtype0 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref = Read(value.card, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype0, source);
                        {
                        global::Dorvatro.Card nonNullref2 = nonNullref;if(nonNullref2 != null){
                        value.card = nonNullref2;}};
                        break;
                        }

                        case 3:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleCard();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // base_exp and vip_exp simply overwrite. A value absent on the wire stays
                        // as it was, which, together with the writer's zero-skipping, means 0 on a
                        // fresh instance.
                        value.base_exp = source.ReadInt64();
                        break;
                        }

                        case 4:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleCard();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        value.vip_exp = source.ReadInt64();
                        break;
                        }

                        case 5:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleCard();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // bonus is read with the same consecutive-run loop as the lists in
                        // Profile. When bonus already holds a list, the new strings are added
                        // after the ones it has.
                        var list = value.bonus;
                        if(list == null) {list = new global::System.Collections.Generic.List<string>();};
                        int readFieldNumber = source.FieldNumber; /* preload field-number so we can see subsequent message chunks of the same type */
                        do {{
                        // Each ReadString result is added as returned, with no null check, unlike
                        // the single string fields of Profile.
                        global::System.Collections.Generic.List<string> listValue =list;listValue.Add(source.ReadString());}} while (source.TryReadFieldHeader(readFieldNumber));
                        break;
                        }

                        default:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleCard();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                            source.AppendExtensionData(value);
                        break;
                        }
                    }
                }
                if(value == null) {
                        value = new global::Proto.PuzzleCard();
                         global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        };
                return value;
            }


            /// <summary>
            /// Writes a PuzzleHelper: an optional stored_data message at field 1, followed by every
            /// entry of helpers as its own nested ListUser message at field 2.
            /// </summary>
            private static void Write(global::Proto.PuzzleHelper  value, global::ProtoBuf.ProtoWriter dest)
            {
                if(value.GetType() != typeof(global::Proto.PuzzleHelper))
                { ThrowUnexpectedSubtype(typeof(global::Proto.PuzzleHelper), value.GetType()); }

                global::Proto.StoredData nullableref = value.stored_data;
                {global::Proto.StoredData nonNullref = nullableref;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                var list0 = value.helpers;
                // Each helper gets its own header and length-delimited body, so three helpers
                // produce three field 2 entries in list order rather than one combined block.
                if(list0 != null) { foreach(var item in list0) { ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
            }
            /// <summary>
            /// Reads a PuzzleHelper, merging stored_data into any existing StoredData and appending
            /// helpers, each read into a new ListUser.
            /// </summary>
            private static global::Proto.PuzzleHelper Read(global::Proto.PuzzleHelper  value, global::ProtoBuf.ProtoReader source)
            {
                int fieldNumber;
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    
                    switch(fieldNumber)
                    {
                        
                        case 1:
                        {
                        // stored_data is merged in place: the current value is passed to the
                        // StoredData overload, and a non-null result replaces the field.
                        if(value == null) {
                                 value = new global::Proto.PuzzleHelper();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };var __subtype0 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref = Read(value.stored_data, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype0, source);
                        {
                        global::Proto.StoredData nonNullref2 = nonNullref;if(nonNullref2 != null){
                        value.stored_data = nonNullref2;}};
                        break;
                        }

                        case 2:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleHelper();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                        // Same list pattern as in Profile: consecutive field 2 entries are
                        // consumed together, each into a new ListUser created by passing null.
                        var list = value.helpers;
                        if(list == null) {list = new global::System.Collections.Generic.List<global::Proto.ListUser>();};
                        int readFieldNumber = source.FieldNumber; /* preload field-number so we can see subsequent message chunks of the same type */
                        do {{
                        global::System.Collections.Generic.List<global::Proto.ListUser> listValue =list;var __subtype1 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref =Read((global::Proto.ListUser)null, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype1, source);
                        {
                        global::Proto.ListUser nonNullref2 =nonNullref;listValue.Add(nonNullref2);}}} while (source.TryReadFieldHeader(readFieldNumber));
                        break;
                        }

                        default:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleHelper();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                            source.AppendExtensionData(value);
                        break;
                        }
                    }
                }
                if(value == null) {
                        value = new global::Proto.PuzzleHelper();
                         global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        };
                return value;
            }


            /// <summary>
            /// Writes a PuzzleRanking as up to three nested messages: stored_data at field 1,
            /// leader at 2 and friend at 3. Each is skipped when null.
            /// </summary>
            private static void Write(global::Proto.PuzzleRanking  value, global::ProtoBuf.ProtoWriter dest)
            {
                if(value.GetType() != typeof(global::Proto.PuzzleRanking))
                { ThrowUnexpectedSubtype(typeof(global::Proto.PuzzleRanking), value.GetType()); }

                global::Proto.StoredData nullableref = value.stored_data;
                {global::Proto.StoredData nonNullref = nullableref;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                // leader and friend share the Ranking type and the same Write overload. Only the
                // field number, 2 or 3, tells a reader which field the body belongs to.
                global::Proto.Ranking nullableref2 = value.leader;
                {global::Proto.Ranking nonNullref = nullableref2;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                global::Proto.Ranking nullableref3 = value.friend;
                {global::Proto.Ranking nonNullref = nullableref3;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
            }
            /// <summary>
            /// Reads a PuzzleRanking. Each of its three fields is a nested message merged into the
            /// current field value, so two separate field 2 entries on the wire combine into one
            /// leader rather than the second replacing the first.
            /// </summary>
            private static global::Proto.PuzzleRanking Read(global::Proto.PuzzleRanking  value, global::ProtoBuf.ProtoReader source)
            {
                int fieldNumber;
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    
                    switch(fieldNumber)
                    {
                        
                        case 1:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleRanking();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };var __subtype0 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref = Read(value.stored_data, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype0, source);
                        {
                        global::Proto.StoredData nonNullref2 = nonNullref;if(nonNullref2 != null){
                        value.stored_data = nonNullref2;}};
                        break;
                        }

                        case 2:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleRanking();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };var __subtype1 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref = Read(value.leader, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype1, source);
                        {
                        global::Proto.Ranking nonNullref2 = nonNullref;if(nonNullref2 != null){
                        value.leader = nonNullref2;}};
                        break;
                        }

                        case 3:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleRanking();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };var __subtype2 = global::ProtoBuf.ProtoReader.StartSubItem(source);var nonNullref = Read(value.friend, source);global::ProtoBuf.ProtoReader.EndSubItem(__subtype2, source);
                        {
                        global::Proto.Ranking nonNullref2 = nonNullref;if(nonNullref2 != null){
                        value.friend = nonNullref2;}};
                        break;
                        }

                        default:
                        {
                        if(value == null) {
                                 value = new global::Proto.PuzzleRanking();
                                  global::ProtoBuf.ProtoReader.NoteObject(value, source);
                                 };
                            source.AppendExtensionData(value);
                        break;
                        }
                    }
                }
                if(value == null) {
                        value = new global::Proto.PuzzleRanking();
                         global::ProtoBuf.ProtoReader.NoteObject(value, source);
                        };
                return value;
            }


            /// <summary>
            /// Writes a PuzzleResult in field-number order, 1 to 14: the stored_data message, the
            /// new_record flag and score, six repeated reward lists, player level and experience,
            /// the unit list, one helper and an event result, and then extension data.
            /// </summary>
            private static void Write(global::Proto.PuzzleResult  value, global::ProtoBuf.ProtoWriter dest)
            {
                if(value.GetType() != typeof(global::Proto.PuzzleResult))
                { ThrowUnexpectedSubtype(typeof(global::Proto.PuzzleResult), value.GetType()); }

                global::Proto.StoredData nullableref = value.stored_data;
                {global::Proto.StoredData nonNullref = nullableref;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                // Only true is written, as the field 2 header with wire type Variant followed by
                // the single byte 1. false is the default and produces nothing.
                global::System.Boolean new_record = value.new_record;
                if(new_record != default(global::System.Boolean))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteBoolean(new_record, dest);
                }
                global::System.Int64 score = value.score;
                if(score != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(score, dest);
                }
                // Fields 4 to 9 are six separate repeated message lists. Each item is written with
                // its own header and length prefix through the overload for the list's element
                // type, and a null or empty list writes nothing.
                var list0 = value.stage_clear_reward;
                if(list0 != null) { foreach(var item in list0) { ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                var list1 = value.stage_drop_reward;
                if(list1 != null) { foreach(var item in list1) { ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                var list2 = value.stage_first_clear_reward;
                if(list2 != null) { foreach(var item in list2) { ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                var list3 = value.stage_rank_s_reward;
                if(list3 != null) { foreach(var item in list3) { ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                var list4 = value.chapter_perfect_reward;
                if(list4 != null) { foreach(var item in list4) { ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                var list5 = value.chapter_complete_reward;
                if(list5 != null) { foreach(var item in list5) { ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                // player_level and player_exp follow the zero-skipping rule, so on the wire a
                // level of 0 cannot be told apart from an unset one.
                global::System.Int64 player_level = value.player_level;
                if(player_level != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(player_level, dest);
                }
                global::System.Int64 player_exp = value.player_exp;
                if(player_exp != default(global::System.Int64))
                {
 global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
 global::ProtoBuf.ProtoWriter.WriteInt64(player_exp, dest);
                }
                // Each unit item is written at field 12 with one header per item, through the
                // overload for its element type.
                var list6 = value.unit;
                if(list6 != null) { foreach(var item in list6) { ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest); } }
                // helper here is a single ListUser at field 13, written only when non-null, unlike
                // the helpers list of PuzzleHelper.
                global::Proto.ListUser nullableref2 = value.helper;
                {global::Proto.ListUser nonNullref = nullableref2;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                // event_result goes out as a nested EventPuzzleResult at field 14, the highest
                // field number written here.
                global::Proto.EventPuzzleResult nullableref3 = value.event_result;
                {global::Proto.EventPuzzleResult nonNullref = nullableref3;if(nonNullref != null){ global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);var tok0 = ProtoBuf.ProtoWriter.StartSubItem(nonNullref, dest); Write(nonNullref, dest); ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);}}
                // Unknown fields kept from an earlier read are appended after field 14, so they
                // follow all known fields on the wire.
                ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
            }
        }
