/*
 * Serializes and deserializes a set of message types to and from the protobuf wire format by hand.
 * Each type has one static Write and one static Read overload, and the overload is chosen by the
 * static type of the argument. Write emits each non-default field in ascending field-number order
 * and nests child messages as length-delimited sub-items between StartSubItem and EndSubItem. It
 * ends by replaying stored extension data. Read loops over field headers, creates its target when
 * the first field arrives, and stores any unrecognised field as extension data so a later Write
 * emits it again. List wrappers and Mission call the element overloads for nested messages, so
 * each StartSubItem token must be paired with exactly one EndSubItem around the nested call.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Quanonia;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Encodes a MemberList as repeated field 1, with one length-delimited Member message per
	/// element in list order. A null list and an empty list both produce no field-1 bytes, so a
	/// reader cannot tell them apart.
	/// </summary>
	private static void Write (MemberList object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		// GetType is called before anything is written, so a null argument fails here. The
		// exact-type comparison rejects subclasses, whose extra members this method would
		// otherwise drop.
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MemberList)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MemberList), type2serialize);
		}
		{
			List<Member> obj = object2serialize.list;
			if (obj != null) {
				// The List enumerator is used directly, so changing the list while it is being
				// written makes MoveNext throw InvalidOperationException.
				List<Member>.Enumerator tempEnum = obj.GetEnumerator ();
				while (tempEnum.MoveNext ()) {
					Member arrayItem = tempEnum.Current;
					// Wire type String marks the length-delimited form used for nested messages.
					// The header must be written before StartSubItem, and StartSubItem and
					// EndSubItem bracket the element bytes so the writer can emit their length.
					ProtoWriter.WriteFieldHeader (1, WireType.String, protoWriter);
					SubItemToken token = ProtoWriter.StartSubItem (arrayItem, protoWriter);
					// Resolves to the Member overload by the element's static type.
					Write (arrayItem, protoWriter);
					ProtoWriter.EndSubItem (token, protoWriter);
				}
			}
		}

		// Re-emits fields that an earlier Read kept as extension data, so unknown fields survive a
		// round trip. They are placed after all known fields.
		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Decodes a MemberList from the current message scope. object2serialize is the instance to
	/// merge into, or null to have one created when the first field arrives.
	/// </summary>
	private static MemberList Read (MemberList object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Fields may arrive in any order and are dispatched by number.
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			// Creation is deferred until a field is actually seen. NoteObject registers the new
			// instance with the reader before its members are read.
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberList (), protoReader);
			{
				List<Member> arrayItem = object2serialize.list;
				if (arrayItem == null)
					arrayItem = new List<Member> ();
				// The field number is saved so the do-while can consume a run of consecutive
				// field-1 elements without going back to the outer switch. If another field
				// interrupts the run, the next field-1 header enters this case again.
				int tmpFieldNumber = protoReader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem (protoReader);
					// Passing default (null) makes the Member reader build a fresh instance for
					// each element rather than merge into an existing one.
					Member item = Read (default(Member), protoReader);
					ProtoReader.EndSubItem (token, protoReader);
					arrayItem.Add (item);
				} while (protoReader.TryReadFieldHeader (tmpFieldNumber));
			}
			break;
		// Any field number without a case, including numbers added to the schema later, is kept as
		// extension data instead of being discarded.
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberList (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		// A message with no fields, such as a zero-length sub-item, still yields a new instance,
		// so this reader never returns null.
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberList (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Writes MemberMessage fields 1 to 5. Each long is sent only when it is non-zero and each
	/// string only when it is neither null nor empty, so default values cost no bytes.
	/// </summary>
	private static void Write (MemberMessage object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MemberMessage)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MemberMessage), type2serialize);
		}
		{
			long obj = object2serialize.id;
			// A zero id looks the same on the wire as a missing one. On read, the member keeps
			// whatever value the fresh instance starts with.
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, WireType.Variant, protoWriter);
				// WriteInt64 with Variant uses plain varint encoding. The value 300 takes two
				// bytes, AC 02, while a negative value such as -1 takes the full ten.
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.member_id;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			string obj = object2serialize.type;
			// Null and "" are both skipped, so after a round trip an empty type reads back as
			// whatever a new instance holds.
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, WireType.String, protoWriter);
				// WriteString writes a length prefix followed by the UTF-8 bytes.
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.interval;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (4, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			string obj = object2serialize.body;
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (5, WireType.String, protoWriter);
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// A later header for the same field overwrites the earlier value. For example, two id fields
	/// leave the last one, which matches protobuf's last-one-wins rule for scalars.
	/// </summary>
	private static MemberMessage Read (MemberMessage object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.id = t;
			}
			break;
		case 2:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.member_id = t;
			}
			break;
		case 3:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
			{
				string t = protoReader.ReadString ();
				// With the null check, a null result from ReadString leaves the member's current
				// value in place.
				if (t != null)
					object2serialize.type = t;
			}
			break;
		case 4:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.interval = t;
			}
			break;
		case 5:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
			{
				string t = protoReader.ReadString ();
				if (t != null)
					object2serialize.body = t;
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
			// Unknown fields are stored on the object itself, which is why the instance must exist
			// before AppendExtensionData is called.
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessage (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Uses the same layout as the MemberList writer: each MemberMessage becomes a length-delimited
	/// field-1 entry, in list order.
	/// </summary>
	private static void Write (MemberMessageList object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MemberMessageList)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MemberMessageList), type2serialize);
		}
		{
			List<MemberMessage> obj = object2serialize.list;
			if (obj != null) {
				List<MemberMessage>.Enumerator tempEnum = obj.GetEnumerator ();
				while (tempEnum.MoveNext ()) {
					MemberMessage arrayItem = tempEnum.Current;
					ProtoWriter.WriteFieldHeader (1, WireType.String, protoWriter);
					SubItemToken token = ProtoWriter.StartSubItem (arrayItem, protoWriter);
					// Dispatches to the MemberMessage overload, which writes fields 1 to 5 inside
					// this sub-item.
					Write (arrayItem, protoWriter);
					ProtoWriter.EndSubItem (token, protoWriter);
				}
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Mirrors the MemberList reader, reading each field-1 payload into a new MemberMessage.
	/// </summary>
	private static MemberMessageList Read (MemberMessageList object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessageList (), protoReader);
			{
				List<MemberMessage> arrayItem = object2serialize.list;
				if (arrayItem == null)
					arrayItem = new List<MemberMessage> ();
				int tmpFieldNumber = protoReader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem (protoReader);
					// Read runs inside the element's sub-item, so its header loop stops at the
					// element boundary rather than at the end of the list.
					MemberMessage item = Read (default(MemberMessage), protoReader);
					// EndSubItem closes the element's scope, so the next header is read at list
					// level again.
					ProtoReader.EndSubItem (token, protoReader);
					arrayItem.Add (item);
				} while (protoReader.TryReadFieldHeader (tmpFieldNumber));
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessageList (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemberMessageList (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Writes id, frame, character1 and character2 as varint fields 1 to 4, and omits any that are
	/// zero.
	/// </summary>
	private static void Write (MemorialPhoto object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MemorialPhoto)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MemorialPhoto), type2serialize);
		}
		{
			long obj = object2serialize.id;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.frame;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.character1;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.character2;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (4, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Fields 1 to 4 map one-to-one onto the members written by the matching Write overload. Keep
	/// these numbers in step with it when adding members.
	/// </summary>
	private static MemorialPhoto Read (MemorialPhoto object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhoto (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.id = t;
			}
			break;
		case 2:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhoto (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.frame = t;
			}
			break;
		case 3:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhoto (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.character1 = t;
			}
			break;
		case 4:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhoto (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.character2 = t;
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhoto (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhoto (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Uses the same layout as the other list writers, with MemorialPhoto messages as repeated
	/// field 1.
	/// </summary>
	private static void Write (MemorialPhotoList object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MemorialPhotoList)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MemorialPhotoList), type2serialize);
		}
		{
			List<MemorialPhoto> obj = object2serialize.list;
			if (obj != null) {
				List<MemorialPhoto>.Enumerator tempEnum = obj.GetEnumerator ();
				while (tempEnum.MoveNext ()) {
					MemorialPhoto arrayItem = tempEnum.Current;
					ProtoWriter.WriteFieldHeader (1, WireType.String, protoWriter);
					SubItemToken token = ProtoWriter.StartSubItem (arrayItem, protoWriter);
					Write (arrayItem, protoWriter);
					ProtoWriter.EndSubItem (token, protoWriter);
				}
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Mirrors the other list readers. Each field-1 payload becomes a new MemorialPhoto built by
	/// the MemorialPhoto reader.
	/// </summary>
	private static MemorialPhotoList Read (MemorialPhotoList object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhotoList (), protoReader);
			{
				List<MemorialPhoto> arrayItem = object2serialize.list;
				if (arrayItem == null)
					arrayItem = new List<MemorialPhoto> ();
				int tmpFieldNumber = protoReader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem (protoReader);
					// A zero-length element still produces an instance, because the MemorialPhoto
					// reader creates one when no field is present.
					MemorialPhoto item = Read (default(MemorialPhoto), protoReader);
					ProtoReader.EndSubItem (token, protoReader);
					arrayItem.Add (item);
				} while (protoReader.TryReadFieldHeader (tmpFieldNumber));
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhotoList (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MemorialPhotoList (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Writes mission_type and mission_value as varint fields 1 and 3, and mission_target as a
	/// nested message in field 2.
	/// </summary>
	private static void Write (Mission object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(Mission)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(Mission), type2serialize);
		}
		{
			long obj = object2serialize.mission_type;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			MissionTarget obj = object2serialize.mission_target;
			// A null target writes nothing. On read, mission_target then keeps its initial value
			// instead of becoming an empty MissionTarget.
			if (obj != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, WireType.String, protoWriter);
				// The nested Write resolves to the MissionTarget overload, which applies its own
				// exact-type check.
				SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem (obj, protoWriter);
				Write (obj, protoWriter);
				ProtoBuf.ProtoWriter.EndSubItem (token, protoWriter);
			}
		}
		{
			long obj = object2serialize.mission_value;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Decodes a Mission. Field 2 is merged into any target already present rather than replaced.
	/// </summary>
	private static Mission Read (Mission object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Mission (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.mission_type = t;
			}
			break;
		case 2:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Mission (), protoReader);
			{
				// Passing the current target means a field 2 that arrives while mission_target is
				// already set is merged into that instance field by field, as protobuf merges
				// repeated embedded messages. When the target is null, the MissionTarget reader
				// creates one.
				MissionTarget obj = object2serialize.mission_target;
				SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (protoReader);
				MissionTarget t = Read (obj, protoReader);
				ProtoBuf.ProtoReader.EndSubItem (token, protoReader);

				// The MissionTarget reader returns an instance in every path, so this assignment
				// runs in practice and stores the new object when the target was null.
				if (t != null)
					object2serialize.mission_target = t;
			}
			break;
		case 3:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Mission (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.mission_value = t;
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Mission (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new Mission (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Writes six long members as varint fields 1 to 6, skipping zeros, and gimmick as repeated
	/// field 7.
	/// </summary>
	private static void Write (MissionTarget object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MissionTarget)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MissionTarget), type2serialize);
		}
		{
			long obj = object2serialize.red;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.green;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.blue;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.yellow;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (4, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.purple;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (5, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			long obj = object2serialize.other;
			if (obj != default(long)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (6, WireType.Variant, protoWriter);
				ProtoBuf.ProtoWriter.WriteInt64 (obj, protoWriter);
			}
		}
		{
			// gimmick is written unpacked, with one field-7 header per value. Unlike the scalar
			// members, elements are not filtered, so zeros are kept: the list [5, 0] becomes 38 05
			// 38 00.
			List<long> obj = object2serialize.gimmick;
			if (obj != null) {
				List<long>.Enumerator tempEnum = obj.GetEnumerator ();
				while (tempEnum.MoveNext ()) {
					long arrayItem = tempEnum.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader (7, WireType.Variant, protoWriter);
					ProtoBuf.ProtoWriter.WriteInt64 (arrayItem, protoWriter);
				}
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Decodes a MissionTarget. Fields 1 to 6 follow the last-one-wins rule, and field 7 may arrive
	/// in either protobuf encoding for repeated scalars.
	/// </summary>
	private static MissionTarget Read (MissionTarget object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.red = t;
			}
			break;
		case 2:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.green = t;
			}
			break;
		case 3:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.blue = t;
			}
			break;
		case 4:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.yellow = t;
			}
			break;
		case 5:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.purple = t;
			}
			break;
		case 6:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				long t = protoReader.ReadInt64 ();
				object2serialize.other = t;
			}
			break;
		case 7:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			{
				List<long> t = object2serialize.gimmick;
				if (t == null)
					t = new List<long> ();
				// Field 7 is accepted in two forms. Variant is the unpacked form this class
				// writes, with one value per header. String is the packed form, a single
				// length-delimited block of consecutive varints.
				if (protoReader.WireType != WireType.String) {
					int tmpFieldNumber = protoReader.FieldNumber;
					// This loop consumes every consecutive field-7 header, so the run 38 05 38 00
					// adds 5 and then 0 in one pass.
					do {
						t.Add (protoReader.ReadInt64 ());
					} while (protoReader.TryReadFieldHeader (tmpFieldNumber));
				} else {
					var tmpSubItemToken = ProtoReader.StartSubItem (protoReader);
					// HasSubValue reports whether packed bytes remain inside the block. For the
					// packed payload 3A 02 05 00 it returns true twice, adding 5 and then 0.
					while (ProtoReader.HasSubValue (@WireType.Variant, protoReader))
						t.Add (protoReader.ReadInt64 ());
					// Closing the sub-item returns the reader to MissionTarget's own scope before
					// it reads the next header.
					ProtoReader.EndSubItem (tmpSubItemToken, protoReader);
				}
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MissionTarget (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Writes id, en, ja, ko and zh as string fields 1 to 5 in that order, omitting any that are
	/// null or empty.
	/// </summary>
	private static void Write (Multilingual object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(Multilingual)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(Multilingual), type2serialize);
		}
		{
			string obj = object2serialize.id;
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, WireType.String, protoWriter);
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}
		{
			string obj = object2serialize.en;
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, WireType.String, protoWriter);
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}
		{
			string obj = object2serialize.ja;
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, WireType.String, protoWriter);
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}
		{
			string obj = object2serialize.ko;
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (4, WireType.String, protoWriter);
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}
		{
			string obj = object2serialize.zh;
			if (obj != null && obj != "") {
				ProtoBuf.ProtoWriter.WriteFieldHeader (5, WireType.String, protoWriter);
				ProtoBuf.ProtoWriter.WriteString (obj, protoWriter);
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Any of fields 1 to 5 missing from the input leaves that member at its initial value, and a
	/// repeated header overwrites the earlier value.
	/// </summary>
	private static Multilingual Read (Multilingual object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
			{
				string t = protoReader.ReadString ();
				if (t != null)
					object2serialize.id = t;
			}
			break;
		case 2:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
			{
				string t = protoReader.ReadString ();
				if (t != null)
					object2serialize.en = t;
			}
			break;
		case 3:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
			{
				string t = protoReader.ReadString ();
				if (t != null)
					object2serialize.ja = t;
			}
			break;
		case 4:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
			{
				string t = protoReader.ReadString ();
				if (t != null)
					object2serialize.ko = t;
			}
			break;
		case 5:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
			{
				string t = protoReader.ReadString ();
				if (t != null)
					object2serialize.zh = t;
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
			// As in the other readers, the default branch keeps unknown fields so the Multilingual
			// writer can emit them again after field 5.
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new Multilingual (), protoReader);
		return object2serialize;
	}
	/// <summary>
	/// Uses the same list layout again, with each Multilingual written as a length-delimited
	/// field-1 entry.
	/// </summary>
	private static void Write (MultilingualList object2serialize, ProtoBuf.ProtoWriter protoWriter) {
		System.Type type2serialize = object2serialize.GetType ();
		if (type2serialize != typeof(MultilingualList)) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof(MultilingualList), type2serialize);
		}
		{
			List<Multilingual> obj = object2serialize.list;
			if (obj != null) {
				List<Multilingual>.Enumerator tempEnum = obj.GetEnumerator ();
				while (tempEnum.MoveNext ()) {
					Multilingual arrayItem = tempEnum.Current;
					ProtoWriter.WriteFieldHeader (1, WireType.String, protoWriter);
					SubItemToken token = ProtoWriter.StartSubItem (arrayItem, protoWriter);
					Write (arrayItem, protoWriter);
					ProtoWriter.EndSubItem (token, protoWriter);
				}
			}
		}

		ProtoBuf.ProtoWriter.AppendExtensionData (object2serialize, protoWriter);
	}

	/// <summary>
	/// Mirrors the other list readers, building one new Multilingual for each field-1 payload.
	/// </summary>
	private static MultilingualList Read (MultilingualList object2serialize, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((fieldNumber = protoReader.ReadFieldHeader ()) > 0)
		switch (fieldNumber) {
		case 1:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MultilingualList (), protoReader);
			{
				List<Multilingual> arrayItem = object2serialize.list;
				if (arrayItem == null)
					arrayItem = new List<Multilingual> ();
				int tmpFieldNumber = protoReader.FieldNumber;
				do {
					SubItemToken token = ProtoReader.StartSubItem (protoReader);
					// Passing default (null) gives every element its own instance, so entries
					// never share or merge state.
					Multilingual item = Read (default(Multilingual), protoReader);
					ProtoReader.EndSubItem (token, protoReader);
					arrayItem.Add (item);
				} while (protoReader.TryReadFieldHeader (tmpFieldNumber));
			}
			break;
		default:
			if (object2serialize == null)
				ProtoBuf.ProtoReader.NoteObject (object2serialize = new MultilingualList (), protoReader);
			protoReader.AppendExtensionData (object2serialize);
			break;
		}
		// An input with no fields, or only unknown ones, still returns a MultilingualList, so
		// callers never receive null from this reader.
		if (object2serialize == null)
			ProtoBuf.ProtoReader.NoteObject (object2serialize = new MultilingualList (), protoReader);
		return object2serialize;
	}
}
