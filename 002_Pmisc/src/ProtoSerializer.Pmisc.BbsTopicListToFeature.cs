public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Decodes one BbsTopicList by reading field headers until ReadFieldHeader returns 0, which
	/// marks the end of the message or of the enclosing sub-item. Each known field number sets one
	/// member. Any other number is kept as extension data instead of being dropped. The object is
	/// created on the first field it needs, so a caller can pass null and still get a filled
	/// instance back.
	/// </summary>
	private static Pmisc.BbsTopicList Read(Pmisc.BbsTopicList instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				// The object is created only when a field is actually present. NoteObject tells
				// the reader about it before any member is filled. The same guard opens every
				// case, so whichever field arrives first creates the object.
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
				}
				// When the instance already holds a list, decoded topics are added after its
				// existing items. Several runs of field 1 in one stream therefore accumulate
				// instead of replacing each other.
				var __type1_list__span1 = instance.list;
				if (__type1_list__span1 == null) {
					__type1_list__span1 = new global::System.Collections.Generic.List<Pmisc.BbsTopic>();
				}
				// The current field number is kept so the do/while can take every directly
				// following entry with the same number in one pass. For example, three topics
				// encoded back to back as field 1 are read by a single visit to this case.
				int __type1_list_fieldNumber = source.FieldNumber;
				do {
					global::System.Collections.Generic.List<Pmisc.BbsTopic> __type1_list = __type1_list__span1;
					// StartSubItem confines the reader to the length-prefixed bytes of one nested
					// topic. The token it returns must be handed back to EndSubItem, which moves
					// the reader past that element. Without this pairing the element reader would
					// run into the outer message's fields.
					global::ProtoBuf.SubItemToken __type1_list_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Each element is read starting from default, so every list entry is decoded
					// independently and none is merged into another.
					Pmisc.BbsTopic __type1_list_item = global::ProtoSerializer.Read(default(Pmisc.BbsTopic), source);
					global::ProtoBuf.ProtoReader.EndSubItem(__type1_list_token, source);
					__type1_list.Add(__type1_list_item);
				} while (source.TryReadFieldHeader(__type1_list_fieldNumber));
				continue;
			case 2:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
				}
				// ReadInt64 decodes a varint. Because this is a plain assignment, a field that
				// occurs twice keeps the last value read.
				instance.page = source.ReadInt64();
				continue;
			case 3:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
				}
				instance.per_page = source.ReadInt64();
				continue;
			case 4:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
				}
				instance.last_page = source.ReadInt64();
				continue;
			case 5:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
				}
				instance.total = source.ReadInt64();
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
				}
				// AppendExtensionData keeps the raw bytes of an unrecognised field on the
				// instance. A matching Write can then emit them again, so newer fields survive a
				// read and write round trip.
				source.AppendExtensionData(instance);
				continue;
		}
		// An empty message, or one whose loop never ran, still yields a new object rather than
		// null. If the caller passed an instance, it is returned unchanged.
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicList(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a BbsTopicMember as fields 1 to 5 in ascending order. Each member is written only
	/// when it differs from its zero or empty value, and any captured extension data follows last.
	/// </summary>
	private static void Write(Pmisc.BbsTopicMember instance, global::ProtoBuf.ProtoWriter dest) {
		// The check uses the exact runtime type, not assignability, so a derived instance is
		// rejected through ThrowUnexpectedSubtype. This serializer only knows the declared members
		// and cannot encode extra ones.
		if (instance.GetType() != typeof(Pmisc.BbsTopicMember)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.BbsTopicMember), instance.GetType());
		}
		long __instance_id = instance.id;
		// A value of 0 emits no bytes at all. On reading, the field is simply absent, and Read
		// leaves the member as the newly created object holds it.
		if (__instance_id != default) {
			// Field 1 with the varint wire type gives the header byte (1 << 3) | 0 = 0x08. An id
			// of 300 is then written as the varint bytes 0xAC 0x02, so the whole field takes 3
			// bytes. A negative long is written as a 64-bit two's complement varint and takes 10
			// bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_id, dest);
		}
		long __instance_post_by = instance.post_by;
		if (__instance_post_by != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_post_by, dest);
		}
		string __instance_title = instance.title;
		// Both null and the empty string are skipped, so the two values cannot be told apart after
		// a round trip.
		if (__instance_title != null) {
			if (__instance_title != "") {
				// The String wire type is length-delimited. Field 3 gives the header (3 << 3) | 2
				// = 0x1A, followed by the byte length and then the string's bytes.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(__instance_title, dest);
			}
		}
		long __instance_num_posts = instance.num_posts;
		if (__instance_num_posts != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_num_posts, dest);
		}
		long __instance_is_corrected = instance.is_corrected;
		if (__instance_is_corrected != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_is_corrected, dest);
		}
		// Unknown fields captured by Read are written back after all the known ones.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a BbsTopicMember using the same loop as the other readers. Fields 1, 2, 4 and 5 are
	/// varints and field 3 is a string, and the object is created lazily on the first field.
	/// </summary>
	private static Pmisc.BbsTopicMember Read(Pmisc.BbsTopicMember instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
				}
				instance.id = source.ReadInt64();
				continue;
			case 2:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
				}
				instance.post_by = source.ReadInt64();
				continue;
			case 3:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
				}
				string __instance_title = source.ReadString();
				// A title is assigned only when ReadString returns non-null. An absent or null
				// title therefore leaves whatever value the instance already had.
				if (__instance_title != null) {
					instance.title = __instance_title;
				}
				continue;
			case 4:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
				}
				instance.num_posts = source.ReadInt64();
				continue;
			case 5:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
				}
				// is_corrected travels as a 64-bit varint, not as a bool. Any nonzero number read
				// here is stored exactly as read.
				instance.is_corrected = source.ReadInt64();
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMember(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a BbsTopicMemberList as repeated, non-packed field-1 entries, one nested message per
	/// element. A null list and an empty list both produce no element bytes.
	/// </summary>
	private static void Write(Pmisc.BbsTopicMemberList instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.BbsTopicMemberList)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.BbsTopicMemberList), instance.GetType());
		}
		var __instance_list = instance.list;
		if (__instance_list != null) {
			foreach (var __instance_listelem in __instance_list) {
				// Every element gets its own header: field 1 with the length-delimited wire type,
				// which is the byte 0x0A.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// StartSubItem opens the nested message so its length prefix can be filled in once
				// the element's bytes are known. EndSubItem must be called with the same token
				// after the nested Write, or the prefix and the bytes that follow would not match.
				global::ProtoBuf.SubItemToken __instance_listelem_token = global::ProtoBuf.ProtoWriter.StartSubItem(__instance_listelem, dest);
				// Overload resolution on the element's static type picks the BbsTopicMember Write
				// in this class, which also repeats the exact-type check for every element.
				global::ProtoSerializer.Write(__instance_listelem, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(__instance_listelem_token, dest);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a BbsTopicMemberList. All consecutive field-1 entries are read as nested
	/// BbsTopicMember messages, and any other field number becomes extension data.
	/// </summary>
	private static Pmisc.BbsTopicMemberList Read(Pmisc.BbsTopicMemberList instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMemberList(), source);
				}
				// Items are appended to an existing list when the instance already has one, the
				// same rule as the topic list reader.
				var __type1_list__span0 = instance.list;
				if (__type1_list__span0 == null) {
					__type1_list__span0 = new global::System.Collections.Generic.List<Pmisc.BbsTopicMember>();
				}
				int __type1_list_fieldNumber = source.FieldNumber;
				do {
					global::System.Collections.Generic.List<Pmisc.BbsTopicMember> __type1_list = __type1_list__span0;
					global::ProtoBuf.SubItemToken __type1_list_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					Pmisc.BbsTopicMember __type1_list_item = global::ProtoSerializer.Read(default(Pmisc.BbsTopicMember), source);
					global::ProtoBuf.ProtoReader.EndSubItem(__type1_list_token, source);
					__type1_list.Add(__type1_list_item);
				} while (source.TryReadFieldHeader(__type1_list_fieldNumber));
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMemberList(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BbsTopicMemberList(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a BirthFestivalHistory as up to three varint fields, 1 to 3, each skipped when 0,
	/// followed by any extension data.
	/// </summary>
	private static void Write(Pmisc.BirthFestivalHistory instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.BirthFestivalHistory)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.BirthFestivalHistory), instance.GetType());
		}
		long __instance_uid = instance.uid;
		// For example, a history with uid 5, birth_festival_id 0 and status 2 writes only fields 1
		// and 3: 0x08 0x05 0x18 0x02, four bytes in total.
		if (__instance_uid != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_uid, dest);
		}
		long __instance_birth_festival_id = instance.birth_festival_id;
		if (__instance_birth_festival_id != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_birth_festival_id, dest);
		}
		long __instance_status = instance.status;
		if (__instance_status != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_status, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a BirthFestivalHistory. The three known varint fields are assigned as read, and
	/// unknown ones are kept as extension data.
	/// </summary>
	private static Pmisc.BirthFestivalHistory Read(Pmisc.BirthFestivalHistory instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistory(), source);
				}
				instance.uid = source.ReadInt64();
				continue;
			case 2:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistory(), source);
				}
				instance.birth_festival_id = source.ReadInt64();
				continue;
			case 3:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistory(), source);
				}
				instance.status = source.ReadInt64();
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistory(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistory(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a BirthFestivalHistoryList. Each element becomes its own length-delimited field-1
	/// entry, written through the BirthFestivalHistory overload.
	/// </summary>
	private static void Write(Pmisc.BirthFestivalHistoryList instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.BirthFestivalHistoryList)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.BirthFestivalHistoryList), instance.GetType());
		}
		var __instance_list = instance.list;
		if (__instance_list != null) {
			foreach (var __instance_listelem in __instance_list) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken __instance_listelem_token = global::ProtoBuf.ProtoWriter.StartSubItem(__instance_listelem, dest);
				global::ProtoSerializer.Write(__instance_listelem, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(__instance_listelem_token, dest);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a BirthFestivalHistoryList by collecting runs of nested field-1 messages into the
	/// list, reading each element starting from default.
	/// </summary>
	private static Pmisc.BirthFestivalHistoryList Read(Pmisc.BirthFestivalHistoryList instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistoryList(), source);
				}
				var __type1_list__span0 = instance.list;
				if (__type1_list__span0 == null) {
					__type1_list__span0 = new global::System.Collections.Generic.List<Pmisc.BirthFestivalHistory>();
				}
				// Captured so TryReadFieldHeader only continues while the following entries are
				// also field 1.
				int __type1_list_fieldNumber = source.FieldNumber;
				do {
					global::System.Collections.Generic.List<Pmisc.BirthFestivalHistory> __type1_list = __type1_list__span0;
					global::ProtoBuf.SubItemToken __type1_list_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					Pmisc.BirthFestivalHistory __type1_list_item = global::ProtoSerializer.Read(default(Pmisc.BirthFestivalHistory), source);
					global::ProtoBuf.ProtoReader.EndSubItem(__type1_list_token, source);
					__type1_list.Add(__type1_list_item);
				} while (source.TryReadFieldHeader(__type1_list_fieldNumber));
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistoryList(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.BirthFestivalHistoryList(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a Challenge as five varint fields, 1 to 5, in ascending order. Zero values are
	/// omitted, so a Challenge with every member 0 and no extension data encodes to zero bytes.
	/// </summary>
	private static void Write(Pmisc.Challenge instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.Challenge)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.Challenge), instance.GetType());
		}
		long __instance_uid = instance.uid;
		if (__instance_uid != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_uid, dest);
		}
		long __instance_challenge_id = instance.challenge_id;
		if (__instance_challenge_id != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_challenge_id, dest);
		}
		long __instance_status = instance.status;
		if (__instance_status != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_status, dest);
		}
		long __instance_value = instance.value;
		if (__instance_value != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_value, dest);
		}
		long __instance_step = instance.step;
		if (__instance_step != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_step, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a Challenge. Fields 1 to 5 are read as 64-bit varints, and a repeated field number
	/// overwrites the earlier value.
	/// </summary>
	private static Pmisc.Challenge Read(Pmisc.Challenge instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
				}
				instance.uid = source.ReadInt64();
				continue;
			case 2:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
				}
				instance.challenge_id = source.ReadInt64();
				continue;
			case 3:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
				}
				instance.status = source.ReadInt64();
				continue;
			case 4:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
				}
				instance.value = source.ReadInt64();
				continue;
			case 5:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
				}
				instance.step = source.ReadInt64();
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.Challenge(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a ChallengeList. Each Challenge is nested as a separate length-delimited field-1
	/// entry, bracketed by StartSubItem and EndSubItem.
	/// </summary>
	private static void Write(Pmisc.ChallengeList instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.ChallengeList)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.ChallengeList), instance.GetType());
		}
		var __instance_list = instance.list;
		if (__instance_list != null) {
			foreach (var __instance_listelem in __instance_list) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken __instance_listelem_token = global::ProtoBuf.ProtoWriter.StartSubItem(__instance_listelem, dest);
				global::ProtoSerializer.Write(__instance_listelem, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(__instance_listelem_token, dest);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a ChallengeList. Consecutive field-1 entries are read as nested Challenge messages
	/// and added in stream order, so element order matches the writer's.
	/// </summary>
	private static Pmisc.ChallengeList Read(Pmisc.ChallengeList instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeList(), source);
				}
				var __type1_list__span0 = instance.list;
				if (__type1_list__span0 == null) {
					__type1_list__span0 = new global::System.Collections.Generic.List<Pmisc.Challenge>();
				}
				int __type1_list_fieldNumber = source.FieldNumber;
				do {
					global::System.Collections.Generic.List<Pmisc.Challenge> __type1_list = __type1_list__span0;
					global::ProtoBuf.SubItemToken __type1_list_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					Pmisc.Challenge __type1_list_item = global::ProtoSerializer.Read(default(Pmisc.Challenge), source);
					global::ProtoBuf.ProtoReader.EndSubItem(__type1_list_token, source);
					__type1_list.Add(__type1_list_item);
				} while (source.TryReadFieldHeader(__type1_list_fieldNumber));
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeList(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeList(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a ChallengeTotalSummary as up to five varint fields, 1 to 5. A zero member
	/// contributes nothing to the output.
	/// </summary>
	private static void Write(Pmisc.ChallengeTotalSummary instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.ChallengeTotalSummary)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.ChallengeTotalSummary), instance.GetType());
		}
		long __instance_uid = instance.uid;
		if (__instance_uid != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_uid, dest);
		}
		long __instance_category = instance.category;
		if (__instance_category != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_category, dest);
		}
		long __instance_target_a = instance.target_a;
		if (__instance_target_a != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_target_a, dest);
		}
		long __instance_target_b = instance.target_b;
		if (__instance_target_b != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_target_b, dest);
		}
		long __instance_value = instance.value;
		if (__instance_value != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_value, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a ChallengeTotalSummary field by field. Fields that are absent keep the values of
	/// the newly created object.
	/// </summary>
	private static Pmisc.ChallengeTotalSummary Read(Pmisc.ChallengeTotalSummary instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
				}
				instance.uid = source.ReadInt64();
				continue;
			case 2:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
				}
				instance.category = source.ReadInt64();
				continue;
			case 3:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
				}
				instance.target_a = source.ReadInt64();
				continue;
			case 4:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
				}
				instance.target_b = source.ReadInt64();
				continue;
			case 5:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
				}
				instance.value = source.ReadInt64();
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummary(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a ChallengeTotalSummaryList using the same repeated nested-message layout as the
	/// other list types.
	/// </summary>
	private static void Write(Pmisc.ChallengeTotalSummaryList instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.ChallengeTotalSummaryList)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.ChallengeTotalSummaryList), instance.GetType());
		}
		var __instance_list = instance.list;
		if (__instance_list != null) {
			foreach (var __instance_listelem in __instance_list) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken __instance_listelem_token = global::ProtoBuf.ProtoWriter.StartSubItem(__instance_listelem, dest);
				global::ProtoSerializer.Write(__instance_listelem, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(__instance_listelem_token, dest);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
	/// <summary>
	/// Decodes a ChallengeTotalSummaryList. Each run of field 1 is read element by element, with
	/// every element confined to its own sub-item.
	/// </summary>
	private static Pmisc.ChallengeTotalSummaryList Read(Pmisc.ChallengeTotalSummaryList instance, global::ProtoBuf.ProtoReader source) {
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummaryList(), source);
				}
				var __type1_list__span0 = instance.list;
				if (__type1_list__span0 == null) {
					__type1_list__span0 = new global::System.Collections.Generic.List<Pmisc.ChallengeTotalSummary>();
				}
				int __type1_list_fieldNumber = source.FieldNumber;
				do {
					global::System.Collections.Generic.List<Pmisc.ChallengeTotalSummary> __type1_list = __type1_list__span0;
					global::ProtoBuf.SubItemToken __type1_list_token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					Pmisc.ChallengeTotalSummary __type1_list_item = global::ProtoSerializer.Read(default(Pmisc.ChallengeTotalSummary), source);
					global::ProtoBuf.ProtoReader.EndSubItem(__type1_list_token, source);
					__type1_list.Add(__type1_list_item);
				} while (source.TryReadFieldHeader(__type1_list_fieldNumber));
				continue;
			default:
				if (instance == null) {
					global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummaryList(), source);
				}
				source.AppendExtensionData(instance);
				continue;
		}
		if (instance == null) {
			global::ProtoBuf.ProtoReader.NoteObject(instance = new Pmisc.ChallengeTotalSummaryList(), source);
		}
		return instance;
	}
	/// <summary>
	/// Encodes a Feature in ascending field order. Fields 1 and 2 are varints, fields 3 to 5 are
	/// length-delimited strings and fields 6 to 8 are varints again. Zero numbers and null or empty
	/// strings are left out.
	/// </summary>
	private static void Write(Pmisc.Feature instance, global::ProtoBuf.ProtoWriter dest) {
		if (instance.GetType() != typeof(Pmisc.Feature)) {
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Pmisc.Feature), instance.GetType());
		}
		long __instance_feature_id = instance.feature_id;
		if (__instance_feature_id != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_feature_id, dest);
		}
		long __instance_uid = instance.uid;
		if (__instance_uid != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_uid, dest);
		}
		string __instance_status = instance.status;
		if (__instance_status != null) {
			// The String wire type puts the byte length before the text. For example, a status of
			// "ok" is written as the header 0x1A, then 0x02, then the two characters.
			if (__instance_status != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(__instance_status, dest);
			}
		}
		string __instance_rewards = instance.rewards;
		if (__instance_rewards != null) {
			if (__instance_rewards != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(__instance_rewards, dest);
			}
		}
		// The @ prefix is needed because params is a C# keyword. The member itself is named
		// params.
		string __instance_params = instance.@params;
		if (__instance_params != null) {
			if (__instance_params != "") {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(__instance_params, dest);
			}
		}
		long __instance_ep_summary = instance.ep_summary;
		// Field 6 with the varint wire type gives the header byte (6 << 3) | 0 = 0x30.
		if (__instance_ep_summary != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_ep_summary, dest);
		}
		long __instance_ep_rank = instance.ep_rank;
		if (__instance_ep_rank != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_ep_rank, dest);
		}
		long __instance_tutorial = instance.tutorial;
		if (__instance_tutorial != default) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt64(__instance_tutorial, dest);
		}
		// Extension data captured when a Feature was read is appended after field 8, so fields
		// this code does not know are still preserved on output.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
}
