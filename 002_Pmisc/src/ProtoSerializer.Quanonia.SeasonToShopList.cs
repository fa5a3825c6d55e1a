/*
 * Converts three record kinds and their list wrappers to and from the protobuf wire format, using
 * protobuf-net's ProtoReader and ProtoWriter directly rather than reflection. Each Read overload
 * loops over field headers, creates its target lazily on the first field, dispatches on field
 * number, and keeps unknown fields as extension data. List wrappers read and write their single
 * repeated field 1 by framing each element as a length-delimited sub-item and calling the element
 * type's own Read or Write overload. Write overloads emit only non-default values in ascending
 * field order, then replay any stored extension data, so a message read here and written back
 * keeps fields this code does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class ProtoSerializer : TypeModel
{
		/// <summary>
		/// Merges one message into obj, or into a new instance when obj is null, and returns it;
		/// fields absent from the input keep whatever value obj already had.
		/// </summary>
		private static global::Quanonia.Season Read(global::Quanonia.Season obj, global::ProtoBuf.ProtoReader source)
		{
			int field;
			// ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends
			// the loop; a field number may repeat and be handled more than once.
			while((field = source.ReadFieldHeader())>0)
			{
				switch(field)
				{
					case 1: 		{ 
						// The instance is created only once a field arrives, and NoteObject
						// registers it with the reader right away so protobuf-net can resolve any
						// reference to it from later in the stream.
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val84 = source.ReadInt64();
						// A repeated field 1 simply overwrites, so the last value in the stream
						// wins.
						obj.id = val84;
						} break;
					case 2: 		{ 
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val254 = source.ReadString();
						// The field is assigned only when ReadString returns non-null; otherwise
						// obj keeps its prior string.
						if(val254 != null) { obj.label = val254; }
						} break;
					case 3: 		{ 
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val255 = source.ReadString();
						if(val255 != null) { obj.open_date = val255; }
						} break;
					case 4: 		{ 
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val256 = source.ReadString();
						if(val256 != null) { obj.close_date = val256; }
						} break;
					case 5: 		{ 
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val257 = source.ReadString();
						if(val257 != null) { obj.start_display = val257; }
						} break;
					case 6: 		{ 
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val258 = source.ReadString();
						if(val258 != null) { obj.end_display = val258; }
						} break;
					default:
						if(obj==null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						// An unrecognised field number is stored on obj as extension data instead
						// of being thrown away, so a later Write can emit it again.
						source.AppendExtensionData(obj);
						break;
				}
			}
			// An empty message never enters the switch, so this guarantees the caller always gets
			// a non-null instance, even for zero input bytes.
			if(obj == null) { global::Quanonia.Season newobj = new global::Quanonia.Season(); ProtoReader.NoteObject(newobj, source);; obj = newobj; }
			return obj;
		}
		/// <summary>
		/// Writes the list as repeated field 1, one length-delimited sub-message per element,
		/// followed by any extension data.
		/// </summary>
		private static void Write(global::Quanonia.SeasonList obj, global::ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted; a derived instance throws instead of being written
			// without its extra members.
			if(((object)obj).GetType() != typeof(global::Quanonia.SeasonList)) { ThrowUnexpectedSubtype(typeof(global::Quanonia.SeasonList), ((object)obj).GetType()); }
            List<global::Quanonia.Season> dt_list = obj.list;
            // A null list emits nothing for field 1, and so does an empty one; on the wire both
            // look the same as a message with no elements.
            if (dt_list != null)
            {
                foreach (global::Quanonia.Season dt_item in dt_list)
                {
				    // WireType.String is the length-delimited wire type, so the header is (1 << 3)
				    // | 2 = 0x0A, written before every element.
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    // StartSubItem and EndSubItem must stay paired around the nested Write; the
				    // token lets the writer fill in the element's byte length once it has been
				    // written.
				    SubItemToken st_dt_item = ProtoWriter.StartSubItem(dt_item, dest);
				    Write((global::Quanonia.Season)dt_item, dest);
				    ProtoWriter.EndSubItem(st_dt_item, dest);
                }
            }
            // Stored unknown fields go out after the known ones, which keeps field order for the
            // fields handled here.
            ProtoWriter.AppendExtensionData(obj, dest);
		}
		/// <summary>
		/// Reads repeated field 1 by appending one element per occurrence to the list held by obj.
		/// </summary>
		private static global::Quanonia.SeasonList Read(global::Quanonia.SeasonList obj, global::ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader())>0)
			{
				switch(field)
				{
					case 1:  {
						if(obj==null) { global::Quanonia.SeasonList newobj = new global::Quanonia.SeasonList(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						List<global::Quanonia.Season> val259 = obj.list;
						if(val259==null) { val259 = new List<global::Quanonia.Season>(); }
						// The field number is saved so the inner loop can keep consuming
						// consecutive headers for the same field without going back through the
						// switch.
						int atfield_val259 = source.FieldNumber;
						// Each pass reads one element; TryReadFieldHeader consumes the next header
						// only if it matches the saved number, so three adjacent field-1 entries
						// are read in one case visit, while a later field-1 entry after some other
						// field enters case 1 again.
						do { 
						List<global::Quanonia.Season> dest_val259 = val259;
						// StartSubItem limits the reader to this element's length prefix, so the
						// nested Read sees its end as field number 0.
						SubItemToken st_val259 = ProtoReader.StartSubItem(source);
						// Passing null makes the nested Read build a fresh element each time, so
						// the elements never share an instance.
						global::Quanonia.Season val260 = Read((global::Quanonia.Season)null, source);		
						// EndSubItem checks that the element consumed exactly its declared length
						// and restores the outer limit before the next header is read.
						ProtoReader.EndSubItem(st_val259, source);
						dest_val259.Add(val260);
						 } while (source.TryReadFieldHeader(atfield_val259));
						} break;
					default:
						if(obj==null) { global::Quanonia.SeasonList newobj = new global::Quanonia.SeasonList(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { global::Quanonia.SeasonList newobj = new global::Quanonia.SeasonList(); ProtoReader.NoteObject(newobj, source);; obj = newobj; }
			return obj;
		}
		/// <summary>
		/// Merges a 23-field record; integers come in as varint int64 and text as strings, with the
		/// same lazy creation, last-value-wins and extension rules as the other Read overloads.
		/// </summary>
		private static global::Quanonia.Shop Read(global::Quanonia.Shop obj, global::ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader())>0)
			{
				switch(field)
				{
					case 1: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val85 = source.ReadInt64();
						// Fields 1, 2, 4 to 7, 11 to 16, 18 and 21 are all read as 64-bit
						// integers, whatever their names suggest.
						obj.id = val85;
						} break;
					case 2: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val86 = source.ReadInt64();
						obj.sort_id = val86;
						} break;
					case 3: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val261 = source.ReadString();
						if(val261 != null) { obj.product_id = val261; }
						} break;
					case 4: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val87 = source.ReadInt64();
						obj.type = val87;
						} break;
					case 5: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val88 = source.ReadInt64();
						obj.pay = val88;
						} break;
					case 6: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val89 = source.ReadInt64();
						obj.group_id = val89;
						} break;
					case 7: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val90 = source.ReadInt64();
						obj.group_seq = val90;
						} break;
					case 8: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val262 = source.ReadString();
						if(val262 != null) { obj.name = val262; }
						} break;
					case 9: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val263 = source.ReadString();
						if(val263 != null) { obj.description = val263; }
						} break;
					case 10: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val264 = source.ReadString();
						if(val264 != null) { obj.detail = val264; }
						} break;
					case 11: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val91 = source.ReadInt64();
						obj.img_id = val91;
						} break;
					case 12: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val92 = source.ReadInt64();
						obj.reward_id = val92;
						} break;
					case 13: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val93 = source.ReadInt64();
						obj.price = val93;
						} break;
					case 14: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val94 = source.ReadInt64();
						obj.stock = val94;
						} break;
					case 15: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val95 = source.ReadInt64();
						obj.restock_type = val95;
						} break;
					case 16: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val96 = source.ReadInt64();
						obj.restock_interval = val96;
						} break;
					case 17: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val265 = source.ReadString();
						// Field 17 and the date and time fields 19, 20, 22 and 23 are kept as
						// plain strings; no parsing or format check happens here.
						if(val265 != null) { obj.restock_date = val265; }
						} break;
					case 18: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val97 = source.ReadInt64();
						obj.is_limit = val97;
						} break;
					case 19: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val266 = source.ReadString();
						if(val266 != null) { obj.open_date = val266; }
						} break;
					case 20: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val267 = source.ReadString();
						if(val267 != null) { obj.close_date = val267; }
						} break;
					case 21: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val98 = source.ReadInt64();
						obj.open_week = val98;
						} break;
					case 22: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val268 = source.ReadString();
						if(val268 != null) { obj.open_time = val268; }
						} break;
					case 23: 		{ 
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						string val269 = source.ReadString();
						if(val269 != null) { obj.close_time = val269; }
						} break;
					default:
						if(obj==null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						// Numbers above 23, or any others not listed, are kept as extension data.
						source.AppendExtensionData(obj);
						break;
				}
			}
			// An input with no fields still yields a new instance whose members keep their
			// constructor defaults.
			if(obj == null) { global::Quanonia.Shop newobj = new global::Quanonia.Shop(); ProtoReader.NoteObject(newobj, source);; obj = newobj; }
			return obj;
		}
		/// <summary>
		/// Writes each field in ascending number order, skipping zero integers and null or empty
		/// strings, then any extension data.
		/// </summary>
		private static void Write(global::Quanonia.Shop obj, global::ProtoBuf.ProtoWriter dest)
		{
			// As in the list writer, a derived type throws instead of being written as this type.
			if(((object)obj).GetType() != typeof(global::Quanonia.Shop)) { ThrowUnexpectedSubtype(typeof(global::Quanonia.Shop), ((object)obj).GetType()); }
			{
				long ___val100 = obj.id;
				// Zero is left off the wire, so reading it back leaves the field at its initial
				// value; a zero id and a missing id look the same.
				if(___val100 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				// For example, id = 5 writes header (1 << 3) | 0 = 0x08, then the varint byte
				// 0x05; a negative value always takes ten varint bytes.
				ProtoWriter.WriteInt64(___val100, dest);
				}
			}
			{
				long ___val101 = obj.sort_id;
				if(___val101 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val101, dest);
				}
			}
			{
				string ___val270 = obj.product_id;
				// Null and "" both omit the field, so neither can be told apart from the other, or
				// from a missing field, after a round trip.
				if(___val270 != null && ___val270 != "")
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					// A non-empty string is written as its encoded byte length followed by the
					// bytes.
					ProtoWriter.WriteString(___val270, dest);
				}
			}
			{
				long ___val102 = obj.type;
				if(___val102 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val102, dest);
				}
			}
			{
				long ___val103 = obj.pay;
				if(___val103 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val103, dest);
				}
			}
			{
				long ___val104 = obj.group_id;
				if(___val104 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val104, dest);
				}
			}
			{
				long ___val105 = obj.group_seq;
				if(___val105 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val105, dest);
				}
			}
			{
				string ___val271 = obj.name;
				if(___val271 != null && ___val271 != "")
				{
					ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
					ProtoWriter.WriteString(___val271, dest);
				}
			}
			{
				string ___val272 = obj.description;
				if(___val272 != null && ___val272 != "")
				{
					ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
					ProtoWriter.WriteString(___val272, dest);
				}
			}
			{
				string ___val273 = obj.detail;
				if(___val273 != null && ___val273 != "")
				{
					ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
					ProtoWriter.WriteString(___val273, dest);
				}
			}
			{
				long ___val106 = obj.img_id;
				if(___val106 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val106, dest);
				}
			}
			{
				long ___val107 = obj.reward_id;
				if(___val107 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val107, dest);
				}
			}
			{
				long ___val108 = obj.price;
				if(___val108 != default(long)) 
				{
					// For example, price = 150 writes header (13 << 3) | 0 = 104 = 0x68, then the
					// two varint bytes 0x96 0x01.
					ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val108, dest);
				}
			}
			{
				long ___val109 = obj.stock;
				if(___val109 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val109, dest);
				}
			}
			{
				long ___val110 = obj.restock_type;
				if(___val110 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val110, dest);
				}
			}
			{
				long ___val111 = obj.restock_interval;
				if(___val111 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val111, dest);
				}
			}
			{
				string ___val274 = obj.restock_date;
				if(___val274 != null && ___val274 != "")
				{
					ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
					ProtoWriter.WriteString(___val274, dest);
				}
			}
			{
				long ___val112 = obj.is_limit;
				if(___val112 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
				// The value is written as a general int64; nothing here limits it to 0 or 1.
				ProtoWriter.WriteInt64(___val112, dest);
				}
			}
			{
				string ___val275 = obj.open_date;
				if(___val275 != null && ___val275 != "")
				{
					ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
					ProtoWriter.WriteString(___val275, dest);
				}
			}
			{
				string ___val276 = obj.close_date;
				if(___val276 != null && ___val276 != "")
				{
					ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
					ProtoWriter.WriteString(___val276, dest);
				}
			}
			{
				long ___val113 = obj.open_week;
				if(___val113 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val113, dest);
				}
			}
			{
				string ___val277 = obj.open_time;
				if(___val277 != null && ___val277 != "")
				{
					ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
					ProtoWriter.WriteString(___val277, dest);
				}
			}
			{
				string ___val278 = obj.close_time;
				if(___val278 != null && ___val278 != "")
				{
					ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
					ProtoWriter.WriteString(___val278, dest);
				}
			}
            // Known fields are always written before the stored unknown ones, even if those had
            // lower numbers in the input.
            ProtoWriter.AppendExtensionData(obj, dest);
		}
		/// <summary>
		/// Reads a two-integer record, fields 1 and 2, by the same merge rules as the other Read
		/// overloads; a message with neither field still returns a new instance.
		/// </summary>
		private static global::Quanonia.ShopFragmentGroup Read(global::Quanonia.ShopFragmentGroup obj, global::ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader())>0)
			{
				switch(field)
				{
					case 1: 		{ 
						if(obj==null) { global::Quanonia.ShopFragmentGroup newobj = new global::Quanonia.ShopFragmentGroup(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val114 = source.ReadInt64();
						obj.group_id = val114;
						} break;
					case 2: 		{ 
						if(obj==null) { global::Quanonia.ShopFragmentGroup newobj = new global::Quanonia.ShopFragmentGroup(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						long val115 = source.ReadInt64();
						obj.num = val115;
						} break;
					default:
						if(obj==null) { global::Quanonia.ShopFragmentGroup newobj = new global::Quanonia.ShopFragmentGroup(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { global::Quanonia.ShopFragmentGroup newobj = new global::Quanonia.ShopFragmentGroup(); ProtoReader.NoteObject(newobj, source);; obj = newobj; }
			return obj;
		}
		/// <summary>
		/// Writes fields 1 and 2 as varints only when they are non-zero, so an all-zero record
		/// writes only its extension data, which may be nothing at all.
		/// </summary>
		private static void Write(global::Quanonia.ShopFragmentGroup obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(((object)obj).GetType() != typeof(global::Quanonia.ShopFragmentGroup)) { ThrowUnexpectedSubtype(typeof(global::Quanonia.ShopFragmentGroup), ((object)obj).GetType()); }
			{
				long ___val116 = obj.group_id;
				if(___val116 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val116, dest);
				}
			}
			{
				long ___val117 = obj.num;
				if(___val117 != default(long)) 
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteInt64(___val117, dest);
				}
			}
            ProtoWriter.AppendExtensionData(obj, dest);
		}
		/// <summary>
		/// Builds the element list from repeated field 1, each element a length-delimited
		/// sub-message read by the two-field Read above.
		/// </summary>
		private static global::Quanonia.ShopFragmentGroupList Read(global::Quanonia.ShopFragmentGroupList obj, global::ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader())>0)
			{
				switch(field)
				{
					case 1:  {
						if(obj==null) { global::Quanonia.ShopFragmentGroupList newobj = new global::Quanonia.ShopFragmentGroupList(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						List<global::Quanonia.ShopFragmentGroup> val279 = obj.list;
						if(val279==null) { val279 = new List<global::Quanonia.ShopFragmentGroup>(); }
						// Saving the number lets adjacent field-1 entries be read in one pass of
						// the inner loop.
						int atfield_val279 = source.FieldNumber;
						do { 
						List<global::Quanonia.ShopFragmentGroup> dest_val279 = val279;
						SubItemToken st_val279 = ProtoReader.StartSubItem(source);
						// Each element starts from null, so a zero-length sub-message still adds a
						// new, all-default element.
						global::Quanonia.ShopFragmentGroup val280 = Read((global::Quanonia.ShopFragmentGroup)null, source);		
						ProtoReader.EndSubItem(st_val279, source);
						dest_val279.Add(val280);
						 } while (source.TryReadFieldHeader(atfield_val279));
						} break;
					default:
						if(obj==null) { global::Quanonia.ShopFragmentGroupList newobj = new global::Quanonia.ShopFragmentGroupList(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { global::Quanonia.ShopFragmentGroupList newobj = new global::Quanonia.ShopFragmentGroupList(); ProtoReader.NoteObject(newobj, source);; obj = newobj; }
			return obj;
		}
		/// <summary>
		/// Frames each element as a field-1 sub-item around the two-field Write; a null or empty
		/// list writes no element fields.
		/// </summary>
		private static void Write(global::Quanonia.ShopFragmentGroupList obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(((object)obj).GetType() != typeof(global::Quanonia.ShopFragmentGroupList)) { ThrowUnexpectedSubtype(typeof(global::Quanonia.ShopFragmentGroupList), ((object)obj).GetType()); }
            List<global::Quanonia.ShopFragmentGroup> dt_list = obj.list;
            if (dt_list != null)
            {
                foreach (global::Quanonia.ShopFragmentGroup dt_item in dt_list)
                {
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    // Each StartSubItem must be closed by its EndSubItem before the next header,
				    // or the length prefixes go out of step.
				    SubItemToken st_dt_item = ProtoWriter.StartSubItem(dt_item, dest);
				    Write((global::Quanonia.ShopFragmentGroup)dt_item, dest);
				    ProtoWriter.EndSubItem(st_dt_item, dest);
                }
            }
            ProtoWriter.AppendExtensionData(obj, dest);
		}
		/// <summary>
		/// Appends one record per field-1 entry to the list held by obj, reading each through the
		/// 23-field Read.
		/// </summary>
		private static global::Quanonia.ShopList Read(global::Quanonia.ShopList obj, global::ProtoBuf.ProtoReader source)
		{
			int field;
			while((field = source.ReadFieldHeader())>0)
			{
				switch(field)
				{
					case 1:  {
						if(obj==null) { global::Quanonia.ShopList newobj = new global::Quanonia.ShopList(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						List<global::Quanonia.Shop> val281 = obj.list;
						if(val281==null) { val281 = new List<global::Quanonia.Shop>(); }
						// Saving the number keeps a run of adjacent field-1 entries inside the
						// do-while loop.
						int atfield_val281 = source.FieldNumber;
						do { 
						List<global::Quanonia.Shop> dest_val281 = val281;
						SubItemToken st_val281 = ProtoReader.StartSubItem(source);
						// A fresh record is built for each element, starting from null.
						global::Quanonia.Shop val282 = Read((global::Quanonia.Shop)null, source);		
						// EndSubItem checks that the record used exactly its prefixed length, so a
						// truncated element fails here instead of spilling into the next one.
						ProtoReader.EndSubItem(st_val281, source);
						dest_val281.Add(val282);
						 } while (source.TryReadFieldHeader(atfield_val281));
						} break;
					default:
						if(obj==null) { global::Quanonia.ShopList newobj = new global::Quanonia.ShopList(); ProtoReader.NoteObject(newobj, source); obj = newobj; }
						source.AppendExtensionData(obj);
						break;
				}
			}
			if(obj == null) { global::Quanonia.ShopList newobj = new global::Quanonia.ShopList(); ProtoReader.NoteObject(newobj, source);; obj = newobj; }
			return obj;
		}
		/// <summary>
		/// Writes every record as a length-delimited field-1 entry, in list order, which the reader
		/// keeps on append.
		/// </summary>
		private static void Write(global::Quanonia.ShopList obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(((object)obj).GetType() != typeof(global::Quanonia.ShopList)) { ThrowUnexpectedSubtype(typeof(global::Quanonia.ShopList), ((object)obj).GetType()); }
            List<global::Quanonia.Shop> dt_list = obj.list;
            if (dt_list != null)
            {
                foreach (global::Quanonia.Shop dt_item in dt_list)
                {
				    // The header byte is 0x0A for each record, as with the other list writers.
				    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				    SubItemToken st_dt_item = ProtoWriter.StartSubItem(dt_item, dest);
				    Write((global::Quanonia.Shop)dt_item, dest);
				    ProtoWriter.EndSubItem(st_dt_item, dest);
                }
            }
            // Extension data kept when the list message was read comes last, after all elements.
            ProtoWriter.AppendExtensionData(obj, dest);
		}
}
