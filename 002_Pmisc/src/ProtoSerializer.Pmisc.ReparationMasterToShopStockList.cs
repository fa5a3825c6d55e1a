/*
 * Converts several Pmisc message types to and from the protobuf wire format, using one explicit
 * routine per type on a partial TypeModel class. The message Write overloads emit each non-default
 * field in ascending field-number order, followed by any stored extension data. Each Read loops
 * over field headers and fills an instance that it creates lazily. The list Write overloads emit
 * every element as its own length-delimited field 1 record by calling the element's Write between
 * StartSubItem and EndSubItem; the list Read overloads call the element's Read with a null
 * instance inside a matching sub-item. Readers and writers must agree on field numbers and wire
 * types, so a change on one side must be mirrored on the other.
 */
using ProtoBuf;
using ProtoBuf.Meta;



/// <summary>
/// protobuf-net serializer.
/// </summary>
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Decodes a ReparationMaster from the current message or sub-item. It merges into instance
    /// when one is passed and creates a new one otherwise. Fields absent from the input keep
    /// whatever value the instance already had.
    /// </summary>
    private static Pmisc.ReparationMaster Read(Pmisc.ReparationMaster instance, ProtoReader source)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Fields may arrive in any order, and a repeated field number simply
        // overwrites the earlier value.
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    // The instance is created only on the first field seen and registered with
                    // NoteObject so the reader can track it as the object being built. Every case
                    // repeats this check because any field may come first.
                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // ReadInt64 decodes a varint. Because int64 is not zig-zag encoded, a negative
                    // id such as -1 occupies ten bytes on the wire.
                    instance.id = source.ReadInt64();
                    continue;


                case 2:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // reparation_user_type is read as a raw int64, and the reader does not
                    // restrict it to any set of values.
                    instance.reparation_user_type = source.ReadInt64();
                    continue;


                case 3:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t1 = source.ReadString();
                    // Only a non-null result is assigned; a null from ReadString leaves uids as it
                    // was instead of clearing it.
                    if (__t1 != null)
                    {
                        instance.uids = __t1;
                    }
                    continue;


                case 4:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t2 = source.ReadString();
                    if (__t2 != null)
                    {
                        instance.message = __t2;
                    }
                    continue;


                case 5:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t3 = source.ReadString();
                    if (__t3 != null)
                    {
                        instance.text = __t3;
                    }
                    continue;


                case 6:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t4 = source.ReadString();
                    if (__t4 != null)
                    {
                        instance.reparation_items = __t4;
                    }
                    continue;


                case 7:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t5 = source.ReadString();
                    if (__t5 != null)
                    {
                        instance.open_date = __t5;
                    }
                    continue;


                case 8:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t6 = source.ReadString();
                    if (__t6 != null)
                    {
                        instance.close_date = __t6;
                    }
                    continue;


                case 9:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // install_date and after_install_date are plain strings here. The reader
                    // neither parses them nor compares them with open_date or close_date.
                    string __t7 = source.ReadString();
                    if (__t7 != null)
                    {
                        instance.install_date = __t7;
                    }
                    continue;


                case 10:

                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t8 = source.ReadString();
                    if (__t8 != null)
                    {
                        instance.after_install_date = __t8;
                    }
                    continue;


                // Any field number not handled above, for example 11, is not discarded.
                // AppendExtensionData copies the raw field into the instance's extension storage.
                default:
                    if (null == instance)
                    {
                        Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        // Reached when the input held no fields at all, for example a zero-length sub-item inside
        // a list. The caller still gets a new default ReparationMaster, never null.
        if (null == instance)
        {
            Pmisc.ReparationMaster __newinstance = new Pmisc.ReparationMaster();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ReparationMasterList. instance must not be null, since GetType is called on it
    /// before anything is written.
    /// </summary>
    private static void Write(Pmisc.ReparationMasterList instance, ProtoWriter dest)
    {
        // Only the exact type is accepted. A subclass instance is rejected by
        // ThrowUnexpectedSubtype, because this routine writes only the base type's fields.
        if (instance.GetType() != typeof(Pmisc.ReparationMasterList))
            ThrowUnexpectedSubtype(typeof(Pmisc.ReparationMasterList), instance.GetType());
        {   // .list
            System.Collections.Generic.List<Pmisc.ReparationMaster> field = instance.list;
            // A null list and an empty list both produce no bytes for field 1, so a reader cannot
            // tell them apart.
            if (null != field)
            {
                System.Collections.Generic.IEnumerator<Pmisc.ReparationMaster> enumerator = field.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Each element gets its own header. Field 1 with wire type String gives the
                    // tag byte (1 << 3) | 2 = 10, followed by a length prefix and the nested
                    // message, so three elements produce three tagged records.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    // StartSubItem and EndSubItem must bracket the nested Write so the writer can
                    // frame the element with its length. The token returned here has to be passed
                    // to the matching EndSubItem.
                    SubItemToken __t0 = ProtoWriter.StartSubItem(enumerator.Current, dest);
                    Write(enumerator.Current, dest);
                    ProtoWriter.EndSubItem(__t0, dest);
                }
            }
        }
        // Extension data goes last, after all known fields, so unknown fields captured when this
        // object was read are written back out.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a ReparationMasterList by reading each field-1 sub-item through the ReparationMaster
    /// overload of Read. Other field numbers go to extension data.
    /// </summary>
    private static Pmisc.ReparationMasterList Read(Pmisc.ReparationMasterList instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.ReparationMasterList __newinstance = new Pmisc.ReparationMasterList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // The list already on the instance is reused when present, so reading into an
                    // instance that holds items appends to it rather than replacing it. Otherwise
                    // a new List is created for this batch of items.
                    System.Collections.Generic.List<Pmisc.ReparationMaster> __t0 = instance.list;
                    if (null == __t0)
                    {
                        __t0 = new System.Collections.Generic.List<Pmisc.ReparationMaster>();
                    }
                    // The field number of the header just read is saved so the loop below can
                    // recognise consecutive records of the same repeated field.
                    int __field1 = source.FieldNumber;
                    // The outer loop has already consumed the first element's header, so a
                    // do-while reads that element before checking for more. TryReadFieldHeader
                    // consumes the next header only if it is field 1 again, leaving any other
                    // header for the outer loop.
                    do
                    {
                        SubItemToken __tk1 = ProtoReader.StartSubItem(source);
                        // Passing a null instance makes Read create a fresh ReparationMaster for
                        // every record, so elements never merge into each other.
                        Pmisc.ReparationMaster __t2 = Read((Pmisc.ReparationMaster)null, source);
                        ProtoReader.EndSubItem(__tk1, source);
                        __t0.Add(__t2);
                    }
                    while (source.TryReadFieldHeader(__field1));
                    continue;


                // Any field other than 1 is kept as extension data on the list wrapper.
                default:
                    if (null == instance)
                    {
                        Pmisc.ReparationMasterList __newinstance = new Pmisc.ReparationMasterList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        // An empty input still yields a new ReparationMasterList rather than null.
        if (null == instance)
        {
            Pmisc.ReparationMasterList __newinstance = new Pmisc.ReparationMasterList();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a Review as up to five fields, skipping each value equal to its default. A Review
    /// with uid 0, status 0 and all strings null or empty writes nothing but its extension data.
    /// </summary>
    private static void Write(Pmisc.Review instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.Review))
            ThrowUnexpectedSubtype(typeof(Pmisc.Review), instance.GetType());
        {   // .uid
            long field = instance.uid;
            // Because of the zero check, a reader cannot tell a uid of 0 from an absent uid. A uid
            // of 5 writes tag byte 8, that is (1 << 3) | 0, followed by the varint 5.
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .platform
            string field = instance.platform;
            // Both null and the empty string are skipped, so a reader never receives an empty
            // platform. It keeps whatever value its instance already had.
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        {   // .app_version
            string field = instance.app_version;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        {   // .status
            // status uses wire type Variant like uid. Negative values are written too, each as a
            // ten-byte varint.
            long field = instance.status;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .last_review_date
            string field = instance.last_review_date;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        // Fields kept from an earlier read with numbers outside 1 to 5 are written here, so the
        // output can contain field numbers this type does not declare.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a Review field by field. Cases 1 and 4 read varints and cases 2, 3 and 5 read
    /// strings, matching the wire types the Review Write uses for the same numbers.
    /// </summary>
    private static Pmisc.Review Read(Pmisc.Review instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.Review __newinstance = new Pmisc.Review();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    instance.uid = source.ReadInt64();
                    continue;


                case 2:

                    if (null == instance)
                    {
                        Pmisc.Review __newinstance = new Pmisc.Review();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t1 = source.ReadString();
                    if (__t1 != null)
                    {
                        instance.platform = __t1;
                    }
                    continue;


                case 3:

                    if (null == instance)
                    {
                        Pmisc.Review __newinstance = new Pmisc.Review();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t2 = source.ReadString();
                    if (__t2 != null)
                    {
                        instance.app_version = __t2;
                    }
                    continue;


                case 4:

                    if (null == instance)
                    {
                        Pmisc.Review __newinstance = new Pmisc.Review();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // If field 4 arrives more than once, the last value wins because each
                    // occurrence reassigns status.
                    instance.status = source.ReadInt64();
                    continue;


                case 5:

                    if (null == instance)
                    {
                        Pmisc.Review __newinstance = new Pmisc.Review();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t3 = source.ReadString();
                    if (__t3 != null)
                    {
                        instance.last_review_date = __t3;
                    }
                    continue;


                default:
                    if (null == instance)
                    {
                        Pmisc.Review __newinstance = new Pmisc.Review();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // Unrecognised field numbers, for example 6, are stored on the instance rather
                    // than skipped, and the Review Write's final AppendExtensionData emits them
                    // again.
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        // With no fields at all the result is a newly created Review, so an empty sub-item inside
        // a ReviewList still adds a default Review.
        if (null == instance)
        {
            Pmisc.Review __newinstance = new Pmisc.Review();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ReviewList by writing each Review as a separate length-delimited field 1 record
    /// through the Review overload of Write.
    /// </summary>
    private static void Write(Pmisc.ReviewList instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.ReviewList))
            ThrowUnexpectedSubtype(typeof(Pmisc.ReviewList), instance.GetType());
        {   // .list
            // Elements are written in list order, and the matching reader adds them in the same
            // order.
            System.Collections.Generic.List<Pmisc.Review> field = instance.list;
            if (null != field)
            {
                System.Collections.Generic.IEnumerator<Pmisc.Review> enumerator = field.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken __t0 = ProtoWriter.StartSubItem(enumerator.Current, dest);
                    Write(enumerator.Current, dest);
                    ProtoWriter.EndSubItem(__t0, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a ReviewList. Consecutive field-1 records are read in one inner loop, while field-1
    /// records separated by other fields re-enter case 1 from the outer loop.
    /// </summary>
    private static Pmisc.ReviewList Read(Pmisc.ReviewList instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.ReviewList __newinstance = new Pmisc.ReviewList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // When list is already set, decoded Reviews are added after its existing
                    // items.
                    System.Collections.Generic.List<Pmisc.Review> __t0 = instance.list;
                    if (null == __t0)
                    {
                        __t0 = new System.Collections.Generic.List<Pmisc.Review>();
                    }
                    int __field1 = source.FieldNumber;
                    do
                    {
                        SubItemToken __tk1 = ProtoReader.StartSubItem(source);
                        // Each element is read inside its own sub-item, so the element's
                        // ReadFieldHeader returns 0 at the element's end instead of consuming the
                        // list's next field.
                        Pmisc.Review __t2 = Read((Pmisc.Review)null, source);
                        ProtoReader.EndSubItem(__tk1, source);
                        __t0.Add(__t2);
                    }
                    while (source.TryReadFieldHeader(__field1));
                    continue;


                default:
                    if (null == instance)
                    {
                        Pmisc.ReviewList __newinstance = new Pmisc.ReviewList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        if (null == instance)
        {
            Pmisc.ReviewList __newinstance = new Pmisc.ReviewList();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a Shop: three int64 values as varints on fields 1 to 3 and two strings on fields 4
    /// and 5. Zeros, nulls and empty strings are omitted.
    /// </summary>
    private static void Write(Pmisc.Shop instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.Shop))
            ThrowUnexpectedSubtype(typeof(Pmisc.Shop), instance.GetType());
        {   // .id
            long field = instance.id;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .all_stock_remain
            // A remaining stock of 0 is omitted from the output. A reader merging into an existing
            // Shop therefore keeps its old all_stock_remain instead of seeing 0, and a fresh Shop
            // keeps its initial value.
            long field = instance.all_stock_remain;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .user_stock_remain
            long field = instance.user_stock_remain;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .all_stock_next_charge
            // all_stock_next_charge is carried as an opaque string, and nothing here parses or
            // checks it.
            string field = instance.all_stock_next_charge;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        {   // .user_stock_next_charge
            string field = instance.user_stock_next_charge;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a Shop. The case numbers must match the field numbers used by the Shop Write, or
    /// values land in the wrong members.
    /// </summary>
    private static Pmisc.Shop Read(Pmisc.Shop instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.Shop __newinstance = new Pmisc.Shop();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    instance.id = source.ReadInt64();
                    continue;


                case 2:

                    if (null == instance)
                    {
                        Pmisc.Shop __newinstance = new Pmisc.Shop();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // Both remain counts are read with ReadInt64, so any 64-bit value written by
                    // the Shop Write comes back without truncation.
                    instance.all_stock_remain = source.ReadInt64();
                    continue;


                case 3:

                    if (null == instance)
                    {
                        Pmisc.Shop __newinstance = new Pmisc.Shop();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    instance.user_stock_remain = source.ReadInt64();
                    continue;


                case 4:

                    if (null == instance)
                    {
                        Pmisc.Shop __newinstance = new Pmisc.Shop();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t3 = source.ReadString();
                    if (__t3 != null)
                    {
                        instance.all_stock_next_charge = __t3;
                    }
                    continue;


                case 5:

                    if (null == instance)
                    {
                        Pmisc.Shop __newinstance = new Pmisc.Shop();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t4 = source.ReadString();
                    if (__t4 != null)
                    {
                        instance.user_stock_next_charge = __t4;
                    }
                    continue;


                default:
                    if (null == instance)
                    {
                        Pmisc.Shop __newinstance = new Pmisc.Shop();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // Field numbers the switch does not handle, such as 6, are preserved on the
                    // Shop as extension data.
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        if (null == instance)
        {
            Pmisc.Shop __newinstance = new Pmisc.Shop();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ShopFragmentLock: uid as a varint on field 1 and three strings on fields 2 to 4,
    /// skipping default values.
    /// </summary>
    private static void Write(Pmisc.ShopFragmentLock instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.ShopFragmentLock))
            ThrowUnexpectedSubtype(typeof(Pmisc.ShopFragmentLock), instance.GetType());
        {   // .uid
            long field = instance.uid;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .shop_ids
            // shop_ids travels as a single string. Nothing here splits or interprets it, so its
            // format is set only by the code that builds and reads it.
            string field = instance.shop_ids;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        {   // .manual_updated_at
            string field = instance.manual_updated_at;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        {   // .auto_updated_at
            string field = instance.auto_updated_at;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a ShopFragmentLock. As with the other readers, passing an existing instance
    /// overwrites only the fields present in the input.
    /// </summary>
    private static Pmisc.ShopFragmentLock Read(Pmisc.ShopFragmentLock instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLock __newinstance = new Pmisc.ShopFragmentLock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    instance.uid = source.ReadInt64();
                    continue;


                case 2:

                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLock __newinstance = new Pmisc.ShopFragmentLock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // A null result leaves shop_ids untouched.
                    string __t1 = source.ReadString();
                    if (__t1 != null)
                    {
                        instance.shop_ids = __t1;
                    }
                    continue;


                case 3:

                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLock __newinstance = new Pmisc.ShopFragmentLock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t2 = source.ReadString();
                    if (__t2 != null)
                    {
                        instance.manual_updated_at = __t2;
                    }
                    continue;


                case 4:

                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLock __newinstance = new Pmisc.ShopFragmentLock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t3 = source.ReadString();
                    if (__t3 != null)
                    {
                        instance.auto_updated_at = __t3;
                    }
                    continue;


                default:
                    // Unknown fields go to the instance's extension storage, so they are not lost
                    // when the object is written again.
                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLock __newinstance = new Pmisc.ShopFragmentLock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        if (null == instance)
        {
            Pmisc.ShopFragmentLock __newinstance = new Pmisc.ShopFragmentLock();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ShopFragmentLockList with the same one-record-per-element layout as the other list
    /// writers.
    /// </summary>
    private static void Write(Pmisc.ShopFragmentLockList instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.ShopFragmentLockList))
            ThrowUnexpectedSubtype(typeof(Pmisc.ShopFragmentLockList), instance.GetType());
        {   // .list
            System.Collections.Generic.List<Pmisc.ShopFragmentLock> field = instance.list;
            if (null != field)
            {
                System.Collections.Generic.IEnumerator<Pmisc.ShopFragmentLock> enumerator = field.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // Tag byte 10 precedes each element: field 1, wire type String.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken __t0 = ProtoWriter.StartSubItem(enumerator.Current, dest);
                    Write(enumerator.Current, dest);
                    ProtoWriter.EndSubItem(__t0, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a ShopFragmentLockList, building one new ShopFragmentLock per field-1 sub-item.
    /// </summary>
    private static Pmisc.ShopFragmentLockList Read(Pmisc.ShopFragmentLockList instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLockList __newinstance = new Pmisc.ShopFragmentLockList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    System.Collections.Generic.List<Pmisc.ShopFragmentLock> __t0 = instance.list;
                    if (null == __t0)
                    {
                        __t0 = new System.Collections.Generic.List<Pmisc.ShopFragmentLock>();
                    }
                    // Trace for two adjacent elements: the outer loop reads the first header and
                    // the do body reads element one. TryReadFieldHeader(1) then consumes the
                    // second header and the body runs again. A following header for another field
                    // stops the inner loop and is handled by the switch.
                    int __field1 = source.FieldNumber;
                    do
                    {
                        SubItemToken __tk1 = ProtoReader.StartSubItem(source);
                        Pmisc.ShopFragmentLock __t2 = Read((Pmisc.ShopFragmentLock)null, source);
                        ProtoReader.EndSubItem(__tk1, source);
                        __t0.Add(__t2);
                    }
                    while (source.TryReadFieldHeader(__field1));
                    continue;


                default:
                    if (null == instance)
                    {
                        Pmisc.ShopFragmentLockList __newinstance = new Pmisc.ShopFragmentLockList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        if (null == instance)
        {
            Pmisc.ShopFragmentLockList __newinstance = new Pmisc.ShopFragmentLockList();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ShopList by writing every Shop through the Shop overload of Write inside its own
    /// sub-item.
    /// </summary>
    private static void Write(Pmisc.ShopList instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.ShopList))
            ThrowUnexpectedSubtype(typeof(Pmisc.ShopList), instance.GetType());
        {   // .list
            System.Collections.Generic.List<Pmisc.Shop> field = instance.list;
            if (null != field)
            {
                System.Collections.Generic.IEnumerator<Pmisc.Shop> enumerator = field.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken __t0 = ProtoWriter.StartSubItem(enumerator.Current, dest);
                    Write(enumerator.Current, dest);
                    ProtoWriter.EndSubItem(__t0, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a ShopList. Each Shop record is read into a new Shop and added in wire order.
    /// </summary>
    private static Pmisc.ShopList Read(Pmisc.ShopList instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.ShopList __newinstance = new Pmisc.ShopList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // The list already on the instance is reused when present, so repeated reads
                    // into one ShopList accumulate Shops.
                    System.Collections.Generic.List<Pmisc.Shop> __t0 = instance.list;
                    if (null == __t0)
                    {
                        __t0 = new System.Collections.Generic.List<Pmisc.Shop>();
                    }
                    int __field1 = source.FieldNumber;
                    do
                    {
                        SubItemToken __tk1 = ProtoReader.StartSubItem(source);
                        Pmisc.Shop __t2 = Read((Pmisc.Shop)null, source);
                        ProtoReader.EndSubItem(__tk1, source);
                        __t0.Add(__t2);
                    }
                    while (source.TryReadFieldHeader(__field1));
                    continue;


                default:
                    if (null == instance)
                    {
                        Pmisc.ShopList __newinstance = new Pmisc.ShopList();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        if (null == instance)
        {
            Pmisc.ShopList __newinstance = new Pmisc.ShopList();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ShopStock: four int64 values as varints on fields 1 to 4 and last_purchase_at as a
    /// string on field 5. Each is omitted when it holds its default.
    /// </summary>
    private static void Write(Pmisc.ShopStock instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.ShopStock))
            ThrowUnexpectedSubtype(typeof(Pmisc.ShopStock), instance.GetType());
        {   // .uid
            long field = instance.uid;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .shop_id
            long field = instance.shop_id;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .purchase_num
            // purchase_num and purchase_total are written independently and no relation between
            // them is checked. Either can be zero and skipped while the other is written.
            long field = instance.purchase_num;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .purchase_total
            long field = instance.purchase_total;
            if (default(long) != field)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt64(field, dest);
            }
        }
        {   // .last_purchase_at
            // A null or empty last_purchase_at writes nothing. A set value writes tag byte 42,
            // that is (5 << 3) | 2, then its UTF-8 byte length and the bytes.
            string field = instance.last_purchase_at;
            if (default(string) != field && "" != field)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(field, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes a ShopStock, merging into instance when one is given. Field order on the wire does
    /// not matter because each case assigns one member.
    /// </summary>
    private static Pmisc.ShopStock Read(Pmisc.ShopStock instance, ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:

                    if (null == instance)
                    {
                        Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    instance.uid = source.ReadInt64();
                    continue;


                case 2:

                    if (null == instance)
                    {
                        Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    instance.shop_id = source.ReadInt64();
                    continue;


                case 3:

                    if (null == instance)
                    {
                        Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // Values are stored exactly as decoded with no range check, so a negative
                    // purchase_num is accepted.
                    instance.purchase_num = source.ReadInt64();
                    continue;


                case 4:

                    if (null == instance)
                    {
                        Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    // purchase_total is read on its own and is not compared with purchase_num.
                    instance.purchase_total = source.ReadInt64();
                    continue;


                case 5:

                    if (null == instance)
                    {
                        Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    string __t5 = source.ReadString();
                    if (__t5 != null)
                    {
                        instance.last_purchase_at = __t5;
                    }
                    continue;


                default:
                    if (null == instance)
                    {
                        Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
                        ProtoReader.NoteObject(__newinstance, source);
                        instance = __newinstance;
                    }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }

        // An empty sub-item yields a default ShopStock rather than null.
        if (null == instance)
        {
            Pmisc.ShopStock __newinstance = new Pmisc.ShopStock();
            ProtoReader.NoteObject(__newinstance, source);
            instance = __newinstance;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a ShopStockList. Every ShopStock element becomes one tagged, length-prefixed field-1
    /// record.
    /// </summary>
    private static void Write(Pmisc.ShopStockList instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Pmisc.ShopStockList))
            ThrowUnexpectedSubtype(typeof(Pmisc.ShopStockList), instance.GetType());
        {   // .list
            // A null list writes no element records, but extension data is still appended below.
            System.Collections.Generic.List<Pmisc.ShopStock> field = instance.list;
            if (null != field)
            {
                System.Collections.Generic.IEnumerator<Pmisc.ShopStock> enumerator = field.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // StartSubItem relies on the wire type set by this header to decide how to
                    // frame the element, so the header must come first.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken __t0 = ProtoWriter.StartSubItem(enumerator.Current, dest);
                    Write(enumerator.Current, dest);
                    ProtoWriter.EndSubItem(__t0, dest);
                }
            }
        }
        // Extension data belonging to the list wrapper itself is written after all elements.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
}
