public sealed partial class ProtoSerializer
  : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes an AdventureResourceEntry as a key/value pair. Field 1 holds the string key and field
    /// 2 holds a nested AdventureResource message. obj must be non-null, because the first step
    /// calls GetType on it.
    /// </summary>
    private static void Write(Quanonia.All.AdventureResourceEntry obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance is rejected through
        // ThrowUnexpectedSubtype, because this method writes only the fields listed here and would
        // silently drop anything a subclass adds.
        if (obj.GetType() != typeof(Quanonia.All.AdventureResourceEntry))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.All.AdventureResourceEntry), obj.GetType());
        string key = obj.key;
        // Null and empty keys are both left out of the stream. A reader then sees no field 1 and
        // keeps whatever key its target already holds.
        if (key != null && key != "")
        {
            // Field 1 with wire type String gives the tag byte 0x0A ((1 << 3) | 2). The UTF-8
            // length and the key's bytes follow it.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(key, writer);
        }
        Quanonia.AdventureResource value = obj.value;
        // A null value writes nothing for field 2. A non-null value is always written, even when
        // all its own fields are defaults, and then appears as a zero-length sub-message.
        if (value != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            // StartSubItem and EndSubItem bracket the nested message so the writer can put a
            // length prefix in front of its bytes. Each token must be closed on the same writer
            // before the next field header is written.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
            // Overload resolution on the static type Quanonia.AdventureResource selects that
            // type's own Write method, not this one.
            Write(value, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Fields that Read kept as unknown, in its else branch, are written back after the known
        // fields. A read/write round trip therefore keeps field numbers this class does not
        // handle.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an AdventureResourceEntry and merges it into obj. If obj is non-null, only the fields
    /// present in the stream overwrite its members. If obj is null, a new instance is created. The
    /// method never returns null.
    /// </summary>
    private static Quanonia.All.AdventureResourceEntry Read(Quanonia.All.AdventureResourceEntry obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends
        // the loop. Any other value is the number of the field whose payload comes next.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                // The instance is created on the first field and registered with NoteObject before
                // its contents are read. The block repeats in every branch because any field
                // number may arrive first.
                if (obj == null)
                {
                    Quanonia.All.AdventureResourceEntry newObject = new Quanonia.All.AdventureResourceEntry();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                // If field 1 appears more than once, each occurrence overwrites the key, so the
                // last one read wins.
                string key = reader.ReadString();
                if (key != null) obj.key = key;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    Quanonia.All.AdventureResourceEntry newObject0 = new Quanonia.All.AdventureResourceEntry();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                // The current value is passed to the nested Read, so an existing value or a
                // repeated field 2 is merged into rather than replaced. A null existing value lets
                // the nested Read create a new one.
                Quanonia.AdventureResource existing = obj.value;
                // StartSubItem reads the length prefix and limits the nested Read to that many
                // bytes. EndSubItem then restores the outer bounds, so the two calls must stay
                // paired around the nested Read.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Quanonia.AdventureResource value = Read(existing, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (value != null) obj.value = value;
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.All.AdventureResourceEntry newObject1 = new Quanonia.All.AdventureResourceEntry();
                    ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
                    obj = newObject1;
                }
                // Field numbers other than 1 and 2 are stored in the entry's extension data rather
                // than dropped. This is what lets Write emit them again later.
                reader.AppendExtensionData(obj);
            }
        }
        // An empty message, such as a zero-length sub-message, never enters the loop. The object
        // is created here so callers always get a non-null result.
        if (obj == null)
        {
            Quanonia.All.AdventureResourceEntry newObject2 = new Quanonia.All.AdventureResourceEntry();
            ProtoBuf.ProtoReader.NoteObject(newObject2, reader);
            obj = newObject2;
        }
        return obj;
    }
    /// <summary>
    /// Writes an Ap record in ascending field order. id, recover_amount and price go out as varint
    /// int64 fields 1, 4 and 5. name and product_id go out as string fields 2 and 3. Extension data
    /// comes last.
    /// </summary>
    private static void Write(Quanonia.Ap obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.Ap))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Ap), obj.GetType());
        long id = obj.id;
        // Zero is the default and adds no bytes. For example, id 300 is written as tag 0x08
        // followed by the varint bytes 0xAC 0x02. A negative id becomes a 10-byte varint, because
        // Variant int64 uses no zigzag encoding.
        if (id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        string name = obj.name;
        // Like the key of AdventureResourceEntry, a null or empty name is omitted, so the two
        // cannot be told apart after a read.
        if (name != null && name != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        string productId = obj.product_id;
        // product_id follows the same rule: only a non-empty string produces field 3 with tag byte
        // 0x1A.
        if (productId != null && productId != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(productId, writer);
        }
        long recoverAmount = obj.recover_amount;
        // A recover_amount of 0 is skipped. Reading back into a fresh Ap still yields 0, but
        // reading into an existing Ap leaves its previous amount in place.
        if (recoverAmount != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(recoverAmount, writer);
        }
        long price = obj.price;
        // price is handled like id and recover_amount: written as field 5 (tag 0x28) only when
        // non-zero.
        if (price != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(price, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an Ap, merging into obj when it is given and creating one otherwise. Only the fields
    /// present in the stream are assigned. For example, a stream containing only field 5 = 40
    /// changes price and leaves id, name, product_id and recover_amount as they were.
    /// </summary>
    private static Quanonia.Ap Read(Quanonia.Ap obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.Ap newObject = new Quanonia.Ap();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                // The value is assigned without a check, so an explicit zero in the stream does
                // overwrite a non-zero id. An absent field 1 leaves the id untouched.
                long id = reader.ReadInt64();
                obj.id = id;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    Quanonia.Ap newObject0 = new Quanonia.Ap();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                string name = reader.ReadString();
                // The returned string replaces name. A repeated field 2 leaves the last value
                // read.
                if (name != null) obj.name = name;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    Quanonia.Ap newObject1 = new Quanonia.Ap();
                    ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
                    obj = newObject1;
                }
                // Field 3 is read the same way as field 2 and stored in product_id.
                string productId = reader.ReadString();
                if (productId != null) obj.product_id = productId;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    Quanonia.Ap newObject2 = new Quanonia.Ap();
                    ProtoBuf.ProtoReader.NoteObject(newObject2, reader);
                    obj = newObject2;
                }
                // A varint larger than the long range, or a wire type other than Variant for field
                // 4, is handled by the reader, not by this method.
                long recoverAmount = reader.ReadInt64();
                obj.recover_amount = recoverAmount;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    Quanonia.Ap newObject3 = new Quanonia.Ap();
                    ProtoBuf.ProtoReader.NoteObject(newObject3, reader);
                    obj = newObject3;
                }
                // price receives field 5 unconditionally, as id and recover_amount do.
                long price = reader.ReadInt64();
                obj.price = price;
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.Ap newObject4 = new Quanonia.Ap();
                    ProtoBuf.ProtoReader.NoteObject(newObject4, reader);
                    obj = newObject4;
                }
                // Unrecognised field numbers, for example a future field 6, are appended to
                // extension data so Write can re-emit them after field 5.
                reader.AppendExtensionData(obj);
            }
        }
        // An Ap sub-message with no fields still becomes a non-null Ap with default members, so
        // list readers never add null elements.
        if (obj == null)
        {
            Quanonia.Ap newObject5 = new Quanonia.Ap();
            ProtoBuf.ProtoReader.NoteObject(newObject5, reader);
            obj = newObject5;
        }
        return obj;
    }
    /// <summary>
    /// Writes an ApList as a series of field 1 entries, one length-delimited Ap message per
    /// element, in list order. A null list and an empty list both write no field 1, so they read
    /// back the same way.
    /// </summary>
    private static void Write(Quanonia.ApList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.ApList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ApList), obj.GetType());
        System.Collections.Generic.List<Quanonia.Ap> list = obj.list;
        if (list != null)
        {
            // Each element must be non-null, because the nested Write calls GetType on it.
            // Elements are never written packed: each gets its own header.
            foreach (Quanonia.Ap item in list)
            {
                // Every element repeats the tag byte 0x0A. Three elements produce three
                // header-plus-length-plus-body groups.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an ApList by collecting every field 1 sub-message as an Ap element. Other fields go to
    /// extension data. The result is non-null.
    /// </summary>
    private static Quanonia.ApList Read(Quanonia.ApList obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.ApList newObject = new Quanonia.ApList();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                // When obj already has a list, decoded elements are appended after its existing
                // items instead of replacing them.
                System.Collections.Generic.List<Quanonia.Ap> list = obj.list;
                if (list == null) list = new System.Collections.Generic.List<Quanonia.Ap>();
                // FieldNumber is the number from the header the outer loop just consumed (1 here).
                // It is saved so the inner loop can compare the following headers against it.
                int fieldNumber = reader.FieldNumber;
                // The first element's header is already consumed, so a do-while is used.
                // TryReadFieldHeader consumes the next header only if it carries the same number.
                // For example, fields 1,1,7,1 read two elements here, then 7 goes to extension
                // data, then the outer loop handles the last element.
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each element is read into a new instance (a null target), so consecutive
                    // elements never merge into one another.
                    Quanonia.Ap item = Read((Quanonia.Ap) null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.ApList newObject0 = new Quanonia.ApList();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            Quanonia.ApList newObject1 = new Quanonia.ApList();
            ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
            obj = newObject1;
        }
        return obj;
    }
    /// <summary>
    /// Writes an Appointment as ten int64 varint fields. Fields 1 and 2 are the group values,
    /// fields 3 and 4 are the reward ids, fields 5–7 are the weights and fields 8–10 are the
    /// values. Each is emitted only when non-zero.
    /// </summary>
    private static void Write(Quanonia.Appointment obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.Appointment))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Appointment), obj.GetType());
        long waitGroup = obj.wait_group;
        // A wait_group of 0 is omitted. On a fresh read it comes back as 0, but when merging it
        // keeps the target's previous value.
        if (waitGroup != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(waitGroup, writer);
        }
        long lateGroup = obj.late_group;
        if (lateGroup != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(lateGroup, writer);
        }
        long reward1Id = obj.reward1_id;
        // reward1_id and reward2_id use fields 3 and 4. They are written independently, so either
        // one can be present without the other.
        if (reward1Id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(reward1Id, writer);
        }
        long reward2Id = obj.reward2_id;
        if (reward2Id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(reward2Id, writer);
        }
        long weight1 = obj.weight1;
        // weight1–weight3 are written as fields 5–7 without any check on their sum or sign. A
        // negative weight is encoded as a 10-byte varint.
        if (weight1 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(weight1, writer);
        }
        long weight2 = obj.weight2;
        if (weight2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(weight2, writer);
        }
        long weight3 = obj.weight3;
        if (weight3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(weight3, writer);
        }
        long value1 = obj.value1;
        if (value1 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value1, writer);
        }
        long value2 = obj.value2;
        if (value2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value2, writer);
        }
        long value3 = obj.value3;
        if (value3 != 0L)
        {
            // Field 10 gives tag (10 << 3) | 0 = 80 (0x50). This still fits in one byte, as does
            // every field number up to 15.
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value3, writer);
        }
        // Extension data is written after field 10, so unknown fields always follow the known ones
        // in the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an Appointment, merging the fields present in the stream into obj or into a new
    /// instance. The ten known fields map one-to-one to members, and each is assigned as soon as it
    /// is read.
    /// </summary>
    private static Quanonia.Appointment Read(Quanonia.Appointment obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        // Fields may arrive in any order. For example, a stream with field 9 followed by field 1
        // sets value2 and then wait_group, and both reach the same instance.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                // Each int64 branch assigns without comparing to zero, unlike Write, which skips
                // zeros. An explicit 0 in the stream therefore clears the member.
                long waitGroup = reader.ReadInt64();
                obj.wait_group = waitGroup;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject0 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                long lateGroup = reader.ReadInt64();
                obj.late_group = lateGroup;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject1 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
                    obj = newObject1;
                }
                long reward1Id = reader.ReadInt64();
                obj.reward1_id = reward1Id;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject2 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject2, reader);
                    obj = newObject2;
                }
                long reward2Id = reader.ReadInt64();
                obj.reward2_id = reward2Id;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject3 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject3, reader);
                    obj = newObject3;
                }
                // Weights are stored exactly as read, and no branch checks their range.
                long weight1 = reader.ReadInt64();
                obj.weight1 = weight1;
            }
            else if (field == 6)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject4 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject4, reader);
                    obj = newObject4;
                }
                long weight2 = reader.ReadInt64();
                obj.weight2 = weight2;
            }
            else if (field == 7)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject5 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject5, reader);
                    obj = newObject5;
                }
                long weight3 = reader.ReadInt64();
                obj.weight3 = weight3;
            }
            else if (field == 8)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject6 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject6, reader);
                    obj = newObject6;
                }
                long value1 = reader.ReadInt64();
                obj.value1 = value1;
            }
            else if (field == 9)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject7 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject7, reader);
                    obj = newObject7;
                }
                long value2 = reader.ReadInt64();
                obj.value2 = value2;
            }
            else if (field == 10)
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject8 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject8, reader);
                    obj = newObject8;
                }
                long value3 = reader.ReadInt64();
                obj.value3 = value3;
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.Appointment newObject9 = new Quanonia.Appointment();
                    ProtoBuf.ProtoReader.NoteObject(newObject9, reader);
                    obj = newObject9;
                }
                // Field numbers above 10, or 0-based gaps in the sequence, land here and are kept
                // in extension data for re-emission.
                reader.AppendExtensionData(obj);
            }
        }
        // An empty Appointment sub-message produces a default instance with all ten members at 0.
        if (obj == null)
        {
            Quanonia.Appointment newObject10 = new Quanonia.Appointment();
            ProtoBuf.ProtoReader.NoteObject(newObject10, reader);
            obj = newObject10;
        }
        return obj;
    }
    /// <summary>
    /// Writes an AppointmentList as repeated, non-packed field 1 sub-messages, one per Appointment,
    /// in list order. The elements must be non-null.
    /// </summary>
    private static void Write(Quanonia.AppointmentList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.AppointmentList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.AppointmentList), obj.GetType());
        System.Collections.Generic.List<Quanonia.Appointment> list = obj.list;
        if (list != null)
        {
            foreach (Quanonia.Appointment item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an AppointmentList. Each field 1 sub-message becomes a new Appointment appended to the
    /// list taken from obj, and other fields are kept as extension data.
    /// </summary>
    private static Quanonia.AppointmentList Read(Quanonia.AppointmentList obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentList newObject = new Quanonia.AppointmentList();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                System.Collections.Generic.List<Quanonia.Appointment> list = obj.list;
                if (list == null) list = new System.Collections.Generic.List<Quanonia.Appointment>();
                // The saved field number lets the inner loop keep consuming adjacent field 1
                // headers without going back through the outer dispatch.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The nested Read always gets a null target, so every element is a distinct,
                    // newly registered Appointment.
                    Quanonia.Appointment item = Read((Quanonia.Appointment) null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.AppointmentList newObject0 = new Quanonia.AppointmentList();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            Quanonia.AppointmentList newObject1 = new Quanonia.AppointmentList();
            ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
            obj = newObject1;
        }
        return obj;
    }
    /// <summary>
    /// Writes an AppointmentMessage. id, type, sub_type and target_id are varint int64 fields 1–4,
    /// and message is string field 5. Zero numbers and null or empty strings are omitted.
    /// </summary>
    private static void Write(Quanonia.AppointmentMessage obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.AppointmentMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.AppointmentMessage), obj.GetType());
        long id = obj.id;
        if (id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        long type = obj.type;
        // The type value is written as a plain int64 with no check against any set of allowed
        // values.
        if (type != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(type, writer);
        }
        long subType = obj.sub_type;
        if (subType != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(subType, writer);
        }
        long targetId = obj.target_id;
        if (targetId != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(targetId, writer);
        }
        string message = obj.message;
        // An empty message string is treated as absent. After a round trip into a fresh object it
        // reads back as the type's default, not necessarily as "".
        if (message != null && message != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(message, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an AppointmentMessage, merging present fields into obj or a new instance, and keeps
    /// unknown fields as extension data.
    /// </summary>
    private static Quanonia.AppointmentMessage Read(Quanonia.AppointmentMessage obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessage newObject = new Quanonia.AppointmentMessage();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                long id = reader.ReadInt64();
                obj.id = id;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessage newObject0 = new Quanonia.AppointmentMessage();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                // Any int64 is accepted here. Values outside the range the rest of the program
                // expects are stored unchanged.
                long type = reader.ReadInt64();
                obj.type = type;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessage newObject1 = new Quanonia.AppointmentMessage();
                    ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
                    obj = newObject1;
                }
                long subType = reader.ReadInt64();
                obj.sub_type = subType;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessage newObject2 = new Quanonia.AppointmentMessage();
                    ProtoBuf.ProtoReader.NoteObject(newObject2, reader);
                    obj = newObject2;
                }
                long targetId = reader.ReadInt64();
                obj.target_id = targetId;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessage newObject3 = new Quanonia.AppointmentMessage();
                    ProtoBuf.ProtoReader.NoteObject(newObject3, reader);
                    obj = newObject3;
                }
                // message is replaced by the string read. A repeated field 5 leaves the last
                // occurrence.
                string message = reader.ReadString();
                if (message != null) obj.message = message;
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessage newObject4 = new Quanonia.AppointmentMessage();
                    ProtoBuf.ProtoReader.NoteObject(newObject4, reader);
                    obj = newObject4;
                }
                reader.AppendExtensionData(obj);
            }
        }
        // A zero-length AppointmentMessage still yields an instance, with the numeric members at 0
        // and message left at its initial value.
        if (obj == null)
        {
            Quanonia.AppointmentMessage newObject5 = new Quanonia.AppointmentMessage();
            ProtoBuf.ProtoReader.NoteObject(newObject5, reader);
            obj = newObject5;
        }
        return obj;
    }
    /// <summary>
    /// Writes an AppointmentMessageList as one field 1 sub-message per element, preserving order.
    /// The elements must be non-null, because the nested Write calls GetType on each.
    /// </summary>
    private static void Write(Quanonia.AppointmentMessageList obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.AppointmentMessageList))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.AppointmentMessageList), obj.GetType());
        System.Collections.Generic.List<Quanonia.AppointmentMessage> list = obj.list;
        if (list != null)
        {
            foreach (Quanonia.AppointmentMessage item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an AppointmentMessageList, appending each field 1 sub-message as a new
    /// AppointmentMessage. Adjacent entries are consumed by the inner do-while loop.
    /// </summary>
    private static Quanonia.AppointmentMessageList Read(Quanonia.AppointmentMessageList obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessageList newObject = new Quanonia.AppointmentMessageList();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                System.Collections.Generic.List<Quanonia.AppointmentMessage> list = obj.list;
                if (list == null) list = new System.Collections.Generic.List<Quanonia.AppointmentMessage>();
                int fieldNumber = reader.FieldNumber;
                // For example, five consecutive field 1 entries are all read in one pass of this
                // loop. TryReadFieldHeader then sees the end of the message or a different field
                // and returns false.
                do
                {
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Quanonia.AppointmentMessage item = Read((Quanonia.AppointmentMessage) null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.AppointmentMessageList newObject0 = new Quanonia.AppointmentMessageList();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            Quanonia.AppointmentMessageList newObject1 = new Quanonia.AppointmentMessageList();
            ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
            obj = newObject1;
        }
        return obj;
    }
    /// <summary>
    /// Writes an AwakeningReceipe as eight int64 varint fields: id, leaf, material1–material3 and
    /// value1–value3, numbered 1–8. Each is written only when non-zero, followed by extension data.
    /// </summary>
    private static void Write(Quanonia.AwakeningReceipe obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Quanonia.AwakeningReceipe))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.AwakeningReceipe), obj.GetType());
        long id = obj.id;
        if (id != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        long leaf = obj.leaf;
        if (leaf != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(leaf, writer);
        }
        long material1 = obj.material1;
        // The material and value members are written separately. A material with value 0 is simply
        // omitted, and nothing links material N to value N on the wire.
        if (material1 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(material1, writer);
        }
        long material2 = obj.material2;
        if (material2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(material2, writer);
        }
        long material3 = obj.material3;
        if (material3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(material3, writer);
        }
        long value1 = obj.value1;
        if (value1 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value1, writer);
        }
        long value2 = obj.value2;
        if (value2 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value2, writer);
        }
        long value3 = obj.value3;
        if (value3 != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(value3, writer);
        }
        // Unknown fields kept by Read are appended after field 8.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an AwakeningReceipe, assigning each of the eight known fields as it appears and
    /// merging into obj when it is supplied. The result is never null.
    /// </summary>
    private static Quanonia.AwakeningReceipe Read(Quanonia.AwakeningReceipe obj, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (field == 1)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject, reader);
                    obj = newObject;
                }
                // An explicit zero for id in the stream overwrites the target's id, while a
                // missing field 1 leaves it unchanged.
                long id = reader.ReadInt64();
                obj.id = id;
            }
            else if (field == 2)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject0 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject0, reader);
                    obj = newObject0;
                }
                long leaf = reader.ReadInt64();
                obj.leaf = leaf;
            }
            else if (field == 3)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject1 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject1, reader);
                    obj = newObject1;
                }
                // Fields 3–5 fill material1–material3 independently. A stream carrying only field
                // 4 changes material2 alone.
                long material1 = reader.ReadInt64();
                obj.material1 = material1;
            }
            else if (field == 4)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject2 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject2, reader);
                    obj = newObject2;
                }
                long material2 = reader.ReadInt64();
                obj.material2 = material2;
            }
            else if (field == 5)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject3 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject3, reader);
                    obj = newObject3;
                }
                long material3 = reader.ReadInt64();
                obj.material3 = material3;
            }
            else if (field == 6)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject4 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject4, reader);
                    obj = newObject4;
                }
                // Fields 6–8 fill value1–value3 in the same way, with no check on sign or range.
                long value1 = reader.ReadInt64();
                obj.value1 = value1;
            }
            else if (field == 7)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject5 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject5, reader);
                    obj = newObject5;
                }
                long value2 = reader.ReadInt64();
                obj.value2 = value2;
            }
            else if (field == 8)
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject6 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject6, reader);
                    obj = newObject6;
                }
                long value3 = reader.ReadInt64();
                obj.value3 = value3;
            }
            else
            {
                if (obj == null)
                {
                    Quanonia.AwakeningReceipe newObject7 = new Quanonia.AwakeningReceipe();
                    ProtoBuf.ProtoReader.NoteObject(newObject7, reader);
                    obj = newObject7;
                }
                // Any field number outside 1–8 is kept in extension data.
                reader.AppendExtensionData(obj);
            }
        }
        // An AwakeningReceipe sub-message with no fields yields a default instance, so an
        // enclosing reader always receives an object.
        if (obj == null)
        {
            Quanonia.AwakeningReceipe newObject8 = new Quanonia.AwakeningReceipe();
            ProtoBuf.ProtoReader.NoteObject(newObject8, reader);
            obj = newObject8;
        }
        return obj;
    }
}
