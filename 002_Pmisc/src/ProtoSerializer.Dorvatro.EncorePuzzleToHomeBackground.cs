public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{

	/// <summary>
	/// Encodes one EncorePuzzle as a flat sequence of protobuf fields 1 to 15, then any stored
	/// unknown fields. Framing is not done here: EncorePuzzleList's Write wraps each call in a
	/// sub-item, so this method only writes the field bytes. obj must be non-null, because GetType
	/// is called on it first.
	/// </summary>
	private static void Write(global::Dorvatro.EncorePuzzle obj, global::ProtoBuf.ProtoWriter dest)
	{
		// Only the exact EncorePuzzle type is accepted; a derived instance makes the library throw
		// rather than be written with just the base fields, so subclass data is never silently
		// dropped.
		if (obj.GetType() != typeof(global::Dorvatro.EncorePuzzle)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.EncorePuzzle), obj.GetType());
		
		
		{	// uid
			// Each long member follows the same rule: a value equal to 0 emits nothing at all, so
			// after a round trip the member holds whatever a fresh instance starts with, not an
			// explicit zero.
			long schemaValue = obj.uid;
			if (schemaValue != default(long))
			{
			    // The header is (field << 3) | wire type, so field 1 as Variant is the single byte
			    // 0x08; uid = 300 then becomes 0x08 0xAC 0x02.
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				// WriteInt64 uses a plain varint, not zigzag, so any negative value, e.g. uid =
				// -1, takes the full 10 bytes after the header.
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// feature_id
			long schemaValue = obj.feature_id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// puid
			// Strings are skipped when null or empty, so the reader cannot tell "" from an absent
			// puid; both leave the member as the instance had it.
			string schemaValue = obj.puid;
			if (schemaValue != default(string) && schemaValue != "")
			{
			    // WireType.String means length-delimited: header byte 0x1A for field 3, then a
			    // varint byte count, then the UTF-8 bytes written by WriteString.
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		{	// status
			// status is a long here and uses varint field 4; FcmToken's status further down is a
			// string on field 5, so the two must not be confused when editing either schema.
			long schemaValue = obj.status;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// retry_count
			long schemaValue = obj.retry_count;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// appear_stage_id
			long schemaValue = obj.appear_stage_id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// encore_stage_id
			long schemaValue = obj.encore_stage_id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// streak
			long schemaValue = obj.streak;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// round_id
			long schemaValue = obj.round_id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// score
			// score follows the zero-skip rule like the others, so a legitimately scored 0 is not
			// distinguishable on the wire from no score.
			long schemaValue = obj.score;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// helper_uid
			long schemaValue = obj.helper_uid;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// helper_use
			long schemaValue = obj.helper_use;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// boost_item_use_cnt
			long schemaValue = obj.boost_item_use_cnt;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// appeared_at
			// appeared_at is carried as text, not as a numeric timestamp, so its format is
			// whatever the caller put in the string.
			string schemaValue = obj.appeared_at;
			if (schemaValue != default(string) && schemaValue != "")
			{
			    // Field 14 with the length-delimited type gives header byte (14 << 3) | 2 = 0x72.
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		{	// started_at
			string schemaValue = obj.started_at;
			if (schemaValue != default(string) && schemaValue != "")
			{
			    // Field 15 gives header byte 0x7A; field numbers up to 15 fit the header in one
			    // byte, a 16th field would need two.
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		// Appended after all known fields, so unknown fields captured by Read are re-emitted and
		// survive a read-modify-write round trip.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	private static global::Dorvatro.EncorePuzzle Read(global::Dorvatro.EncorePuzzle obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the input or of the enclosing sub-item, which
		// ends the loop; fields can arrive in any order.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				// Field numbers not listed below are preserved as extension data instead of being
				// skipped, which is what the final AppendExtensionData in Write relies on.
				default:
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					// The unknown field's payload is consumed here; without this the reader would
					// be positioned on its data and the next header read would be wrong.
					source.AppendExtensionData(obj);
					break;
				case 1        : //uid
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					// If the same field number appears more than once, each case simply
					// overwrites, so the last occurrence wins, e.g. uid 5 then uid 7 yields 7.
					obj.uid = source.ReadInt64();
					break;
				case 2        : //feature_id
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.feature_id = source.ReadInt64();
					break;
				case 3        : //puid
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					// The string is read into a local first so that a null result leaves the
					// existing puid untouched instead of overwriting it.
					var puidValue = source.ReadString();
					if (!(puidValue == null)) obj.puid = puidValue;
					break;
				case 4        : //status
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.status = source.ReadInt64();
					break;
				case 5        : //retry_count
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.retry_count = source.ReadInt64();
					break;
				case 6        : //appear_stage_id
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.appear_stage_id = source.ReadInt64();
					break;
				case 7        : //encore_stage_id
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.encore_stage_id = source.ReadInt64();
					break;
				case 8        : //streak
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.streak = source.ReadInt64();
					break;
				case 9        : //round_id
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.round_id = source.ReadInt64();
					break;
				case 10        : //score
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.score = source.ReadInt64();
					break;
				case 11        : //helper_uid
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.helper_uid = source.ReadInt64();
					break;
				case 12        : //helper_use
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.helper_use = source.ReadInt64();
					break;
				case 13        : //boost_item_use_cnt
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					obj.boost_item_use_cnt = source.ReadInt64();
					break;
				case 14        : //appeared_at
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					// Same null guard as puid: only a non-null string replaces appeared_at.
					var appearedAtValue = source.ReadString();
					if (!(appearedAtValue == null)) obj.appeared_at = appearedAtValue;
					break;
				case 15        : //started_at
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzle();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
					// Same null guard for started_at, the last known field of this message.
					var startedAtValue = source.ReadString();
					if (!(startedAtValue == null)) obj.started_at = startedAtValue;
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.EncorePuzzle();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzle(), source);
		// The null check just before this guarantees a non-null result even for a zero-length
		// sub-item, e.g. an EncorePuzzle with every member zero or empty is written as no bytes
		// and still reads back as an instance.
		return obj;
	}

	/// <summary>
	/// Writes the list as repeated field 1, one length-delimited sub-message per element, plus
	/// stored unknown fields.
	/// </summary>
	private static void Write(global::Dorvatro.EncorePuzzleList obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.EncorePuzzleList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.EncorePuzzleList), obj.GetType());
		
		
		{	// list
			// A null list and an empty list both produce no bytes, so the two cannot be told apart
			// after reading.
			System.Collections.Generic.List<global::Dorvatro.EncorePuzzle> schemaValue = obj.list;
			if (schemaValue != null)
			{
				foreach (global::Dorvatro.EncorePuzzle schemaItem in schemaValue)
				{
					// Each element repeats the header 0x0A; message elements cannot be packed, so
					// n elements give n headers.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					// StartSubItem opens a length-prefixed region for this element; the returned
					// token must be passed to the matching EndSubItem below, in the same nesting
					// order.
					global::ProtoBuf.SubItemToken schemaToken = global::ProtoBuf.ProtoWriter.StartSubItem(schemaItem, dest);
					// Overload resolution on the element's static type calls the EncorePuzzle
					// Write, which writes only the inner fields.
					Write(schemaItem, dest);
					// Closing the sub-item fills in the element's byte length, so the reader can
					// stop at exactly the end of this element.
					global::ProtoBuf.ProtoWriter.EndSubItem(schemaToken, dest);
				}
			}
		}
		
		// Unknown fields of the list object itself go after all elements.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an EncorePuzzleList, gathering consecutive runs of field 1 into a list of EncorePuzzle
	/// elements and keeping any other field as extension data.
	/// </summary>
	private static global::Dorvatro.EncorePuzzleList Read(global::Dorvatro.EncorePuzzleList obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzleList();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzleList(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //list
		
					// obj is null, obj = new global::Dorvatro.EncorePuzzleList();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzleList(), source);
					// An existing list on obj is reused, so elements decoded here are added after
					// any already present rather than replacing them.
					System.Collections.Generic.List<global::Dorvatro.EncorePuzzle> schemaList = obj.list;
					if (schemaList == null)
					{
						// When obj.list is null a fresh list is created locally to receive the
						// decoded elements.
						schemaList = new System.Collections.Generic.List<global::Dorvatro.EncorePuzzle>();
					}
					int fieldNumber;
					// Remembers the current field number so the loop below only continues while
					// the next header repeats it.
					fieldNumber = source.FieldNumber;
					// A do-while is needed because the header of the first element was already
					// consumed by the outer ReadFieldHeader.
					do
					{
						// StartSubItem reads the element's length prefix and limits the reader to
						// that many bytes, so the nested Read stops at the element's end.
						ProtoBuf.SubItemToken schemaToken = ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes the nested Read create a new element instance, so
						// each element is distinct even when empty.
						global::Dorvatro.EncorePuzzle schemaItem = Read((global::Dorvatro.EncorePuzzle)null, source);
						// EndSubItem checks the element was fully consumed and restores the outer
						// limit before the next header is read.
						ProtoBuf.ProtoReader.EndSubItem(schemaToken, source);
						schemaList.Add(schemaItem);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.EncorePuzzleList();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EncorePuzzleList(), source);
		// Returns obj, created by the preceding null check if the input held no fields.
		return obj;
	}

	/// <summary>
	/// Writes an EventCollection: a long on field 1 followed by repeated item sub-messages on field
	/// 2, then unknown fields.
	/// </summary>
	private static void Write(global::Dorvatro.EventCollection obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.EventCollection)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.EventCollection), obj.GetType());
		
		
		{	// ep
			// ep follows the zero-skip rule; ep = 0 emits nothing.
			long schemaValue = obj.ep;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// item
			System.Collections.Generic.List<global::Dorvatro.EventCollectionItem> schemaValue = obj.item;
			if (schemaValue != null)
			{
				foreach (global::Dorvatro.EventCollectionItem schemaItem in schemaValue)
				{
					// Items use header 0x12, field 2 with length-delimited type, once per element.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken schemaToken = global::ProtoBuf.ProtoWriter.StartSubItem(schemaItem, dest);
					// Recurses into the EventCollectionItem overload for the inner fields only;
					// framing is done by the surrounding sub-item calls.
					Write(schemaItem, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(schemaToken, dest);
				}
			}
		}
		
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an EventCollection, handling ep and runs of item sub-messages the same way the list
	/// readers do.
	/// </summary>
	private static global::Dorvatro.EventCollection Read(global::Dorvatro.EventCollection obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.EventCollection();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollection(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //ep
		
					// obj is null, obj = new global::Dorvatro.EventCollection();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollection(), source);
					// A repeated ep field keeps only its last value.
					obj.ep = source.ReadInt64();
					break;
				case 2        : //item
		
					// obj is null, obj = new global::Dorvatro.EventCollection();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollection(), source);
					// As in the other list readers, an existing item list is appended to instead
					// of being cleared.
					System.Collections.Generic.List<global::Dorvatro.EventCollectionItem> schemaList = obj.item;
					if (schemaList == null)
					{
						schemaList = new System.Collections.Generic.List<global::Dorvatro.EventCollectionItem>();
					}
					int fieldNumber;
					fieldNumber = source.FieldNumber;
					do
					{
						ProtoBuf.SubItemToken schemaToken = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each item is decoded into a new instance by passing null.
						global::Dorvatro.EventCollectionItem schemaItem = Read((global::Dorvatro.EventCollectionItem)null, source);
						ProtoBuf.ProtoReader.EndSubItem(schemaToken, source);
						schemaList.Add(schemaItem);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.EventCollection();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollection(), source);
		return obj;
	}

	/// <summary>
	/// Writes an EventCollectionItem as two varint longs, fields 1 and 2, each omitted when zero.
	/// </summary>
	private static void Write(global::Dorvatro.EventCollectionItem obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.EventCollectionItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.EventCollectionItem), obj.GetType());
		
		
		{	// item_id
			long schemaValue = obj.item_id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// quantity
			// A quantity of 0 writes nothing, so reading it back depends on the new instance's
			// starting value rather than on the bytes.
			long schemaValue = obj.quantity;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an EventCollectionItem; with no fields present it still returns a new instance.
	/// </summary>
	private static global::Dorvatro.EventCollectionItem Read(global::Dorvatro.EventCollectionItem obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.EventCollectionItem();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollectionItem(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //item_id
		
					// obj is null, obj = new global::Dorvatro.EventCollectionItem();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollectionItem(), source);
					obj.item_id = source.ReadInt64();
					break;
				case 2        : //quantity
		
					// obj is null, obj = new global::Dorvatro.EventCollectionItem();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollectionItem(), source);
					// quantity is taken as a signed long, so a negative value written as 10 bytes
					// reads back unchanged.
					obj.quantity = source.ReadInt64();
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.EventCollectionItem();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.EventCollectionItem(), source);
		return obj;
	}

	/// <summary>
	/// Writes an FcmToken: id and uid as varint longs, token, platform and status as
	/// length-delimited strings, skipping zero, null and empty values.
	/// </summary>
	private static void Write(global::Dorvatro.FcmToken obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.FcmToken)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.FcmToken), obj.GetType());
		
		
		{	// id
			long schemaValue = obj.id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// token
			string schemaValue = obj.token;
			// An empty token is treated the same as null and not written.
			if (schemaValue != default(string) && schemaValue != "")
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		{	// uid
			long schemaValue = obj.uid;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// platform
			string schemaValue = obj.platform;
			if (schemaValue != default(string) && schemaValue != "")
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		{	// status
			// status here is a string on field 5, unlike the long status of EncorePuzzle.
			string schemaValue = obj.status;
			if (schemaValue != default(string) && schemaValue != "")
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		// Preserved unknown fields follow the five known ones.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an FcmToken; string fields are only assigned when the read string is non-null, and
	/// long fields take the last occurrence.
	/// </summary>
	private static global::Dorvatro.FcmToken Read(global::Dorvatro.FcmToken obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.FcmToken();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //id
		
					// obj is null, obj = new global::Dorvatro.FcmToken();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
					obj.id = source.ReadInt64();
					break;
				case 2        : //token
		
					// obj is null, obj = new global::Dorvatro.FcmToken();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
					var tokenValue = source.ReadString();
					// A null read leaves any token already held by obj in place.
					if (!(tokenValue == null)) obj.token = tokenValue;
					break;
				case 3        : //uid
		
					// obj is null, obj = new global::Dorvatro.FcmToken();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
					obj.uid = source.ReadInt64();
					break;
				case 4        : //platform
		
					// obj is null, obj = new global::Dorvatro.FcmToken();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
					var platformValue = source.ReadString();
					if (!(platformValue == null)) obj.platform = platformValue;
					break;
				case 5        : //status
		
					// obj is null, obj = new global::Dorvatro.FcmToken();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
					var statusValue = source.ReadString();
					// status is stored only when non-null, so an existing value on a reused
					// instance survives.
					if (!(statusValue == null)) obj.status = statusValue;
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.FcmToken();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmToken(), source);
		return obj;
	}

	/// <summary>
	/// Writes an FcmTokenList as repeated field 1 sub-messages, one per element, in list order.
	/// </summary>
	private static void Write(global::Dorvatro.FcmTokenList obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.FcmTokenList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.FcmTokenList), obj.GetType());
		
		
		{	// list
			System.Collections.Generic.List<global::Dorvatro.FcmToken> schemaValue = obj.list;
			if (schemaValue != null)
			{
				foreach (global::Dorvatro.FcmToken schemaItem in schemaValue)
				{
					// Same per-element header 0x0A as the other list types, since each element is
					// a separate sub-message.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken schemaToken = global::ProtoBuf.ProtoWriter.StartSubItem(schemaItem, dest);
					Write(schemaItem, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(schemaToken, dest);
				}
			}
		}
		
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads an FcmTokenList; consecutive field 1 entries are decoded into new FcmToken instances
	/// and added in wire order.
	/// </summary>
	private static global::Dorvatro.FcmTokenList Read(global::Dorvatro.FcmTokenList obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.FcmTokenList();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmTokenList(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //list
		
					// obj is null, obj = new global::Dorvatro.FcmTokenList();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmTokenList(), source);
					System.Collections.Generic.List<global::Dorvatro.FcmToken> schemaList = obj.list;
					if (schemaList == null)
					{
						schemaList = new System.Collections.Generic.List<global::Dorvatro.FcmToken>();
					}
					int fieldNumber;
					fieldNumber = source.FieldNumber;
					do
					{
						ProtoBuf.SubItemToken schemaToken = ProtoBuf.ProtoReader.StartSubItem(source);
						// The nested Read stops at the sub-item limit set by StartSubItem, not at
						// the end of the whole stream.
						global::Dorvatro.FcmToken schemaItem = Read((global::Dorvatro.FcmToken)null, source);
						ProtoBuf.ProtoReader.EndSubItem(schemaToken, source);
						schemaList.Add(schemaItem);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.FcmTokenList();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FcmTokenList(), source);
		return obj;
	}

	/// <summary>
	/// Writes a Follow as varint fields 1 to 3 and a string field 4, each omitted when zero, null
	/// or empty.
	/// </summary>
	private static void Write(global::Dorvatro.Follow obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.Follow)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Follow), obj.GetType());
		
		
		{	// uid
			long schemaValue = obj.uid;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// follow_uid
			long schemaValue = obj.follow_uid;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// is_greeting
			// is_greeting is carried as a long, not a bool, so any non-zero value is written and 0
			// is omitted like every other long.
			long schemaValue = obj.is_greeting;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// last_greeting_date
			// last_greeting_date is written as text only when non-empty.
			string schemaValue = obj.last_greeting_date;
			if (schemaValue != default(string) && schemaValue != "")
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(schemaValue, dest);
			}
		}
		
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a Follow; absent fields leave obj's members as they were.
	/// </summary>
	private static global::Dorvatro.Follow Read(global::Dorvatro.Follow obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.Follow();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Follow(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //uid
		
					// obj is null, obj = new global::Dorvatro.Follow();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Follow(), source);
					obj.uid = source.ReadInt64();
					break;
				case 2        : //follow_uid
		
					// obj is null, obj = new global::Dorvatro.Follow();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Follow(), source);
					obj.follow_uid = source.ReadInt64();
					break;
				case 3        : //is_greeting
		
					// obj is null, obj = new global::Dorvatro.Follow();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Follow(), source);
					// Any non-zero varint is stored as is, so values other than 0 and 1 pass
					// through unchanged.
					obj.is_greeting = source.ReadInt64();
					break;
				case 4        : //last_greeting_date
		
					// obj is null, obj = new global::Dorvatro.Follow();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Follow(), source);
					var lastGreetingDateValue = source.ReadString();
					// Null guard keeps a previous last_greeting_date when the read string is null.
					if (!(lastGreetingDateValue == null)) obj.last_greeting_date = lastGreetingDateValue;
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.Follow();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.Follow(), source);
		return obj;
	}

	/// <summary>
	/// Writes a FollowList as repeated Follow sub-messages on field 1.
	/// </summary>
	private static void Write(global::Dorvatro.FollowList obj, global::ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(global::Dorvatro.FollowList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.FollowList), obj.GetType());
		
		
		{	// list
			System.Collections.Generic.List<global::Dorvatro.Follow> schemaValue = obj.list;
			if (schemaValue != null)
			{
				foreach (global::Dorvatro.Follow schemaItem in schemaValue)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken schemaToken = global::ProtoBuf.ProtoWriter.StartSubItem(schemaItem, dest);
					Write(schemaItem, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(schemaToken, dest);
				}
			}
		}
		
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads a FollowList, adding decoded Follow elements in the order they appear.
	/// </summary>
	private static global::Dorvatro.FollowList Read(global::Dorvatro.FollowList obj, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
		
					// obj is null, obj = new global::Dorvatro.FollowList();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FollowList(), source);
					source.AppendExtensionData(obj);
					break;
				case 1        : //list
		
					// obj is null, obj = new global::Dorvatro.FollowList();
					if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FollowList(), source);
					System.Collections.Generic.List<global::Dorvatro.Follow> schemaList = obj.list;
					if (schemaList == null)
					{
						schemaList = new System.Collections.Generic.List<global::Dorvatro.Follow>();
					}
					int fieldNumber;
					fieldNumber = source.FieldNumber;
					do
					{
						ProtoBuf.SubItemToken schemaToken = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each Follow element is read into its own new instance by passing null.
						global::Dorvatro.Follow schemaItem = Read((global::Dorvatro.Follow)null, source);
						ProtoBuf.ProtoReader.EndSubItem(schemaToken, source);
						schemaList.Add(schemaItem);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
			}
		}
		
		// obj is null, obj = new global::Dorvatro.FollowList();
		if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Dorvatro.FollowList(), source);
		return obj;
	}

	/// <summary>
	/// Writes a HomeBackground as two varint longs on fields 1 and 2, each omitted when zero,
	/// followed by unknown fields.
	/// </summary>
	private static void Write(global::Dorvatro.HomeBackground obj, global::ProtoBuf.ProtoWriter dest)
	{
		// The exact-type check rejects subclasses, as in every Write here.
		if (obj.GetType() != typeof(global::Dorvatro.HomeBackground)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.HomeBackground), obj.GetType());
		
		
		{	// uid
			long schemaValue = obj.uid;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		{	// home_background_id
			// home_background_id = 0 emits nothing, so a zero id is not carried on the wire.
			long schemaValue = obj.home_background_id;
			if (schemaValue != default(long))
			{
			    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(schemaValue, dest);
			}
		}
		
		// Any extension data captured earlier for this object is written last.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
}
