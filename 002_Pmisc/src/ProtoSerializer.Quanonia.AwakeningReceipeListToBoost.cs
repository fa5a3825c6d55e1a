/*
 * Converts several message types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, using one pair of static Write and Read overloads per type on the
 * partial ProtoSerializer model. Each list type emits every element as a repeated length-delimited
 * field 1. It brackets the element's own Write between StartSubItem and EndSubItem, and reads
 * elements back by calling the element's Read once per occurrence. Scalar types emit only nonzero
 * integers as varints and non-null, non-empty strings, each under a fixed field number. Their Read
 * methods dispatch on that same number, and any other number is stored as extension data, which
 * Write then appends again. Every Read creates its object on first use and registers it with
 * NoteObject, so it returns an instance even when no fields are present.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection.Emit;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

public sealed partial class ProtoSerializer : TypeModel {
	private static void Write(global::Quanonia.AwakeningReceipeList obj, ProtoWriter writer)
   	{
		// Only the exact type is accepted; a subclass instance throws here, because this writer
		// knows nothing about fields a subclass adds.
		if(obj.GetType() != typeof(global::Quanonia.AwakeningReceipeList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.AwakeningReceipeList), obj.GetType());
		// A null list writes nothing for field 1, and so does an empty list, so the two cannot be
		// told apart on the wire.
		var tmp2 = obj.list;
		if(tmp2!=null) {
			foreach(var item in tmp2) {
				// Each element gets its own field 1 header with wire type String, which means
				// length-delimited and not packed. A list of three items therefore produces three
				// separate header-plus-payload records.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// StartSubItem reserves room for the element's length prefix, and EndSubItem fills
				// it in once the element's bytes are written. The two calls must always be paired,
				// in this order, around the nested Write.
				var token = ProtoWriter.StartSubItem(item, writer);
				// Overload resolution on the element's static type selects the element's Write
				// overload here, not this one.
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Replays any unknown fields that Read stored through AppendExtensionData, so data with
		// field numbers this code does not handle survives a read-then-write cycle. The cast
		// throws InvalidCastException if the type does not implement IExtensible.
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.AwakeningReceipeList Read(global::Quanonia.AwakeningReceipeList obj, ProtoReader reader)
   	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop; inside a sub-item, the limit comes from the length prefix.
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					// The object is created lazily on the first field and registered with the
					// reader through NoteObject before anything is stored in it.
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.AwakeningReceipeList(), reader);
					var tmp3 = obj.list;
					if(tmp3 == null) tmp3=new List<global::Quanonia.AwakeningReceipe>();
					// Remembering the field number lets the do-while drain consecutive occurrences
					// of field 1 in one pass. TryReadFieldHeader consumes the next header only if
					// it matches, and otherwise leaves it for the outer switch.
					int oldField = reader.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(reader);
						// Passing a typed null selects the element's Read overload and makes it
						// build a fresh element rather than merge into an existing one.
						tmp3.Add(Read((global::Quanonia.AwakeningReceipe)null, reader));
						ProtoReader.EndSubItem(token, reader);
					} while(reader.TryReadFieldHeader(oldField));
					break;
				}
				// Any field number other than 1 is kept as extension data rather than dropped;
				// this is the data that Write later appends.
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.AwakeningReceipeList(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		// A message with no fields at all, such as a zero-length sub-item, still yields a new
		// empty instance rather than null.
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.AwakeningReceipeList(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.Banner obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.Banner)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Banner), obj.GetType());
		{ // id
			var tmp5 = obj.id;
			// Zero is treated as the default and omitted, so a reader leaves the field at whatever
			// its constructor set. For example, id 5 is written as tag byte 0x08 (field 1 shifted
			// left 3, plus wire type 0) followed by the byte 0x05, while id 0 writes nothing.
			if(tmp5 != 0L) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				// The value is written as an int64 varint, so a negative value takes the full ten
				// bytes on the wire.
				ProtoWriter.WriteInt64(tmp5, writer);
			}
		}
		{ // type
			var tmp8 = obj.type;
			if(tmp8 != 0L) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp8, writer);
			}
		}
		{ // priority
			var tmp11 = obj.priority;
			if(tmp11 != 0L) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp11, writer);
			}
		}
		{ // title
			var tmp14 = obj.title;
			// Both null and "" are skipped, so an empty title is not distinguishable from an
			// absent one after a round trip.
			if(tmp14 != default(string) && tmp14 != "") {
				// For field 4 with wire type String, the tag byte is (4 << 3) | 2 = 0x22, followed
				// by the UTF-8 length and bytes.
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				ProtoWriter.WriteString(tmp14, writer);
			}
		}
		{ // feature_id
			var tmp17 = obj.feature_id;
			if(tmp17 != 0L) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp17, writer);
			}
		}
		{ // resource_type
			var tmp20 = obj.resource_type;
			if(tmp20 != 0L) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp20, writer);
			}
		}
		{ // resource_id
			var tmp23 = obj.resource_id;
			if(tmp23 != 0L) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp23, writer);
			}
		}
		{ // link
			var tmp26 = obj.link;
			// Field 8 string follows the same skip rule as title; link_argument and the two date
			// strings below do too, and are written as raw strings with no parsing.
			if(tmp26 != default(string) && tmp26 != "") {
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				ProtoWriter.WriteString(tmp26, writer);
			}
		}
		{ // link_type
			var tmp29 = obj.link_type;
			if(tmp29 != 0L) {
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp29, writer);
			}
		}
		{ // link_argument
			var tmp32 = obj.link_argument;
			if(tmp32 != default(string) && tmp32 != "") {
				ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
				ProtoWriter.WriteString(tmp32, writer);
			}
		}
		{ // open_date
			var tmp35 = obj.open_date;
			if(tmp35 != default(string) && tmp35 != "") {
				ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
				ProtoWriter.WriteString(tmp35, writer);
			}
		}
		{ // close_date
			var tmp38 = obj.close_date;
			if(tmp38 != default(string) && tmp38 != "") {
				ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
				ProtoWriter.WriteString(tmp38, writer);
			}
		}
		// Unknown fields captured while reading a Banner are written after all known fields,
		// regardless of where they appeared in the input.
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.Banner Read(global::Quanonia.Banner obj, ProtoReader reader)
   	{
		int field;
		// Fields may arrive in any order. If a scalar field repeats, each case simply assigns, so
		// the last occurrence wins.
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					// Each case number here must match the field number used in the Banner Write;
					// changing one side alone makes the other misread the data.
					var tmp4 = reader.ReadInt64();
					obj.id = tmp4;
					break;
				}
				case 2:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp7 = reader.ReadInt64();
					obj.type = tmp7;
					break;
				}
				case 3:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp10 = reader.ReadInt64();
					obj.priority = tmp10;
					break;
				}
				case 4:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp13 = reader.ReadString();
					// Only a non-null result overwrites title, so the existing value is kept
					// otherwise.
					if(tmp13 != null) obj.title = tmp13;
					break;
				}
				case 5:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp16 = reader.ReadInt64();
					obj.feature_id = tmp16;
					break;
				}
				case 6:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp19 = reader.ReadInt64();
					obj.resource_type = tmp19;
					break;
				}
				case 7:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp22 = reader.ReadInt64();
					obj.resource_id = tmp22;
					break;
				}
				case 8:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp25 = reader.ReadString();
					if(tmp25 != null) obj.link = tmp25;
					break;
				}
				case 9:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp28 = reader.ReadInt64();
					obj.link_type = tmp28;
					break;
				}
				case 10:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp31 = reader.ReadString();
					if(tmp31 != null) obj.link_argument = tmp31;
					break;
				}
				case 11:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp34 = reader.ReadString();
					if(tmp34 != null) obj.open_date = tmp34;
					break;
				}
				case 12:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					var tmp37 = reader.ReadString();
					if(tmp37 != null) obj.close_date = tmp37;
					break;
				}
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
					// Unknown field numbers, for example 13 or higher, are stored on the object
					// rather than skipped.
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		// A Banner encoded with every field at its default writes no bytes, and this line turns
		// that empty input back into a new instance.
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.Banner(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.BannerList obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.BannerList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.BannerList), obj.GetType());
		// Elements are written in the list's enumeration order, and the reader appends them in
		// stream order, so order is preserved.
		var tmp2 = obj.list;
		if(tmp2!=null) {
			foreach(var item in tmp2) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.BannerList Read(global::Quanonia.BannerList obj, ProtoReader reader)
   	{
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BannerList(), reader);
					var tmp3 = obj.list;
					// The element type for this list is Banner, and each element is decoded by the
					// Banner Read above.
					if(tmp3 == null) tmp3=new List<global::Quanonia.Banner>();
					// FieldNumber is the number of the header just read, which is 1 in this case.
					int oldField = reader.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(reader);
						// Each nested Read stops at its sub-item boundary, so one Banner's fields
						// cannot run into the next.
						tmp3.Add(Read((global::Quanonia.Banner)null, reader));
						ProtoReader.EndSubItem(token, reader);
					} while(reader.TryReadFieldHeader(oldField));
					break;
				}
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BannerList(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		// An empty BannerList message yields an instance whose list is left as the constructor set
		// it.
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BannerList(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.BirthFestival obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.BirthFestival)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.BirthFestival), obj.GetType());
		{ // id
			var tmp5 = obj.id;
			// The six integer fields, numbered 1 to 6, use the nonzero-only varint rule; eve_date,
			// open_date and close_date use the non-empty string rule under fields 7 to 9.
			if(tmp5 != 0L) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp5, writer);
			}
		}
		{ // member_id
			var tmp8 = obj.member_id;
			if(tmp8 != 0L) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp8, writer);
			}
		}
		{ // seq_id
			var tmp11 = obj.seq_id;
			if(tmp11 != 0L) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp11, writer);
			}
		}
		{ // gacha_id
			var tmp14 = obj.gacha_id;
			if(tmp14 != 0L) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp14, writer);
			}
		}
		{ // eve_reward_id
			var tmp17 = obj.eve_reward_id;
			if(tmp17 != 0L) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp17, writer);
			}
		}
		{ // reward_id
			var tmp20 = obj.reward_id;
			if(tmp20 != 0L) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp20, writer);
			}
		}
		{ // eve_date
			var tmp23 = obj.eve_date;
			if(tmp23 != default(string) && tmp23 != "") {
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				ProtoWriter.WriteString(tmp23, writer);
			}
		}
		{ // open_date
			var tmp26 = obj.open_date;
			if(tmp26 != default(string) && tmp26 != "") {
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				ProtoWriter.WriteString(tmp26, writer);
			}
		}
		{ // close_date
			var tmp29 = obj.close_date;
			if(tmp29 != default(string) && tmp29 != "") {
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				ProtoWriter.WriteString(tmp29, writer);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.BirthFestival Read(global::Quanonia.BirthFestival obj, ProtoReader reader)
   	{
		int field;
		// The dispatch covers fields 1 to 9, matching the BirthFestival Write; field 10 and above
		// fall to default.
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp4 = reader.ReadInt64();
					obj.id = tmp4;
					break;
				}
				case 2:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp7 = reader.ReadInt64();
					obj.member_id = tmp7;
					break;
				}
				case 3:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp10 = reader.ReadInt64();
					obj.seq_id = tmp10;
					break;
				}
				case 4:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp13 = reader.ReadInt64();
					obj.gacha_id = tmp13;
					break;
				}
				case 5:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp16 = reader.ReadInt64();
					obj.eve_reward_id = tmp16;
					break;
				}
				case 6:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp19 = reader.ReadInt64();
					obj.reward_id = tmp19;
					break;
				}
				case 7:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp22 = reader.ReadString();
					// The three date fields are stored as the strings received, with no format
					// check in this code.
					if(tmp22 != null) obj.eve_date = tmp22;
					break;
				}
				case 8:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp25 = reader.ReadString();
					if(tmp25 != null) obj.open_date = tmp25;
					break;
				}
				case 9:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					var tmp28 = reader.ReadString();
					if(tmp28 != null) obj.close_date = tmp28;
					break;
				}
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
					// Extension data stored here is emitted again by the AppendExtensionData call
					// at the end of the BirthFestival Write.
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestival(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.BirthFestivalList obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.BirthFestivalList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.BirthFestivalList), obj.GetType());
		// Each BirthFestival element is framed as its own length-delimited field 1 record.
		var tmp2 = obj.list;
		if(tmp2!=null) {
			foreach(var item in tmp2) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.BirthFestivalList Read(global::Quanonia.BirthFestivalList obj, ProtoReader reader)
   	{
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestivalList(), reader);
					var tmp3 = obj.list;
					// The elements decoded below are BirthFestival values read by the
					// BirthFestival overload.
					if(tmp3 == null) tmp3=new List<global::Quanonia.BirthFestival>();
					int oldField = reader.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(reader);
						tmp3.Add(Read((global::Quanonia.BirthFestival)null, reader));
						ProtoReader.EndSubItem(token, reader);
					} while(reader.TryReadFieldHeader(oldField));
					break;
				}
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestivalList(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthFestivalList(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.BirthPlayer obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.BirthPlayer)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.BirthPlayer), obj.GetType());
		{ // id
			var tmp5 = obj.id;
			// BirthPlayer carries only two varint fields, id as 1 and reward_id as 2, each omitted
			// when zero.
			if(tmp5 != 0L) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp5, writer);
			}
		}
		{ // reward_id
			var tmp8 = obj.reward_id;
			if(tmp8 != 0L) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp8, writer);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.BirthPlayer Read(global::Quanonia.BirthPlayer obj, ProtoReader reader)
   	{
		int field;
		// With every field at zero, the encoded BirthPlayer is empty, and this loop exits at once.
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayer(), reader);
					var tmp4 = reader.ReadInt64();
					obj.id = tmp4;
					break;
				}
				case 2:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayer(), reader);
					var tmp7 = reader.ReadInt64();
					obj.reward_id = tmp7;
					break;
				}
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayer(), reader);
					// Any field other than 1 or 2 is kept as extension data.
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayer(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.BirthPlayerList obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.BirthPlayerList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.BirthPlayerList), obj.GetType());
		// Each BirthPlayer element is written inside its own sub-item, so its length prefix bounds
		// the element Read.
		var tmp2 = obj.list;
		if(tmp2!=null) {
			foreach(var item in tmp2) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

	private static global::Quanonia.BirthPlayerList Read(global::Quanonia.BirthPlayerList obj, ProtoReader reader)
   	{
		int field;
		while((field = reader.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayerList(), reader);
					var tmp3 = obj.list;
					if(tmp3 == null) tmp3=new List<global::Quanonia.BirthPlayer>();
					// Non-adjacent runs of field 1 are still collected, because the outer loop
					// re-enters case 1 for each later run.
					int oldField = reader.FieldNumber;
					do {
						var token = ProtoReader.StartSubItem(reader);
						tmp3.Add(Read((global::Quanonia.BirthPlayer)null, reader));
						ProtoReader.EndSubItem(token, reader);
					} while(reader.TryReadFieldHeader(oldField));
					break;
				}
				default:
				{
					if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayerList(), reader);
					reader.AppendExtensionData(obj);
					break;
				}
			}

		}
		// The result is never null, even for an empty message.
		if(obj == null) ProtoReader.NoteObject(obj = new global::Quanonia.BirthPlayerList(), reader);
		return obj;
	}

	private static void Write(global::Quanonia.Boost obj, ProtoWriter writer)
   	{
		if(obj.GetType() != typeof(global::Quanonia.Boost)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Boost), obj.GetType());
		{ // id
			var tmp5 = obj.id;
			// All nine Boost fields are int64 varints numbered 1 to 9 and omitted when zero, so no
			// Boost field is written as a string.
			if(tmp5 != 0L) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp5, writer);
			}
		}
		{ // feature_id
			var tmp8 = obj.feature_id;
			if(tmp8 != 0L) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp8, writer);
			}
		}
		{ // card_id
			var tmp11 = obj.card_id;
			if(tmp11 != 0L) {
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp11, writer);
			}
		}
		{ // value
			var tmp14 = obj.value;
			if(tmp14 != 0L) {
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp14, writer);
			}
		}
		{ // r1
			// Fields r1 to r5 map to field numbers 5 to 9 in order; for example, r3 is written
			// under tag byte (7 << 3) | 0 = 0x38.
			var tmp17 = obj.r1;
			if(tmp17 != 0L) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp17, writer);
			}
		}
		{ // r2
			var tmp20 = obj.r2;
			if(tmp20 != 0L) {
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp20, writer);
			}
		}
		{ // r3
			var tmp23 = obj.r3;
			if(tmp23 != 0L) {
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp23, writer);
			}
		}
		{ // r4
			var tmp26 = obj.r4;
			if(tmp26 != 0L) {
				ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp26, writer);
			}
		}
		{ // r5
			var tmp29 = obj.r5;
			if(tmp29 != 0L) {
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteInt64(tmp29, writer);
			}
		}
		// Unknown fields held on the Boost instance are appended last, after field 9.
		ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	}

}
