/*
 * Encodes and decodes six Dorvatro message types (OtherUser, OtherUserList, Profile, ProfileCard,
 * ProfileUnit, Puzzle) with protobuf-net's ProtoWriter and ProtoReader, through one static Write
 * and one static Read overload per type on the partial ProtoSerializer model. Each Write emits
 * fields in ascending number order, skips zero longs and null or empty strings, and then appends
 * any unknown fields stored on the object. Each Read loops over field headers until the reader
 * reports 0, so fields may arrive in any order, and it creates the target only when the first
 * field is seen, registering it with NoteObject. Nested messages and list items go through the
 * overload for their type, inside StartSubItem/EndSubItem pairs that write or enforce a length
 * prefix. An absent or empty message still reads back as a new empty instance, not null.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class ProtoSerializer:TypeModel {
	/// <summary>
	/// The runtime type must match exactly: a derived instance is sent to ThrowUnexpectedSubtype
	/// instead of being written with this base layout, because this writer knows only the fields
	/// listed below.
	/// </summary>
	private static void Write(global::Dorvatro.OtherUser obj, ProtoWriter dest){
		if((object)obj.GetType()!=typeof(global::Dorvatro.OtherUser))ThrowUnexpectedSubtype( typeof(global::Dorvatro.OtherUser),obj.GetType());
		// Longs are written as varints only when they are non-zero, and a reader that finds no
		// field 1 assigns nothing. Example: uid 150 produces header byte 0x08, which is (1 << 3) |
		// 0 for Variant, followed by 0x96 0x01.
		var __obj = obj.uid;
		if(__obj!=default(long)){
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__obj, dest);
		}
		// A null string and an empty string are both omitted, so the two cases look the same on
		// the wire and the reader never assigns either one back.
		var __objName0 = obj.name;
		if(__objName0==null){} else if(__objName0!=""){
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
	ProtoWriter.WriteString(__objName0, dest);
		}
		var __objName1 = obj.comment;
		if(__objName1==null){} else if(__objName1!=""){
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
	ProtoWriter.WriteString(__objName1, dest);
		}
		var __objName2 = obj.card_id;
		if(__objName2!=default(long)){
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName2, dest);
		}
		var __objName3 = obj.card_level;
		if(__objName3!=default(long)){
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName3, dest);
		}
		var __objName4 = obj.active_skill_level;
		if(__objName4!=default(long)){
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName4, dest);
		}
		var __objName5 = obj.last_access_date;
		if(__objName5==null){} else if(__objName5!=""){
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
	ProtoWriter.WriteString(__objName5, dest);
		}
		// following is written as a length-delimited field 8. The length is known only after the
		// recursive Write has produced the inner fields, so the token from StartSubItem must be
		// passed to EndSubItem after that call and not before it.
		var __objName6 = obj.following;
		if(__objName6==null){ } else {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
	var __tok0 = ProtoWriter.StartSubItem(__objName6, dest);
{
	Write(__objName6,dest);
}
	ProtoWriter.EndSubItem(__tok0, dest);
		}
		var __objName7 = obj.message;
		if(__objName7!=default(long)){
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName7, dest);
		}
		var __objName8 = obj.level;
		if(__objName8!=default(long)){
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName8, dest);
		}
		// Re-emits the fields this type does not map, as captured by AppendExtensionData during
		// Read, so unmapped data survives a read-then-write round trip. The cast requires
		// OtherUser to implement IExtensible.
		ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
	/// <summary>
	/// obj may be null or an existing instance to merge into. Fields present in the stream
	/// overwrite its values, fields absent from the stream leave them as they are, and the result
	/// is never null.
	/// </summary>
	private static global::Dorvatro.OtherUser Read(global::Dorvatro.OtherUser obj, ProtoReader source){
		int field;
		// ReadFieldHeader returns 0 at the end of the data, or at the end of the current
		// sub-item's length when reading a nested message, and that ends the loop. Each branch
		// below handles one field number and then continues to the next header.
		while((field = source.ReadFieldHeader())>0) {
		if(field == 1){
			// The instance is created only when the first field is seen, and NoteObject registers
			// it with the reader before any value is assigned. Every branch repeats this block, so
			// the order of the fields does not matter.
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.uid = val;
		continue;
		} else
		if(field == 2){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			// The value is assigned only when ReadString returns non-null. Otherwise the existing
			// name is kept.
			if(val!=null) obj.name = val;
		continue;
		} else
		if(field == 3){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			if(val!=null) obj.comment = val;
		continue;
		} else
		if(field == 4){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.card_id = val;
		continue;
		} else
		if(field == 5){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.card_level = val;
		continue;
		} else
		if(field == 6){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.active_skill_level = val;
		continue;
		} else
		if(field == 7){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			if(val!=null) obj.last_access_date = val;
		continue;
		} else
		if(field == 8){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			// The current following value is passed in, so Read merges into it, or creates a new
			// OtherUser when it is null. The sub-item token limits that inner loop to the nested
			// length. Example: if field 8 appears twice, both payloads merge into the same
			// following object.
			var val = obj.following;
			var __tok0 = ProtoReader.StartSubItem( source);
			var newVal = Read(val,source);
			ProtoReader.EndSubItem(__tok0, source);
			if(newVal!=null)obj.following= newVal;
		continue;
		} else
		if(field == 9){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.message = val;
		continue;
		} else
		if(field == 10){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.level = val;
		continue;
		} else
		{
			// Any other field number, for example 11, is stored on the instance by
			// AppendExtensionData rather than being discarded. The object is created first because
			// the data needs an instance to be stored on, and Write later appends it back.
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUser();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			source.AppendExtensionData(obj);
		}
	}
	// Reached when the data held no fields, such as a zero-length sub-item, and no target was
	// passed in. An empty instance is still created and noted, so callers never receive null.
	if(obj==null){
		var __lastRef = new global::Dorvatro.OtherUser();
		ProtoReader.NoteObject(__lastRef, source);
		obj = __lastRef;
	}
	return obj;
	}
	/// <summary>
	/// Each list element becomes its own length-delimited field-1 record; the elements are not
	/// packed. A list of three users emits three 0x0A headers, which is (1 &lt;&lt; 3) | 2, each
	/// followed by that user's length and bytes. A null list writes nothing, the same as an empty
	/// list.
	/// </summary>
	private static void Write(global::Dorvatro.OtherUserList obj, ProtoWriter dest){
		if((object)obj.GetType()!=typeof(global::Dorvatro.OtherUserList))ThrowUnexpectedSubtype( typeof(global::Dorvatro.OtherUserList),obj.GetType());
		var __objName0 = obj.list;
		if(__objName0==null){} else {
			var __enumr0 = __objName0.GetEnumerator();
			while(__enumr0.MoveNext()){
			var __item = __enumr0.Current;
			{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
	var __tok1 = ProtoWriter.StartSubItem(__item, dest);
{
	Write(__item,dest);
}
	ProtoWriter.EndSubItem(__tok1, dest);
			}}
		}
		ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
	/// <summary>
	/// Reads repeated field 1 as a sequence of nested OtherUser messages. Any other field number is
	/// kept as extension data.
	/// </summary>
	private static global::Dorvatro.OtherUserList Read(global::Dorvatro.OtherUserList obj, ProtoReader source){
		int field;
		while((field = source.ReadFieldHeader())>0) {
		if(field == 1){
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUserList();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
// __tmp0 starts as the existing list when obj.list is non-null, and as a new List otherwise. num0
// records the field number that the outer header has already consumed.
var __tmp0 = obj.list; if(__tmp0==null) __tmp0 = new System.Collections.Generic.List<global::Dorvatro.OtherUser>();
var num0 = source.FieldNumber;
// The do-while reads the item whose header was already read, then keeps going while
// TryReadFieldHeader finds the same number again, so consecutive entries are consumed in one pass.
// A field-1 entry that arrives after some other field re-enters this branch. Each item is decoded
// into a fresh OtherUser because null is passed in.
do {
			var __tok0 = ProtoReader.StartSubItem( source);
			var newVal = Read((global::Dorvatro.OtherUser)null,source);
			ProtoReader.EndSubItem(__tok0, source);
__tmp0.Add(newVal);
} while (source.TryReadFieldHeader(num0));
		continue;
		} else
		{
			if(obj==null){
				var __newRef = new global::Dorvatro.OtherUserList();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			source.AppendExtensionData(obj);
		}
	}
	if(obj==null){
		var __lastRef = new global::Dorvatro.OtherUserList();
		ProtoReader.NoteObject(__lastRef, source);
		obj = __lastRef;
	}
	return obj;
	}
	/// <summary>
	/// Uses the same scheme as the OtherUser writer with a different field map. Here following is a
	/// plain long in field 6, not a nested message.
	/// </summary>
	private static void Write(global::Dorvatro.Profile obj, ProtoWriter dest){
		if((object)obj.GetType()!=typeof(global::Dorvatro.Profile))ThrowUnexpectedSubtype( typeof(global::Dorvatro.Profile),obj.GetType());
		var __obj = obj.uid;
		if(__obj!=default(long)){
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__obj, dest);
		}
		var __objName0 = obj.name;
		if(__objName0==null){} else if(__objName0!=""){
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
	ProtoWriter.WriteString(__objName0, dest);
		}
		var __objName1 = obj.birthday;
		if(__objName1!=default(long)){
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName1, dest);
		}
		var __objName2 = obj.constellation;
		if(__objName2==null){} else if(__objName2!=""){
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
	ProtoWriter.WriteString(__objName2, dest);
		}
		var __objName3 = obj.comment;
		if(__objName3==null){} else if(__objName3!=""){
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
	ProtoWriter.WriteString(__objName3, dest);
		}
		var __objName4 = obj.following;
		if(__objName4!=default(long)){
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName4, dest);
		}
		// other_leader (field 7) and owner_leader (field 8) are nested messages, written through
		// the Write overload that matches each field's declared type. A null value omits the field
		// entirely.
		var __objName5 = obj.other_leader;
		if(__objName5==null){ } else {
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
	var __tok0 = ProtoWriter.StartSubItem(__objName5, dest);
{
	Write(__objName5,dest);
}
	ProtoWriter.EndSubItem(__tok0, dest);
		}
		var __objName6 = obj.owner_leader;
		if(__objName6==null){ } else {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
	var __tok1 = ProtoWriter.StartSubItem(__objName6, dest);
{
	Write(__objName6,dest);
}
	ProtoWriter.EndSubItem(__tok1, dest);
		}
		var __objName7 = obj.friendship;
		if(__objName7!=default(long)){
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName7, dest);
		}
		// Each unit is written as a separate length-delimited field 10, with header byte 0x52,
		// which is (10 << 3) | 2. A null list writes nothing.
		var __objName8 = obj.unit;
		if(__objName8==null){} else {
			var __enumr0 = __objName8.GetEnumerator();
			while(__enumr0.MoveNext()){
			var __item = __enumr0.Current;
			{
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
	var __tok2 = ProtoWriter.StartSubItem(__item, dest);
{
	Write(__item,dest);
}
	ProtoWriter.EndSubItem(__tok2, dest);
			}}
		}
		ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
	/// <summary>
	/// Merges into obj when it is given, or builds a new Profile on the first field, following the
	/// same rules as the OtherUser reader.
	/// </summary>
	private static global::Dorvatro.Profile Read(global::Dorvatro.Profile obj, ProtoReader source){
		int field;
		while((field = source.ReadFieldHeader())>0) {
		if(field == 1){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.uid = val;
		continue;
		} else
		if(field == 2){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			if(val!=null) obj.name = val;
		continue;
		} else
		if(field == 3){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.birthday = val;
		continue;
		} else
		if(field == 4){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			if(val!=null) obj.constellation = val;
		continue;
		} else
		if(field == 5){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			if(val!=null) obj.comment = val;
		continue;
		} else
		if(field == 6){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.following = val;
		continue;
		} else
		if(field == 7){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			// As with OtherUser field 8, an existing leader object is merged into rather than
			// replaced. The result is assigned back only when it is non-null.
			var val = obj.other_leader;
			var __tok0 = ProtoReader.StartSubItem( source);
			var newVal = Read(val,source);
			ProtoReader.EndSubItem(__tok0, source);
			if(newVal!=null)obj.other_leader= newVal;
		continue;
		} else
		if(field == 8){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = obj.owner_leader;
			var __tok1 = ProtoReader.StartSubItem( source);
			var newVal = Read(val,source);
			ProtoReader.EndSubItem(__tok1, source);
			if(newVal!=null)obj.owner_leader= newVal;
		continue;
		} else
		if(field == 9){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.friendship = val;
		continue;
		} else
		if(field == 10){
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
// Consecutive field-10 entries are read in one do-while pass, each one into a new ProfileUnit, and
// added to __tmp1. That list starts as obj.unit when it is non-null, and as a new List otherwise.
var __tmp1 = obj.unit; if(__tmp1==null) __tmp1 = new System.Collections.Generic.List<global::Dorvatro.ProfileUnit>();
var num1 = source.FieldNumber;
do {
			var __tok2 = ProtoReader.StartSubItem( source);
			var newVal = Read((global::Dorvatro.ProfileUnit)null,source);
			ProtoReader.EndSubItem(__tok2, source);
__tmp1.Add(newVal);
} while (source.TryReadFieldHeader(num1));
		continue;
		} else
		{
			if(obj==null){
				var __newRef = new global::Dorvatro.Profile();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			source.AppendExtensionData(obj);
		}
	}
	// An empty body still yields a new Profile, not null.
	if(obj==null){
		var __lastRef = new global::Dorvatro.Profile();
		ProtoReader.NoteObject(__lastRef, source);
		obj = __lastRef;
	}
	return obj;
	}
	/// <summary>
	/// Writes three varint fields only. A card whose values are all zero writes no fields at all,
	/// so its nested body has length 0, and Read then returns a new empty ProfileCard when it is
	/// given null.
	/// </summary>
	private static void Write(global::Dorvatro.ProfileCard obj, ProtoWriter dest){
		if((object)obj.GetType()!=typeof(global::Dorvatro.ProfileCard))ThrowUnexpectedSubtype( typeof(global::Dorvatro.ProfileCard),obj.GetType());
		var __obj = obj.id;
		if(__obj!=default(long)){
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__obj, dest);
		}
		var __objName0 = obj.level;
		if(__objName0!=default(long)){
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName0, dest);
		}
		var __objName1 = obj.active_skill_level;
		if(__objName1!=default(long)){
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName1, dest);
		}
		ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
	/// <summary>
	/// Varints are decoded straight into the long fields. If the same field number appears again
	/// later, it overwrites the earlier value, so the last one wins.
	/// </summary>
	private static global::Dorvatro.ProfileCard Read(global::Dorvatro.ProfileCard obj, ProtoReader source){
		int field;
		while((field = source.ReadFieldHeader())>0) {
		if(field == 1){
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileCard();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.id = val;
		continue;
		} else
		if(field == 2){
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileCard();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.level = val;
		continue;
		} else
		if(field == 3){
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileCard();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.active_skill_level = val;
		continue;
		} else
		{
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileCard();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			// Unknown numbers are kept for re-emission by the ProfileCard writer.
			source.AppendExtensionData(obj);
		}
	}
	if(obj==null){
		var __lastRef = new global::Dorvatro.ProfileCard();
		ProtoReader.NoteObject(__lastRef, source);
		obj = __lastRef;
	}
	return obj;
	}
	/// <summary>
	/// Writes idx as varint field 1, then card as length-delimited field 2 through the overload for
	/// card's declared type. A null card omits field 2.
	/// </summary>
	private static void Write(global::Dorvatro.ProfileUnit obj, ProtoWriter dest){
		if((object)obj.GetType()!=typeof(global::Dorvatro.ProfileUnit))ThrowUnexpectedSubtype( typeof(global::Dorvatro.ProfileUnit),obj.GetType());
		var __obj = obj.idx;
		if(__obj!=default(long)){
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__obj, dest);
		}
		var __objName0 = obj.card;
		if(__objName0==null){ } else {
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
	var __tok0 = ProtoWriter.StartSubItem(__objName0, dest);
{
	Write(__objName0,dest);
}
	ProtoWriter.EndSubItem(__tok0, dest);
		}
		ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
	private static global::Dorvatro.ProfileUnit Read(global::Dorvatro.ProfileUnit obj, ProtoReader source){
		int field;
		while((field = source.ReadFieldHeader())>0) {
		if(field == 1){
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileUnit();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.idx = val;
		continue;
		} else
		if(field == 2){
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileUnit();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			// An existing card is merged into. A new one comes back from Read when card is null.
			var val = obj.card;
			var __tok0 = ProtoReader.StartSubItem( source);
			var newVal = Read(val,source);
			ProtoReader.EndSubItem(__tok0, source);
			if(newVal!=null)obj.card= newVal;
		continue;
		} else
		{
			if(obj==null){
				var __newRef = new global::Dorvatro.ProfileUnit();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			source.AppendExtensionData(obj);
		}
	}
	// A zero-length ProfileUnit body still produces an instance, so the caller adding it to a list
	// never adds null.
	if(obj==null){
		var __lastRef = new global::Dorvatro.ProfileUnit();
		ProtoReader.NoteObject(__lastRef, source);
		obj = __lastRef;
	}
	return obj;
	}
	/// <summary>
	/// Writes eleven long fields as varints and two strings, puid (2) and started_at (13), each
	/// skipped at its default value. Example: status 2 writes 0x18 0x02, because (3 &lt;&lt; 3) | 0
	/// is 24. A negative long such as -1 still takes ten bytes, because WriteInt64 encodes it as a
	/// 64-bit two's-complement varint.
	/// </summary>
	private static void Write(global::Dorvatro.Puzzle obj, ProtoWriter dest){
		if((object)obj.GetType()!=typeof(global::Dorvatro.Puzzle))ThrowUnexpectedSubtype( typeof(global::Dorvatro.Puzzle),obj.GetType());
		var __obj = obj.uid;
		if(__obj!=default(long)){
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__obj, dest);
		}
		var __objName0 = obj.puid;
		if(__objName0==null){} else if(__objName0!=""){
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
	ProtoWriter.WriteString(__objName0, dest);
		}
		var __objName1 = obj.status;
		if(__objName1!=default(long)){
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName1, dest);
		}
		var __objName2 = obj.retry_count;
		if(__objName2!=default(long)){
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName2, dest);
		}
		var __objName3 = obj.continue_count;
		if(__objName3!=default(long)){
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName3, dest);
		}
		var __objName4 = obj.stage_id;
		if(__objName4!=default(long)){
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName4, dest);
		}
		var __objName5 = obj.round_id;
		if(__objName5!=default(long)){
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName5, dest);
		}
		var __objName6 = obj.score;
		if(__objName6!=default(long)){
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName6, dest);
		}
		var __objName7 = obj.remain_second;
		if(__objName7!=default(long)){
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName7, dest);
		}
		var __objName8 = obj.remain_count;
		if(__objName8!=default(long)){
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName8, dest);
		}
		// helper_uid and helper_use follow the same zero-skip rule, so a value of 0 is never sent
		// for either of them.
		var __objName9 = obj.helper_uid;
		if(__objName9!=default(long)){
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName9, dest);
		}
		var __objName10 = obj.helper_use;
		if(__objName10!=default(long)){
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
	ProtoWriter.WriteInt64(__objName10, dest);
		}
		// started_at is written as a raw string. This writer does not parse or check its format.
		var __objName11 = obj.started_at;
		if(__objName11==null){} else if(__objName11!=""){
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
	ProtoWriter.WriteString(__objName11, dest);
		}
		ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
	/// <summary>
	/// Each header is tested against field numbers 1 to 13 in order, and any other number falls
	/// through to the final else, where it is kept as extension data.
	/// </summary>
	private static global::Dorvatro.Puzzle Read(global::Dorvatro.Puzzle obj, ProtoReader source){
		int field;
		while((field = source.ReadFieldHeader())>0) {
		if(field == 1){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.uid = val;
		continue;
		} else
		if(field == 2){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadString();
			if(val!=null) obj.puid = val;
		continue;
		} else
		if(field == 3){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.status = val;
		continue;
		} else
		if(field == 4){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.retry_count = val;
		continue;
		} else
		if(field == 5){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.continue_count = val;
		continue;
		} else
		if(field == 6){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.stage_id = val;
		continue;
		} else
		if(field == 7){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.round_id = val;
		continue;
		} else
		if(field == 8){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.score = val;
		continue;
		} else
		if(field == 9){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.remain_second = val;
		continue;
		} else
		if(field == 10){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.remain_count = val;
		continue;
		} else
		if(field == 11){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.helper_uid = val;
		continue;
		} else
		if(field == 12){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			var val = source.ReadInt64();
			obj.helper_use = val;
		continue;
		} else
		if(field == 13){
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			// Like puid, started_at is assigned only when the decoded string is non-null.
			var val = source.ReadString();
			if(val!=null) obj.started_at = val;
		continue;
		} else
		{
			if(obj==null){
				var __newRef = new global::Dorvatro.Puzzle();
				ProtoReader.NoteObject(__newRef, source);
				obj = __newRef;
			}
			source.AppendExtensionData(obj);
		}
	}
	// A Puzzle with no fields, for example one whose writer found every value at its default,
	// reads back as a new empty Puzzle instead of null.
	if(obj==null){
		var __lastRef = new global::Dorvatro.Puzzle();
		ProtoReader.NoteObject(__lastRef, source);
		obj = __lastRef;
	}
	return obj;
	}
}
