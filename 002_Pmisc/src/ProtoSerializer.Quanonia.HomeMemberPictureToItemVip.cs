/*
 * Serialization code for several Quanonia message types: member pictures and their lists, home
 * messages and their lists, items and their lists, and a writer for the VIP item entry. Each Write
 * rejects subclasses, writes each scalar field under a fixed tag only when it is non-zero or a
 * non-empty string, then appends stored extension data. Each Read walks field headers until the
 * message ends, creates and registers the object on first need, assigns known tags, and keeps
 * unknown tags as extension data. List types carry their elements as repeated length-delimited
 * field 1 entries, handled by the matching element overload.
 */
#pragma warning disable CS1591, CS0612, NullableContextAttribute, NullablePublicOnly
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Fills obj from the current message, creating it when null; tags 1 and 3 to 6 are varint
	/// int64 values and tag 2 is the label string, matching the tag layout the other picture
	/// overloads use.
	/// </summary>
	private static Quanonia.HomeMemberPicture Read(Quanonia.HomeMemberPicture obj, ProtoReader reader) {
		int num;
		// ReadFieldHeader yields zero at the end of the current message or sub-item, which ends
		// the loop; inside a list entry that boundary is set by StartSubItem.
		while ((num = reader.ReadFieldHeader()) > 0) {
			long num2;
			if (num == 1) {
				// The object is made lazily so a caller-supplied instance is reused; NoteObject
				// registers a new instance with the reader right after construction, before any
				// field is assigned.
				if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.id = num2;
				continue;
			}
			if (num == 2) {
				if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
				string text = reader.ReadString();
				// A null result leaves the existing label as it was, so only a real string
				// replaces it.
				if (text != null) { obj.label = text; }
				continue;
			}
			if (num == 3) {
				if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.target_type = num2;
				continue;
			}
			if (num == 4) {
				if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.target_id = num2;
				continue;
			}
			if (num == 5) {
				if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.resource_id = num2;
				continue;
			}
			if (num == 6) {
				if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.thumbnail_resource_id = num2;
				continue;
			}
			// Any tag outside 1 to 6, say tag 7, is not an error: its raw bytes are kept on the
			// object so AppendExtensionData on the writer side can emit them again.
			if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
			reader.AppendExtensionData(obj);
		}
		// A message with no fields at all still returns a new empty instance, so callers never get
		// null back from this method.
		if (obj == null) { obj = new Quanonia.HomeMemberPicture(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}

	/// <summary>
	/// Writes each picture in the list as its own length-delimited entry under field 1; an exact
	/// type check makes a subclass instance throw instead of losing its extra data.
	/// </summary>
	private static void Write(Quanonia.HomeMemberPictureList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(Quanonia.HomeMemberPictureList)) { TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.HomeMemberPictureList), obj.GetType()); }
		{ List<Quanonia.HomeMemberPicture> list = obj.list;
		// A null list and an empty list both produce no field 1 bytes, so either reads back the
		// same way.
		if (list != null) {
		foreach (Quanonia.HomeMemberPicture current in list) {
		// The order here is required: header with wire type String, then StartSubItem to reserve
		// the length prefix, then the element body, then EndSubItem to fill in the length. With
		// three pictures this block runs three times, giving three separate field 1 entries.
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken val = ProtoWriter.StartSubItem(current, writer);
		Write(current, writer);
		ProtoWriter.EndSubItem(val, writer); } } }
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Rebuilds a picture list from repeated field 1 entries, each read as a nested message through
	/// the single-picture Read overload.
	/// </summary>
	private static Quanonia.HomeMemberPictureList Read(Quanonia.HomeMemberPictureList obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (obj == null) { obj = new Quanonia.HomeMemberPictureList(); ProtoReader.NoteObject(obj, reader); }
				List<Quanonia.HomeMemberPicture> list = obj.list;
				if (list == null) { list = new List<Quanonia.HomeMemberPicture>(); }
				// The current tag is kept so TryReadFieldHeader consumes the next header only when
				// it is the same tag, letting a run of adjacent entries be read in the inner loop;
				// if tag 1 shows up again after some other tag, the outer loop handles it anew.
				int fieldNumber = reader.FieldNumber;
				do { SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so every entry becomes a fresh picture rather than
					// overwriting one object.
					Quanonia.HomeMemberPicture item = Read((Quanonia.HomeMemberPicture)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			// Tags other than 1 go to extension data, the same rule the single-picture reader
			// applies.
			if (obj == null) { obj = new Quanonia.HomeMemberPictureList(); ProtoReader.NoteObject(obj, reader); }
			reader.AppendExtensionData(obj);
		}
		if (obj == null) { obj = new Quanonia.HomeMemberPictureList(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}

	/// <summary>
	/// Writes a home message with varint int64 values at tags 1 to 3, 5 to 8 and 13, and strings at
	/// tags 4, 9 to 12, 14 and 15, in ascending tag order.
	/// </summary>
	private static void Write(Quanonia.HomeMessage obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(Quanonia.HomeMessage)) { TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.HomeMessage), obj.GetType()); }
		long num = obj.id;
		// Zero is skipped, so a zero id costs no bytes and reads back as the field's default. For
		// id 300 the output is header byte 0x08, that is tag 1 shifted left by three with wire
		// type 0, then the varint bytes 0xAC 0x02. A negative value is written as a ten-byte
		// varint.
		if (num != 0L) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num, writer); }
		{ long num2 = obj.type;
		if (num2 != 0L) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num2, writer); } }
		{ long num3 = obj.target_id;
		if (num3 != 0L) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num3, writer); } }
		string item = obj.message;
		if (item != null) {
		// Null and empty strings are both skipped; reading back then leaves the field at whatever
		// the constructor set. A non-empty message gets header byte 0x22, tag 4 with wire type 2,
		// then a length and the UTF-8 bytes.
		if (!(item == "")) { ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
		ProtoWriter.WriteString(item, writer); } }
		{ long num4 = obj.cond_type;
		if (num4 != 0L) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num4, writer); } }
		long num5 = obj.cond1;
		if (num5 != 0L) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num5, writer); }
		{ long num6 = obj.cond2;
		if (num6 != 0L) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num6, writer); } }
		long num7 = obj.cond3;
		if (num7 != 0L) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num7, writer); }
		string item2 = obj.cond_start_time;
		if (item2 != null) {
		if (!(item2 == "")) { ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
		ProtoWriter.WriteString(item2, writer); } }
		string item3 = obj.cond_end_time;
		if (item3 != null) {
		if (!(item3 == "")) { ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
		ProtoWriter.WriteString(item3, writer); } }
		string item4 = obj.cond_start_date;
		if (item4 != null) {
		if (!(item4 == "")) { ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
		ProtoWriter.WriteString(item4, writer); } }
		string item5 = obj.cond_end_date;
		if (item5 != null) {
		if (!(item5 == "")) { ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
		ProtoWriter.WriteString(item5, writer); } }
		long num8 = obj.resource_id;
		if (num8 != 0L) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num8, writer); }
		string item6 = obj.open_date;
		if (item6 != null) {
		if (!(item6 == "")) { ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
		ProtoWriter.WriteString(item6, writer); } }
		string item7 = obj.close_date;
		if (item7 != null) {
		if (!(item7 == "")) { ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
		ProtoWriter.WriteString(item7, writer); } }
		// Extension data is written after all known tags, so unknown fields kept by Read come out
		// at the end of the message.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Mirrors the home message writer's tag layout. When a tag appears twice in one message, each
	/// read assigns again, so the last value wins.
	/// </summary>
	private static Quanonia.HomeMessage Read(Quanonia.HomeMessage obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			long num2;
			string text;
			if (num == 1) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.id = num2;
				continue;
			}
			if (num == 2) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.type = num2;
				continue;
			}
			if (num == 3) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.target_id = num2;
				continue;
			}
			if (num == 4) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				// As with every string tag here, a null read leaves the previous value untouched.
				if (text != null) { obj.message = text; }
				continue;
			}
			if (num == 5) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.cond_type = num2;
				continue;
			}
			if (num == 6) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.cond1 = num2;
				continue;
			}
			if (num == 7) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.cond2 = num2;
				continue;
			}
			if (num == 8) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.cond3 = num2;
				continue;
			}
			if (num == 9) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.cond_start_time = text; }
				continue;
			}
			if (num == 10) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.cond_end_time = text; }
				continue;
			}
			if (num == 11) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.cond_start_date = text; }
				continue;
			}
			if (num == 12) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.cond_end_date = text; }
				continue;
			}
			if (num == 13) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.resource_id = num2;
				continue;
			}
			if (num == 14) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.open_date = text; }
				continue;
			}
			if (num == 15) {
				if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.close_date = text; }
				continue;
			}
			// Tags 16 and above, and any other unmatched tag, are kept as extension data instead
			// of failing the read.
			if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
			reader.AppendExtensionData(obj);
		}
		// An empty message still yields a new instance.
		if (obj == null) { obj = new Quanonia.HomeMessage(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}

	/// <summary>
	/// Same repeated field 1 layout as the picture list, with each home message written as its own
	/// length-delimited sub-item.
	/// </summary>
	private static void Write(Quanonia.HomeMessageList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(Quanonia.HomeMessageList)) { TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.HomeMessageList), obj.GetType()); }
		{ List<Quanonia.HomeMessage> list = obj.list;
		if (list != null) {
		foreach (Quanonia.HomeMessage current in list) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken val = ProtoWriter.StartSubItem(current, writer);
		Write(current, writer);
		// EndSubItem must pair with the token from the StartSubItem just above it, or the length
		// prefix for this entry is wrong.
		ProtoWriter.EndSubItem(val, writer); } } }
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads repeated field 1 entries into home messages using the same adjacent-run loop as the
	/// picture list reader.
	/// </summary>
	private static Quanonia.HomeMessageList Read(Quanonia.HomeMessageList obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (obj == null) { obj = new Quanonia.HomeMessageList(); ProtoReader.NoteObject(obj, reader); }
				List<Quanonia.HomeMessage> list = obj.list;
				if (list == null) { list = new List<Quanonia.HomeMessage>(); }
				int fieldNumber = reader.FieldNumber;
				do { SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each entry starts from null so the entries never share one object.
					Quanonia.HomeMessage item = Read((Quanonia.HomeMessage)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (obj == null) { obj = new Quanonia.HomeMessageList(); ProtoReader.NoteObject(obj, reader); }
			reader.AppendExtensionData(obj);
		}
		if (obj == null) { obj = new Quanonia.HomeMessageList(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}

	/// <summary>
	/// Writes an item with strings at tags 2, 3, 13 and 14 and varint int64 values at every other
	/// tag from 1 to 12, skipping zero values and null or empty strings.
	/// </summary>
	private static void Write(Quanonia.Item obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(Quanonia.Item)) { TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Item), obj.GetType()); }
		long num = obj.id;
		if (num != 0L) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num, writer); }
		string item = obj.name;
		if (item != null) {
		if (!(item == "")) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
		ProtoWriter.WriteString(item, writer); } }
		string item2 = obj.description;
		if (item2 != null) {
		if (!(item2 == "")) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		ProtoWriter.WriteString(item2, writer); } }
		long num2 = obj.type;
		// Tag 4 with wire type 0 gives header byte 0x20; a type of 0 writes nothing here.
		if (num2 != 0L) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num2, writer); }
		long num3 = obj.value;
		if (num3 != 0L) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num3, writer); }
		{ long num4 = obj.target_id;
		if (num4 != 0L) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num4, writer); } }
		long num5 = obj.feature_id;
		if (num5 != 0L) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num5, writer); }
		{ long num6 = obj.resource_id;
		if (num6 != 0L) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num6, writer); } }
		long num7 = obj.duration;
		if (num7 != 0L) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num7, writer); }
		long num8 = obj.expire;
		if (num8 != 0L) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num8, writer); }
		long num9 = obj.price;
		if (num9 != 0L) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num9, writer); }
		long num10 = obj.disp_flag;
		if (num10 != 0L) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num10, writer); }
		string item3 = obj.open_date;
		if (item3 != null) {
		if (!(item3 == "")) { ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
		ProtoWriter.WriteString(item3, writer); } }
		string item4 = obj.close_date;
		if (item4 != null) {
		if (!(item4 == "")) { ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
		ProtoWriter.WriteString(item4, writer); } }
		// Unknown fields captured by the item reader are written last.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Mirrors the item writer's tags 1 to 14; a missing tag leaves that field at its current
	/// value, which on a fresh instance is the constructor default.
	/// </summary>
	private static Quanonia.Item Read(Quanonia.Item obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			long num2;
			string text;
			if (num == 1) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.id = num2;
				continue;
			}
			if (num == 2) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.name = text; }
				continue;
			}
			if (num == 3) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.description = text; }
				continue;
			}
			if (num == 4) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.type = num2;
				continue;
			}
			if (num == 5) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.value = num2;
				continue;
			}
			if (num == 6) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.target_id = num2;
				continue;
			}
			if (num == 7) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.feature_id = num2;
				continue;
			}
			if (num == 8) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.resource_id = num2;
				continue;
			}
			if (num == 9) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.duration = num2;
				continue;
			}
			if (num == 10) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.expire = num2;
				continue;
			}
			if (num == 11) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.price = num2;
				continue;
			}
			if (num == 12) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				num2 = reader.ReadInt64();
				obj.disp_flag = num2;
				continue;
			}
			if (num == 13) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.open_date = text; }
				continue;
			}
			if (num == 14) {
				if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
				text = reader.ReadString();
				if (text != null) { obj.close_date = text; }
				continue;
			}
			// Unmatched tags are kept as extension data for the item.
			if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
			reader.AppendExtensionData(obj);
		}
		// A zero-length item message still returns a new item.
		if (obj == null) { obj = new Quanonia.Item(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}

	/// <summary>
	/// Each item in the list becomes one field 1 sub-item; a null list writes only the extension
	/// data.
	/// </summary>
	private static void Write(Quanonia.ItemList obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(Quanonia.ItemList)) { TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ItemList), obj.GetType()); }
		{ List<Quanonia.Item> list = obj.list;
		if (list != null) {
		foreach (Quanonia.Item current in list) {
		ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
		SubItemToken val = ProtoWriter.StartSubItem(current, writer);
		Write(current, writer);
		ProtoWriter.EndSubItem(val, writer); } } }
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Collects repeated field 1 entries into items through the single-item reader.
	/// </summary>
	private static Quanonia.ItemList Read(Quanonia.ItemList obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (obj == null) { obj = new Quanonia.ItemList(); ProtoReader.NoteObject(obj, reader); }
				List<Quanonia.Item> list = obj.list;
				if (list == null) { list = new List<Quanonia.Item>(); }
				// Adjacent field 1 entries are read in the inner loop; the first header of any
				// other tag ends that loop and goes back to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do { SubItemToken token = ProtoReader.StartSubItem(reader);
					Quanonia.Item item = Read((Quanonia.Item)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				} while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			if (obj == null) { obj = new Quanonia.ItemList(); ProtoReader.NoteObject(obj, reader); }
			reader.AppendExtensionData(obj);
		}
		if (obj == null) { obj = new Quanonia.ItemList(); ProtoReader.NoteObject(obj, reader); }
		return obj;
	}

	/// <summary>
	/// Writes a VIP entry with item_id at tag 1, type at tag 2, label string at tag 3, value at tag
	/// 4 and target_id at tag 5, leaving out zeros and null or empty labels.
	/// </summary>
	private static void Write(Quanonia.ItemVip obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(Quanonia.ItemVip)) { TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.ItemVip), obj.GetType()); }
		long num = obj.item_id;
		if (num != 0L) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num, writer); }
		long num2 = obj.type;
		if (num2 != 0L) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num2, writer); }
		string item = obj.label;
		if (item != null) {
		// Tag 3 with wire type 2 gives header byte 0x1A, followed by the length and bytes of the
		// label.
		if (!(item == "")) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
		ProtoWriter.WriteString(item, writer); } }
		{ long num3 = obj.value;
		if (num3 != 0L) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num3, writer); } }
		long num4 = obj.target_id;
		if (num4 != 0L) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt64(num4, writer); }
		// Stored extension data comes after the five known tags.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
