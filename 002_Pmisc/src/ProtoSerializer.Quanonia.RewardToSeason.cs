/*
 * Converts several message types to protobuf wire format and back, using protobuf-net, with a
 * hand-written Write and Read for each type on the shared ProtoSerializer, which derives from
 * TypeModel. Each Write emits only fields whose value differs from its default, then appends
 * unknown fields that were kept from an earlier read. Each Read loops over field headers, creates
 * its object on the first field it needs, and stores unknown fields in the same way. The list
 * types put each element on field 1 as a length-delimited sub-item and call the element's own
 * Write or Read between paired StartSubItem and EndSubItem calls.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// Writes a Reward as sixteen Int64 varint fields plus name as a string on field 3, all
	/// numbered 1 to 17. A field holding 0 is skipped, so a reader treats it as absent and keeps
	/// whatever value its target object already had.
	/// </summary>
	private static void Write(Quanonia.Reward a, ProtoWriter b)
	{
		// Only an instance whose runtime type is exactly Reward skips the ThrowUnexpectedSubtype
		// call, so a subclass is not silently written with just the base fields.
		if (a.GetType()!= typeof(Quanonia.Reward))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.Reward), a.GetType());
		}
		System.Int64 val1;
		val1 = a.id;
		if (val1 != 0)	{
			// A header is the field number shifted left three bits and ORed with the wire type.
			// Field 1 as a varint gives (1 << 3) | 0 = 0x08, so id = 5 goes out as the two bytes
			// 08 05.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.seq_id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		System.String val2;
		val2 = a.name;
		// Null and the empty string are both omitted, so after a round trip a reader cannot tell
		// them apart.
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		val1 = a.type;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.reward_id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.vip;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.quantity;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.weight;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.card_level;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.card_skill_level;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.property_id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.limitbreak_rank;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.interlude_voice1;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.interlude_voice2;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.interlude_voice3;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.interlude_voice4;
		if (val1 != 0)	{
			// From field 16 up, the header no longer fits in one byte: (16 << 3) | 0 = 128, which
			// is encoded as the two varint bytes 80 01.
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.interlude_voice5;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		// Emits, after the known fields, the unknown fields that Read kept on this object, so data
		// from fields this code does not handle survives a read-then-write pass.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads Reward fields until the current message or sub-item ends. The target a may be null, in
	/// which case an instance is created when the first field arrives. A field that appears twice
	/// keeps its last value, because each case simply overwrites it.
	/// </summary>
	private static Quanonia.Reward Read(Quanonia.Reward a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the input or of the enclosing sub-item, which
		// ends the loop. Otherwise the field number picks the case.
		while((num = b.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
			case 1:
				// Creation is repeated in every case so that the object is made lazily on the
				// first field. NoteObject registers the new instance with the reader before any
				// member is set.
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				long val1 = b.ReadInt64();
				a.id = val1;
				continue;
			case 2:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.seq_id = val1;
				continue;
			case 3:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				string val2 = b.ReadString();
				// The null check keeps an existing name from being cleared. An empty string read
				// from the wire is still assigned.
				if(val2 != null) { a.name = val2; }
				continue;
			case 4:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.type = val1;
				continue;
			case 5:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.reward_id = val1;
				continue;
			case 6:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.vip = val1;
				continue;
			case 7:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.quantity = val1;
				continue;
			case 8:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.weight = val1;
				continue;
			case 9:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.card_level = val1;
				continue;
			case 10:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.card_skill_level = val1;
				continue;
			case 11:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.property_id = val1;
				continue;
			case 12:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.limitbreak_rank = val1;
				continue;
			case 13:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.interlude_voice1 = val1;
				continue;
			case 14:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.interlude_voice2 = val1;
				continue;
			case 15:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.interlude_voice3 = val1;
				continue;
			case 16:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.interlude_voice4 = val1;
				continue;
			case 17:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.interlude_voice5 = val1;
				continue;
			// An unrecognized field number is not an error. Its bytes are kept as extension data
			// on the object so that the matching Write can append them again.
			default:
				if(a == null) { var vala = new Quanonia.Reward(); ProtoReader.NoteObject(vala, b); a = vala; }
				b.AppendExtensionData(a);
				// break leaves only the switch, not the while loop, so reading goes on with the
				// next header, just as continue does in the other cases.
				break;
			}
		}
		// An empty message contains no fields, so no case ran. Creating the instance here means
		// Read returns a non-null object even for zero bytes of input.
		if(a == null) { var val = new Quanonia.Reward(); ProtoReader.NoteObject(val, b); a = val; }
		return a;
	}

	/// <summary>
	/// Writes each list element as its own field 1 entry, in list order. A null or empty list
	/// writes no field 1 at all.
	/// </summary>
	private static void Write(Quanonia.RewardList a, ProtoWriter b)
	{
		if (a.GetType()!= typeof(Quanonia.RewardList))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.RewardList), a.GetType());
		}
		List<Quanonia.Reward> valb;
		valb = a.list;
		if (valb != null) {
			for (int i = 0; i < valb.Count; i++)
			{
				Quanonia.Reward val1 = valb[i];
				// WireType.String marks a length-delimited value. The StartSubItem and EndSubItem
				// calls around the nested Write let the writer put the element's byte length in
				// front of its body.
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				var token = ProtoWriter.StartSubItem(val1, b);
				Write(val1, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads a RewardList. Field 1 entries arrive as runs of consecutive length-delimited Reward
	/// sub-items.
	/// </summary>
	private static Quanonia.RewardList Read(Quanonia.RewardList a, ProtoReader b)
	{
		int num;
		while((num = b.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
			case 1:
				if(a == null) { var valb = new Quanonia.RewardList(); ProtoReader.NoteObject(valb, b); a = valb; }
				var val2 = a.list;
				if (val2 == null) { val2 = new List<Quanonia.Reward>(); }
				// The field number is saved so that the do-while keeps reading elements only while
				// the next header repeats it. TryReadFieldHeader consumes a header only when it
				// matches. For example, with headers 1, 1, 3, 1, the loop reads two elements and
				// stops at field 3, which the outer loop handles. The last field 1 then starts a
				// new run.
				int field = b.FieldNumber;
				do {
					var token = ProtoReader.StartSubItem(b);
					// Each element is read with a null target, so every item is a fresh Reward,
					// even when its sub-item is empty.
					var item = Read((Quanonia.Reward)null, b);
					ProtoReader.EndSubItem(token, b);
					val2.Add(item);
				}
				while (b.TryReadFieldHeader(field));
				continue;
			default:
				if(a == null) { var valb = new Quanonia.RewardList(); ProtoReader.NoteObject(valb, b); a = valb; }
				b.AppendExtensionData(a);
				break;
			}
		}
		if(a == null) { var val = new Quanonia.RewardList(); ProtoReader.NoteObject(val, b); a = val; }
		return a;
	}

	/// <summary>
	/// Writes a Round under the same skip-defaults rule as Reward. Fields 1 to 7 and 9 are Int64
	/// varints, and bgm is a string on field 8.
	/// </summary>
	private static void Write(Quanonia.Round a, ProtoWriter b)
	{
		if (a.GetType()!= typeof(Quanonia.Round))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.Round), a.GetType());
		}
		System.Int64 val1;
		val1 = a.id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.type;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.profile;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.shadow;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.stage_id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.puzzle_id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.background;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		System.String val2;
		val2 = a.bgm;
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(8, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		val1 = a.popratio_id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads a Round. Its field numbers match those in the Write above one for one, so any
	/// renumbering in either method must be mirrored in the other.
	/// </summary>
	private static Quanonia.Round Read(Quanonia.Round a, ProtoReader b)
	{
		int num;
		while((num = b.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
			case 1:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				long val1 = b.ReadInt64();
				a.id = val1;
				continue;
			case 2:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.type = val1;
				continue;
			case 3:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.profile = val1;
				continue;
			case 4:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.shadow = val1;
				continue;
			case 5:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.stage_id = val1;
				continue;
			case 6:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.puzzle_id = val1;
				continue;
			case 7:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.background = val1;
				continue;
			case 8:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				string val2 = b.ReadString();
				if(val2 != null) { a.bgm = val2; }
				continue;
			case 9:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.popratio_id = val1;
				continue;
			default:
				if(a == null) { var vala = new Quanonia.Round(); ProtoReader.NoteObject(vala, b); a = vala; }
				b.AppendExtensionData(a);
				break;
			}
		}
		if(a == null) { var val = new Quanonia.Round(); ProtoReader.NoteObject(val, b); a = val; }
		return a;
	}

	/// <summary>
	/// Uses the same layout as RewardList: each Round becomes one length-delimited field 1
	/// sub-item, written in list order.
	/// </summary>
	private static void Write(Quanonia.RoundList a, ProtoWriter b)
	{
		if (a.GetType()!= typeof(Quanonia.RoundList))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.RoundList), a.GetType());
		}
		List<Quanonia.Round> valb;
		valb = a.list;
		if (valb != null) {
			for (int i = 0; i < valb.Count; i++)
			{
				Quanonia.Round val1 = valb[i];
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				var token = ProtoWriter.StartSubItem(val1, b);
				Write(val1, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Mirrors the RewardList reader for Round elements, including the loop over runs of field 1
	/// and the non-null result for an empty message.
	/// </summary>
	private static Quanonia.RoundList Read(Quanonia.RoundList a, ProtoReader b)
	{
		int num;
		while((num = b.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
			case 1:
				if(a == null) { var valb = new Quanonia.RoundList(); ProtoReader.NoteObject(valb, b); a = valb; }
				var val2 = a.list;
				if (val2 == null) { val2 = new List<Quanonia.Round>(); }
				int field = b.FieldNumber;
				do {
					var token = ProtoReader.StartSubItem(b);
					var item = Read((Quanonia.Round)null, b);
					ProtoReader.EndSubItem(token, b);
					val2.Add(item);
				}
				while (b.TryReadFieldHeader(field));
				continue;
			default:
				if(a == null) { var valb = new Quanonia.RoundList(); ProtoReader.NoteObject(valb, b); a = valb; }
				b.AppendExtensionData(a);
				break;
			}
		}
		if(a == null) { var val = new Quanonia.RoundList(); ProtoReader.NoteObject(val, b); a = val; }
		return a;
	}

	/// <summary>
	/// Writes ScenarioChoices as seven Int64 varint fields: story_id on field 1, then the type_noN
	/// and value_noN pairs on fields 2 to 7, with N going 1, 2, 3.
	/// </summary>
	private static void Write(Quanonia.ScenarioChoices a, ProtoWriter b)
	{
		if (a.GetType()!= typeof(Quanonia.ScenarioChoices))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.ScenarioChoices), a.GetType());
		}
		System.Int64 val1;
		val1 = a.story_id;
		if (val1 != 0)	{
			// WireType.Variant stores the value as a plain two's-complement varint, not zigzag, so
			// -1 takes ten bytes while 1 takes one.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.type_no1;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.value_no1;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.type_no2;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.value_no2;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.type_no3;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		val1 = a.value_no3;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads ScenarioChoices. When a is non-null, fields absent from the input keep their current
	/// values, so the result merges the input into the existing object.
	/// </summary>
	private static Quanonia.ScenarioChoices Read(Quanonia.ScenarioChoices a, ProtoReader b)
	{
		int num;
		while((num = b.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
			case 1:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				long val1 = b.ReadInt64();
				a.story_id = val1;
				continue;
			case 2:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.type_no1 = val1;
				continue;
			case 3:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.value_no1 = val1;
				continue;
			case 4:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.type_no2 = val1;
				continue;
			case 5:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.value_no2 = val1;
				continue;
			case 6:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.type_no3 = val1;
				continue;
			case 7:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				val1 = b.ReadInt64();
				a.value_no3 = val1;
				continue;
			default:
				if(a == null) { var vala = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(vala, b); a = vala; }
				b.AppendExtensionData(a);
				break;
			}
		}
		if(a == null) { var val = new Quanonia.ScenarioChoices(); ProtoReader.NoteObject(val, b); a = val; }
		return a;
	}

	/// <summary>
	/// Writes the ScenarioChoices elements as a run of field 1 sub-items, one per list entry.
	/// </summary>
	private static void Write(Quanonia.ScenarioChoicesList a, ProtoWriter b)
	{
		if (a.GetType()!= typeof(Quanonia.ScenarioChoicesList))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.ScenarioChoicesList), a.GetType());
		}
		List<Quanonia.ScenarioChoices> valb;
		valb = a.list;
		if (valb != null) {
			for (int i = 0; i < valb.Count; i++)
			{
				Quanonia.ScenarioChoices val1 = valb[i];
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				var token = ProtoWriter.StartSubItem(val1, b);
				Write(val1, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads a ScenarioChoicesList the same way the other list readers work, using a null target
	/// for each element.
	/// </summary>
	private static Quanonia.ScenarioChoicesList Read(Quanonia.ScenarioChoicesList a, ProtoReader b)
	{
		int num;
		while((num = b.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
			case 1:
				if(a == null) { var valb = new Quanonia.ScenarioChoicesList(); ProtoReader.NoteObject(valb, b); a = valb; }
				var val2 = a.list;
				if (val2 == null) { val2 = new List<Quanonia.ScenarioChoices>(); }
				int field = b.FieldNumber;
				do {
					var token = ProtoReader.StartSubItem(b);
					var item = Read((Quanonia.ScenarioChoices)null, b);
					ProtoReader.EndSubItem(token, b);
					val2.Add(item);
				}
				while (b.TryReadFieldHeader(field));
				continue;
			default:
				if(a == null) { var valb = new Quanonia.ScenarioChoicesList(); ProtoReader.NoteObject(valb, b); a = valb; }
				b.AppendExtensionData(a);
				break;
			}
		}
		if(a == null) { var val = new Quanonia.ScenarioChoicesList(); ProtoReader.NoteObject(val, b); a = val; }
		return a;
	}

	/// <summary>
	/// Writes a Season: id as a varint on field 1 and five strings on fields 2 to 6. The date-like
	/// members go out as text, exactly as held, without any parsing.
	/// </summary>
	private static void Write(Quanonia.Season a, ProtoWriter b)
	{
		if (a.GetType()!= typeof(Quanonia.Season))
		{
			ThrowUnexpectedSubtype(typeof(Quanonia.Season), a.GetType());
		}
		System.Int64 val1;
		val1 = a.id;
		if (val1 != 0)	{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(val1, b);
		}
		System.String val2;
		val2 = a.label;
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		// open_date, close_date, start_display and end_display follow the same rule as label: null
		// and empty values are both left out.
		val2 = a.open_date;
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		val2 = a.close_date;
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		val2 = a.start_display;
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		val2 = a.end_display;
		if (val2 != null && val2 != "") {
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(val2, b);
		}
		// Unknown fields are appended after the known ones, so re-written extension data follows
		// fields 1 to 6 in the output.
		ProtoWriter.AppendExtensionData(a, b);
	}

}
