/*
 * Converts a family of protobuf messages between objects and the wire format for ProtoSerializer.
 * The families are referential constraint violation details (tables, column references, key
 * references, value rows) and several shop and review results that carry stored data plus an id,
 * leaf count or URL. For each message type a Write overload emits the fields that are set, and a
 * Read overload fills a new or given instance by looping over field headers until the message
 * ends. Nested messages are routed through the overload for their own type, framed by a
 * StartSubItem/EndSubItem token pair that must stay balanced. Fields that no case recognises are
 * kept as extension data on read and written back on write, so they survive a round trip.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Writes a column reference part as field 1 (a nested key reference, only when non-null)
    /// followed by one field-2 entry per value row, in list order.
    /// </summary>
    private static void Write(Proto.ReferentialConstraintViolationColumnRefPart obj, ProtoWriter writer)
    {
        // The field layout below fits this exact type only, so a derived instance is rejected
        // instead of being written with its extra members lost.
        if (obj.GetType() != typeof(Proto.ReferentialConstraintViolationColumnRefPart)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ReferentialConstraintViolationColumnRefPart), obj.GetType());
        // One token variable is shared by both nested writes; each StartSubItem is closed by its
        // EndSubItem before the next one opens, so reuse is safe.
        SubItemToken token;
        Proto.ReferentialConstraintViolationRefKey reference = obj.reference;
        if (reference != null)
        {
            // WireType.String is the length-delimited wire type, which protobuf uses for nested
            // messages as well as text; the sub-item token lets the writer fill in the length once
            // the child is written.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            token = ProtoWriter.StartSubItem(reference, writer);
            Write(reference, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<Proto.ReferentialConstraintViolationValue> values = obj.values;
        if (values != null)
        {
            // Repeated messages are not packed: every element gets its own header. For example,
            // two rows give the tag 0x12 ((2 << 3) | 2) twice, each followed by a length and the
            // row bytes.
            foreach (Proto.ReferentialConstraintViolationValue item in values)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Written last so that unknown fields captured by Read are emitted after the known ones.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads into obj when the caller passes one, merging new data into it; with null a fresh
    /// instance is created, and that instance is returned.
    /// </summary>
    private static Proto.ReferentialConstraintViolationColumnRefPart Read(Proto.ReferentialConstraintViolationColumnRefPart obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ReferentialConstraintViolationColumnRefPart();
            // Registers the new object with the reader before its fields are read, as protobuf-net
            // expects for every newly created object.
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop; fields may arrive in any order and repeat.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing the existing reference lets a repeated field 1 merge into the same
                    // key object rather than replace it, as protobuf merge rules require.
                    Proto.ReferentialConstraintViolationRefKey reference = Read(obj.reference, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Keeps the current reference if the nested read yields nothing.
                    if (reference != null) obj.reference = reference;
                    continue;
                }
                case 2:
                {
                    // Reuses the object's existing list if there is one, so repeated entries
                    // append rather than reset.
                    List<Proto.ReferentialConstraintViolationValue> values = obj.values ?? new List<Proto.ReferentialConstraintViolationValue>();
                    int field = reader.FieldNumber;
                    // The first header has already been consumed by the outer loop, hence
                    // do-while; TryReadFieldHeader then eats further headers only while they carry
                    // the same field number, so a run of rows is read in one pass.
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each row starts from null, so every element is a new object and never
                        // merged into an earlier one.
                        Proto.ReferentialConstraintViolationValue item = Read((Proto.ReferentialConstraintViolationValue)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        values.Add(item);
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                default:
                    // Any other field number is stored as extension data on obj rather than
                    // dropped or treated as an error.
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a key reference as two optional strings: table in field 1, column in field 2.
    /// </summary>
    private static void Write(Proto.ReferentialConstraintViolationRefKey obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ReferentialConstraintViolationRefKey)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ReferentialConstraintViolationRefKey), obj.GetType());
        string table = obj.table;
        // Null and empty strings are both skipped, matching the proto3 default, so after a round
        // trip an empty table comes back as whatever default the type holds.
        if (table != null && table != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(table, writer);
        }
        string column = obj.column;
        if (column != null && column != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(column, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Strings are read directly with no sub-item framing because the string payload is the field's
    /// whole length-delimited body.
    /// </summary>
    private static Proto.ReferentialConstraintViolationRefKey Read(Proto.ReferentialConstraintViolationRefKey obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ReferentialConstraintViolationRefKey();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // A repeated field 1 overwrites, so the last table value in the stream wins.
                case 1: obj.table = reader.ReadString(); continue;
                case 2: obj.column = reader.ReadString(); continue;
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a table description: name (field 1, skipped if null or empty), each primary key name
    /// as its own field-2 string, then each column as a nested field-3 message.
    /// </summary>
    private static void Write(Proto.ReferentialConstraintViolationTable obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ReferentialConstraintViolationTable)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ReferentialConstraintViolationTable), obj.GetType());
        string name = obj.name;
        if (name != null && name != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(name, writer);
        }
        List<string> primaryKeyNames = obj.primaryKeyNames;
        // Unlike the single name string, list entries are not filtered, so an empty string inside
        // the list is still written.
        if (primaryKeyNames != null)
        {
            foreach (string keyName in primaryKeyNames)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(keyName, writer);
            }
        }
        List<Proto.ReferentialConstraintViolationColumn> columns = obj.columns;
        if (columns != null)
        {
            foreach (Proto.ReferentialConstraintViolationColumn column in columns)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(column, writer);
                Write(column, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a table description; field 2 collects primary key name strings, and field 3 reads each
    /// column through the column overload with its own sub-item framing.
    /// </summary>
    private static Proto.ReferentialConstraintViolationTable Read(Proto.ReferentialConstraintViolationTable obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ReferentialConstraintViolationTable();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1: obj.name = reader.ReadString(); continue;
                case 2:
                {
                    // Consecutive field-2 headers are gathered in one do-while, as in the list
                    // cases above; a later non-adjacent run returns here again through the outer
                    // loop.
                    List<string> primaryKeyNames = obj.primaryKeyNames ?? new List<string>();
                    int field = reader.FieldNumber;
                    do
                    {
                        primaryKeyNames.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                case 3:
                {
                    List<Proto.ReferentialConstraintViolationColumn> columns = obj.columns ?? new List<Proto.ReferentialConstraintViolationColumn>();
                    int field = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Proto.ReferentialConstraintViolationColumn column = Read((Proto.ReferentialConstraintViolationColumn)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        columns.Add(column);
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a table list whose only content is the tables, each as a field-1 nested message; an
    /// empty or null list writes only extension data.
    /// </summary>
    private static void Write(Proto.ReferentialConstraintViolationTableList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ReferentialConstraintViolationTableList)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ReferentialConstraintViolationTableList), obj.GetType());
        List<Proto.ReferentialConstraintViolationTable> list = obj.list;
        if (list != null)
        {
            foreach (Proto.ReferentialConstraintViolationTable table in list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(table, writer);
                Write(table, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Each table is read from null into a new object and then added in stream order, so the result
    /// keeps the sender's order.
    /// </summary>
    private static Proto.ReferentialConstraintViolationTableList Read(Proto.ReferentialConstraintViolationTableList obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ReferentialConstraintViolationTableList();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    List<Proto.ReferentialConstraintViolationTable> list = obj.list ?? new List<Proto.ReferentialConstraintViolationTable>();
                    int field = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Proto.ReferentialConstraintViolationTable table = Read((Proto.ReferentialConstraintViolationTable)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(table);
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a value row as two string lists: field 1 for the values and field 2 for the primary
    /// key values, each element with its own header.
    /// </summary>
    private static void Write(Proto.ReferentialConstraintViolationValue obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ReferentialConstraintViolationValue)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ReferentialConstraintViolationValue), obj.GetType());
        List<string> value = obj.value;
        if (value != null)
        {
            foreach (string item in value)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(item, writer);
            }
        }
        List<string> primaryKeyValues = obj.primaryKeyValues;
        if (primaryKeyValues != null)
        {
            foreach (string keyValue in primaryKeyValues)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(keyValue, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// The two lists are independent, so interleaved field 1 and field 2 entries are sorted into
    /// their own lists while keeping the order within each.
    /// </summary>
    private static Proto.ReferentialConstraintViolationValue Read(Proto.ReferentialConstraintViolationValue obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ReferentialConstraintViolationValue();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    List<string> value = obj.value ?? new List<string>();
                    int field = reader.FieldNumber;
                    do
                    {
                        value.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                case 2:
                {
                    List<string> primaryKeyValues = obj.primaryKeyValues ?? new List<string>();
                    int field = reader.FieldNumber;
                    do
                    {
                        primaryKeyValues.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a sell result: stored data as nested field 1, and leaf as a varint in field 2 only
    /// when non-zero.
    /// </summary>
    private static void Write(Proto.ResultItemSell obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ResultItemSell)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ResultItemSell), obj.GetType());
        Proto.StoredData storedData = obj.stored_data;
        if (storedData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(storedData, writer);
            Write(storedData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        long leaf = obj.leaf;
        // Zero is the default and is omitted, so a reader sees leaf 0 both when it was zero and
        // when the field was absent.
        if (leaf != 0L)
        {
            // WriteInt64 on a Variant field uses plain varint encoding, so a negative leaf takes
            // ten bytes on the wire.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(leaf, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Stored data merges into any existing stored_data just as the key reference does above; leaf
    /// is simply overwritten by each field-2 occurrence.
    /// </summary>
    private static Proto.ResultItemSell Read(Proto.ResultItemSell obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ResultItemSell();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Proto.StoredData storedData = Read(obj.stored_data, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (storedData != null) obj.stored_data = storedData;
                    continue;
                }
                case 2: obj.leaf = reader.ReadInt64(); continue;
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a review URL result: optional nested stored data in field 1 and the URL string in
    /// field 2, skipped when null or empty.
    /// </summary>
    private static void Write(Proto.ReviewURLResult obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ReviewURLResult)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ReviewURLResult), obj.GetType());
        Proto.StoredData storedData = obj.stored_data;
        if (storedData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(storedData, writer);
            Write(storedData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        string url = obj.url;
        if (url != null && url != "")
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(url, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Same pattern as the other stored-data results: field 1 merges nested stored data, field 2
    /// overwrites the URL.
    /// </summary>
    private static Proto.ReviewURLResult Read(Proto.ReviewURLResult obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ReviewURLResult();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Proto.StoredData storedData = Read(obj.stored_data, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (storedData != null) obj.stored_data = storedData;
                    continue;
                }
                case 2: obj.url = reader.ReadString(); continue;
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a shop list: optional stored data in field 1, then each shop as a nested field-2
    /// message through the shop overload.
    /// </summary>
    private static void Write(Proto.ShopList obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ShopList)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ShopList), obj.GetType());
        // Shared by the stored-data write and every shop write; each use is closed before the next
        // opens.
        SubItemToken token;
        Proto.StoredData storedData = obj.stored_data;
        if (storedData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            token = ProtoWriter.StartSubItem(storedData, writer);
            Write(storedData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<Pmisc.Shop> list = obj.list;
        if (list != null)
        {
            foreach (Pmisc.Shop shop in list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(shop, writer);
                Write(shop, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads a shop list; stored data may precede or follow the shops, because each field is
    /// dispatched by number.
    /// </summary>
    private static Proto.ShopList Read(Proto.ShopList obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ShopList();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Proto.StoredData storedData = Read(obj.stored_data, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (storedData != null) obj.stored_data = storedData;
                    continue;
                }
                case 2:
                {
                    // Shops are appended to the existing list when present; every shop is read
                    // from null, so no two entries share an object.
                    List<Pmisc.Shop> list = obj.list ?? new List<Pmisc.Shop>();
                    int field = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Pmisc.Shop shop = Read((Pmisc.Shop)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(shop);
                    } while (reader.TryReadFieldHeader(field));
                    continue;
                }
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }

    /// <summary>
    /// Writes a shop result: optional nested stored data in field 1 and a non-zero id as a varint
    /// in field 2.
    /// </summary>
    private static void Write(Proto.ShopResult obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Proto.ShopResult)) TypeModel.ThrowUnexpectedSubtype(typeof(Proto.ShopResult), obj.GetType());
        Proto.StoredData storedData = obj.stored_data;
        if (storedData != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(storedData, writer);
            Write(storedData, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        long id = obj.id;
        // An id of 0 is not written, so on read it cannot be told apart from a missing id.
        if (id != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fills a shop result from the stream; an unknown field between stored data and id is kept as
    /// extension data and does not stop the loop.
    /// </summary>
    private static Proto.ShopResult Read(Proto.ShopResult obj, ProtoReader reader)
    {
        if (obj == null)
        {
            obj = new Proto.ShopResult();
            ProtoReader.NoteObject(obj, reader);
        }
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Proto.StoredData storedData = Read(obj.stored_data, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (storedData != null) obj.stored_data = storedData;
                    continue;
                }
                // ReadInt64 accepts the varint written above; if id appears more than once, the
                // last value read wins.
                case 2: obj.id = reader.ReadInt64(); continue;
                default: reader.AppendExtensionData(obj); continue;
            }
        }
        return obj;
    }
}
