/*
 * Converts a family of record types and their list wrappers to and from the protobuf wire format,
 * using paired static Write and Read overloads on a partial TypeModel. Each Write emits an
 * object's non-default fields under fixed field numbers, then any unknown fields kept from an
 * earlier read. Each Read loops over field headers until the reader reports the end of the current
 * message, and creates its instance only when it first needs one. The list wrappers carry their
 * elements as repeated field 1, each framed as a length-delimited sub-message, and call the
 * element overloads in between, so the element type chosen by overload resolution drives the
 * recursion. The field numbers and wire types in each Write must match the case labels in its
 * Read, or values end up as unknown fields.
 */
using ProtoBuf;
using ProtoBuf.Meta;

using System;
using System.Runtime.CompilerServices;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Decodes a HomeBackground: field 1 into uid and field 2 into home_background_id, both as
	/// int64. Any other field number goes to extension data. The list reader calls this with null,
	/// so the instance is created on the first field, or after the loop if the sub-message is
	/// empty. An empty sub-message therefore still yields a non-null object with both ids 0.
	/// </summary>
	private static global::Dorvatro.HomeBackground Read(global::Dorvatro.HomeBackground item, ProtoBuf.ProtoReader reader) {
		int key;
		// ReadFieldHeader returns 0 at the end of the stream or of the current sub-item bound,
		// which ends the loop. The switch below branches on the field number alone.
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					// Every case repeats this null check so the object exists, and is registered
					// with the reader through NoteObject, before any member is assigned.
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackground(), reader);
					item.uid = reader.ReadInt64();
					break;
				}
				case 2: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackground(), reader);
					item.home_background_id = reader.ReadInt64();
					break;
				}
				default: {
					// An unrecognised field is handed to the item's extension storage, which
					// consumes it from the stream so the loop can go on, and lets a later Write
					// emit it again through AppendExtensionData.
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackground(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// Reached only when no field at all was read, so empty input returns a fresh instance
		// rather than null.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackground(), reader);
		return item;
	}

	/// <summary>
	/// Encodes each element of list as a repeated field 1. A null list and an empty list produce
	/// the same output: no field 1 at all.
	/// </summary>
	private static void Write(global::Dorvatro.HomeBackgroundList item, ProtoBuf.ProtoWriter writer) {
		// Only the exact type is accepted. A subclass instance throws here, because this overload
		// knows only this type's fields and would silently drop the rest.
		if(item.GetType() != typeof(global::Dorvatro.HomeBackgroundList)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.HomeBackgroundList), item.GetType()); }
		var list2 = item.list;
		if (list2 != null)
		{
			foreach(var obj in list2)
			{ 
				// Field 1 with wire type String, meaning length-delimited, gives the tag byte (1
				// << 3) | 2 = 10 before each element.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// StartSubItem reserves the element's length prefix and EndSubItem fills it in
				// after the nested Write. The two calls must bracket exactly one element and close
				// in order.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer); 
				// Resolves by static type to the HomeBackground Write overload, which writes the
				// element's own fields inside the sub-item.
				Write(obj, writer); 
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Unknown fields kept from an earlier Read are written after the known ones.
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Collects the field 1 elements. Each one is decoded by the HomeBackground Read with a null
	/// seed, so every element is a newly created object.
	/// </summary>
	private static global::Dorvatro.HomeBackgroundList Read(global::Dorvatro.HomeBackgroundList item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackgroundList(), reader);
					// When item already holds a list, decoded elements are appended to it rather
					// than replacing its contents.
					System.Collections.Generic.List<global::Dorvatro.HomeBackground> list = item.list;
					if(list == null) list = new System.Collections.Generic.List<global::Dorvatro.HomeBackground>();
					// Keeping the field number lets the inner loop consume adjacent elements with
					// the same number without going back through the switch.
					var fieldNumber = reader.FieldNumber;
					do { 
						System.Collections.Generic.List<global::Dorvatro.HomeBackground> config = list; 
						// Narrows the reader to the element's length, so the nested Read's
						// ReadFieldHeader returns 0 at the element's end. EndSubItem then restores
						// the outer bound.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); 
						var obj = Read(default(global::Dorvatro.HomeBackground), reader); 
						ProtoBuf.ProtoReader.EndSubItem(token, reader); 
						// For example, three consecutive field 1 elements are all added in this
						// one pass. If another field number sits between them, the later elements
						// come back through case 1 of the outer switch.
						config.Add(obj); 
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					// Any field other than 1 on the wrapper is kept as extension data and is not
					// treated as an element.
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackgroundList(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// Input with no fields yields an empty wrapper instance rather than null.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.HomeBackgroundList(), reader);
		return item;
	}

	/// <summary>
	/// Writes the five Item fields in number order: four int64 values as varints and expire_date as
	/// a string. A value equal to its default is left out. For example, uid 5 with quantity 0 emits
	/// only tag 8 followed by 5, and quantity reads back as 0 on a fresh instance.
	/// </summary>
	private static void Write(global::Dorvatro.Item item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.Item)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Item), item.GetType()); }
		if(item.uid != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.uid, writer);
		}
		if(item.item_id != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.item_id, writer);
		}
		if(item.quantity != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.quantity, writer);
		}
		if(item.duration != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.duration, writer);
		}
		// Reads the field into a local so the check and the write see the same value. Both null
		// and an empty string are left out, so the two cannot be told apart after a round trip.
		var expire_date = item.expire_date;
		if (expire_date != null && expire_date != "") {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(expire_date, writer);
		}
		// Extension data always goes last, after field 5.
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Decodes an Item by field number, 1 to 5. If a field number appears twice, the later value
	/// overwrites the earlier one.
	/// </summary>
	private static global::Dorvatro.Item Read(global::Dorvatro.Item item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
					item.uid = reader.ReadInt64();
					break;
				}
				case 2: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
					item.item_id = reader.ReadInt64();
					break;
				}
				case 3: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
					item.quantity = reader.ReadInt64();
					break;
				}
				case 4: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
					item.duration = reader.ReadInt64();
					break;
				}
				case 5: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
					// A null result leaves any existing expire_date unchanged instead of
					// overwriting it with null.
					var value = reader.ReadString();
					if (value != null)
					{
						item.expire_date = value;
					}
					break;
				}
				default: {
					// Unknown field numbers, such as 6 and above, are kept on the item rather than
					// dropped.
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// An empty message still yields a non-null Item with every member at its default.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Item(), reader);
		return item;
	}

	/// <summary>
	/// Writes each Item in list as a length-delimited field 1, using the same framing as the other
	/// list wrappers.
	/// </summary>
	private static void Write(global::Dorvatro.ItemList item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.ItemList)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.ItemList), item.GetType()); }
		var list2 = item.list;
		if (list2 != null)
		{
			foreach(var obj in list2)
			{ 
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer); 
				// Resolves to the Item Write overload, so the element's default-valued members are
				// left out inside the sub-item as well.
				Write(obj, writer); 
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Rebuilds an ItemList from repeated field 1. Each element's fields are read within its own
	/// length bound.
	/// </summary>
	private static global::Dorvatro.ItemList Read(global::Dorvatro.ItemList item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.ItemList(), reader);
					// An ItemList passed in with a list already set gets the decoded items
					// appended after the existing ones.
					System.Collections.Generic.List<global::Dorvatro.Item> list = item.list;
					if(list == null) list = new System.Collections.Generic.List<global::Dorvatro.Item>();
					var fieldNumber = reader.FieldNumber;
					do { 
						System.Collections.Generic.List<global::Dorvatro.Item> config = list; 
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); 
						// Passing default, which is null, makes the Item Read create a separate
						// object for each element.
						var obj = Read(default(global::Dorvatro.Item), reader); 
						ProtoBuf.ProtoReader.EndSubItem(token, reader); 
						config.Add(obj); 
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.ItemList(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.ItemList(), reader);
		return item;
	}

	/// <summary>
	/// Writes a Member's five int64 fields as varints under numbers 1 to 5, skipping each field
	/// that is 0. For example, a Member with only dearpoint set to 3 emits a single tag (4 &lt;&lt;
	/// 3) = 32 followed by 3.
	/// </summary>
	private static void Write(global::Dorvatro.Member item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.Member)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Member), item.GetType()); }
		if(item.uid != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.uid, writer);
		}
		if(item.member_id != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.member_id, writer);
		}
		if(item.member_picture_id != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.member_picture_id, writer);
		}
		if(item.dearpoint != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.dearpoint, writer);
		}
		if(item.name_rank != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.name_rank, writer);
		}
		// Unknown fields captured by the Member Read are written back here.
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Decodes a Member. Its case labels 1 to 5 mirror the numbers used by the Member Write, so
	/// renumbering one side requires the same change on the other.
	/// </summary>
	private static global::Dorvatro.Member Read(global::Dorvatro.Member item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
					item.uid = reader.ReadInt64();
					break;
				}
				case 2: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
					item.member_id = reader.ReadInt64();
					break;
				}
				case 3: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
					item.member_picture_id = reader.ReadInt64();
					break;
				}
				case 4: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
					item.dearpoint = reader.ReadInt64();
					break;
				}
				case 5: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
					item.name_rank = reader.ReadInt64();
					break;
				}
				default: {
					// A field number outside 1 to 5 goes to extension data instead of to any
					// member.
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// A zero-length Member sub-message returns an instance with all five values at 0.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Member(), reader);
		return item;
	}

	/// <summary>
	/// Writes MemberList elements as repeated length-delimited field 1 sub-messages.
	/// </summary>
	private static void Write(global::Dorvatro.MemberList item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.MemberList)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.MemberList), item.GetType()); }
		var list2 = item.list;
		if (list2 != null)
		{
			foreach(var obj in list2)
			{ 
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer); 
				// Each element is written by the Member overload, framed by the surrounding
				// sub-item token.
				Write(obj, writer); 
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Reads a MemberList, adding one Member per field 1 sub-message.
	/// </summary>
	private static global::Dorvatro.MemberList Read(global::Dorvatro.MemberList item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberList(), reader);
					// Decoded members are added after any already present on an existing list.
					System.Collections.Generic.List<global::Dorvatro.Member> list = item.list;
					if(list == null) list = new System.Collections.Generic.List<global::Dorvatro.Member>();
					var fieldNumber = reader.FieldNumber;
					do { 
						System.Collections.Generic.List<global::Dorvatro.Member> config = list; 
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); 
						// The nested Read stops at the element's length bound, not at the end of
						// the whole stream.
						var obj = Read(default(global::Dorvatro.Member), reader); 
						ProtoBuf.ProtoReader.EndSubItem(token, reader); 
						config.Add(obj); 
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberList(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberList(), reader);
		return item;
	}

	/// <summary>
	/// Writes a MemberPicture's two int64 fields, uid as 1 and member_picture_id as 2, leaving out
	/// any that is 0.
	/// </summary>
	private static void Write(global::Dorvatro.MemberPicture item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.MemberPicture)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.MemberPicture), item.GetType()); }
		if(item.uid != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.uid, writer);
		}
		if(item.member_picture_id != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.member_picture_id, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Decodes a MemberPicture. Fields 1 and 2 map to uid and member_picture_id, and any other
	/// field is kept as extension data.
	/// </summary>
	private static global::Dorvatro.MemberPicture Read(global::Dorvatro.MemberPicture item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPicture(), reader);
					item.uid = reader.ReadInt64();
					break;
				}
				case 2: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPicture(), reader);
					item.member_picture_id = reader.ReadInt64();
					break;
				}
				default: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPicture(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// Returns a default-valued instance when the message held no fields.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPicture(), reader);
		return item;
	}

	/// <summary>
	/// Writes each MemberPicture in list as a framed field 1 entry.
	/// </summary>
	private static void Write(global::Dorvatro.MemberPictureList item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.MemberPictureList)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.MemberPictureList), item.GetType()); }
		var list2 = item.list;
		if (list2 != null)
		{
			foreach(var obj in list2)
			{ 
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer); 
				// Resolves to the MemberPicture Write overload.
				Write(obj, writer); 
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Reads repeated field 1 into MemberPicture elements, creating each one new.
	/// </summary>
	private static global::Dorvatro.MemberPictureList Read(global::Dorvatro.MemberPictureList item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPictureList(), reader);
					// An existing list on item is extended, not cleared.
					System.Collections.Generic.List<global::Dorvatro.MemberPicture> list = item.list;
					if(list == null) list = new System.Collections.Generic.List<global::Dorvatro.MemberPicture>();
					var fieldNumber = reader.FieldNumber;
					do { 
						System.Collections.Generic.List<global::Dorvatro.MemberPicture> config = list; 
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); 
						// A null seed makes the element Read allocate the object.
						var obj = Read(default(global::Dorvatro.MemberPicture), reader); 
						ProtoBuf.ProtoReader.EndSubItem(token, reader); 
						config.Add(obj); 
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPictureList(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.MemberPictureList(), reader);
		return item;
	}

	/// <summary>
	/// Writes the ten Options values as varints under numbers 1 to 10 in order, each left out when
	/// 0. Field 10 still fits a one-byte tag: (10 &lt;&lt; 3) | 0 = 80.
	/// </summary>
	private static void Write(global::Dorvatro.Options item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.Options)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Options), item.GetType()); }
		if(item.uid != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.uid, writer);
		}
		if(item.bgm != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.bgm, writer);
		}
		if(item.se != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.se, writer);
		}
		if(item.voice != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.voice, writer);
		}
		if(item.push_system != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.push_system, writer);
		}
		if(item.push_appointment != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.push_appointment, writer);
		}
		if(item.push_ap != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.push_ap, writer);
		}
		if(item.push_guerrilla != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.push_guerrilla, writer);
		}
		if(item.gyro != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.gyro, writer);
		}
		if(item.power_saving != default(long)) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(item.power_saving, writer);
		}
		// Unknown Options fields are written after field 10.
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Decodes Options from numbers 1 to 10. A value that arrives more than once keeps its last
	/// occurrence.
	/// </summary>
	private static global::Dorvatro.Options Read(global::Dorvatro.Options item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.uid = reader.ReadInt64();
					break;
				}
				case 2: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.bgm = reader.ReadInt64();
					break;
				}
				case 3: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.se = reader.ReadInt64();
					break;
				}
				case 4: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.voice = reader.ReadInt64();
					break;
				}
				case 5: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.push_system = reader.ReadInt64();
					break;
				}
				case 6: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.push_appointment = reader.ReadInt64();
					break;
				}
				case 7: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.push_ap = reader.ReadInt64();
					break;
				}
				case 8: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.push_guerrilla = reader.ReadInt64();
					break;
				}
				case 9: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.gyro = reader.ReadInt64();
					break;
				}
				case 10: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					item.power_saving = reader.ReadInt64();
					break;
				}
				default: {
					// Any field numbered above 10, or otherwise unknown, is kept as extension
					// data.
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// An empty Options message yields an instance with all ten settings at 0.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.Options(), reader);
		return item;
	}

	/// <summary>
	/// Writes each Options element as a length-delimited field 1 entry, so the output is the same
	/// as for an equal-sized list of other elements.
	/// </summary>
	private static void Write(global::Dorvatro.OptionsList item, ProtoBuf.ProtoWriter writer) {
		if(item.GetType() != typeof(global::Dorvatro.OptionsList)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.OptionsList), item.GetType()); }
		var list2 = item.list;
		if (list2 != null)
		{
			foreach(var obj in list2)
			{ 
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer); 
				// Resolves to the Options Write overload for the element body.
				Write(obj, writer); 
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(item, writer);
	}

	/// <summary>
	/// Reads an OptionsList from repeated field 1, decoding each entry with the Options Read.
	/// </summary>
	private static global::Dorvatro.OptionsList Read(global::Dorvatro.OptionsList item, ProtoBuf.ProtoReader reader) {
		int key;
		while((key = reader.ReadFieldHeader()) > 0)
		{
			switch(key) {
				case 1: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.OptionsList(), reader);
					// When item already has a list, the decoded Options entries are appended to
					// it.
					System.Collections.Generic.List<global::Dorvatro.Options> list = item.list;
					if(list == null) list = new System.Collections.Generic.List<global::Dorvatro.Options>();
					var fieldNumber = reader.FieldNumber;
					do { 
						System.Collections.Generic.List<global::Dorvatro.Options> config = list; 
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader); 
						// Each element is read inside its own sub-item bound.
						var obj = Read(default(global::Dorvatro.Options), reader); 
						ProtoBuf.ProtoReader.EndSubItem(token, reader); 
						config.Add(obj); 
					} while (reader.TryReadFieldHeader(fieldNumber));
					break;
				}
				default: {
					if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.OptionsList(), reader);
					reader.AppendExtensionData(item);
					break;
				}
			}
		}
		// With no fields present, an empty OptionsList instance is returned rather than null.
		if (item == null) ProtoBuf.ProtoReader.NoteObject(item = new global::Dorvatro.OptionsList(), reader);
		return item;
	}

}
