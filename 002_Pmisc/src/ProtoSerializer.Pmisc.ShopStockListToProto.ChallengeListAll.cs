/*
 * Converts several message types to and from the protocol buffers wire format using protobuf-net's
 * ProtoReader and ProtoWriter, as part of the ProtoSerializer type model. Each Write first checks
 * the exact runtime type. It then emits only fields that differ from their defaults (zero, null or
 * empty string), writes nested messages between StartSubItem and EndSubItem, and ends by writing
 * any stored unknown fields. Each Read loops over field headers until ReadFieldHeader returns zero
 * and creates its target object lazily on the first field. It passes existing nested messages to
 * the nested Read as targets and hands unrecognised fields to AppendExtensionData, so a later
 * Write can emit them again. Overloads call one another by static type, so the list and wrapper
 * types depend on the overloads for SuspendHistory, StoredData, Goods, ShopStock, Version and
 * Pmisc.ChallengeList.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

#pragma warning disable CS1591, CS0612, CS3021

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Reads a ShopStockList from the current position of source. obj may be null; an instance is
	/// then created as soon as any field arrives or, for an empty message, just before returning,
	/// so the result is never null. Field 1 is a repeated ShopStock message, and any other field
	/// number is kept as extension data.
	/// </summary>
	private static global::Pmisc.ShopStockList Read(global::Pmisc.ShopStockList obj, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Inside
		// a sub-item, that end is the length limit set by the caller's StartSubItem, not the end
		// of the whole stream.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// Creation is deferred until a field is seen, so a caller-supplied obj is filled
				// in rather than replaced. NoteObject registers the fresh instance with the reader
				// before any child is read.
				if (obj == null)
				{
					global::Pmisc.ShopStockList recyclePortfolio = new global::Pmisc.ShopStockList();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				{
					List<global::Pmisc.ShopStock> list = obj.list;
					if (list == null)
					{
						list = new List<global::Pmisc.ShopStock>();
					}
					// Remembering the field number lets the do/while consume a run of consecutive
					// field-1 entries in one pass. For example, three ShopStock items written back
					// to back, each with tag byte 0x0A ((1<<3)|2), take three iterations, and the
					// first differing header is left for the outer while.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<global::Pmisc.ShopStock> items = list;
						// Each element is length-delimited. StartSubItem limits reading to its
						// length prefix, and EndSubItem checks the element ended at that boundary
						// and restores the outer limit, so the two calls must stay paired around
						// the nested Read.
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
						// Passing null makes the nested Read build a new ShopStock for every
						// element, so elements are never combined with one another.
						global::Pmisc.ShopStock item = ProtoSerializer.Read((global::Pmisc.ShopStock)null, source);
						ProtoReader.EndSubItem(token, source);
						items.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					continue;
				}
			}
			// Reached for any field number other than those handled above, since the switch has no
			// default. The object is still created so the unknown field has somewhere to be
			// stored.
			if (obj == null)
			{
				global::Pmisc.ShopStockList recyclePortfolio = new global::Pmisc.ShopStockList();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			// Stores the unrecognised field on obj so the matching Write can emit it again through
			// ProtoWriter.AppendExtensionData, keeping fields this code does not map.
			source.AppendExtensionData(obj);
		}
		// A message with no fields at all still yields a default instance rather than null.
		if (obj == null)
		{
			global::Pmisc.ShopStockList recyclePortfolio = new global::Pmisc.ShopStockList();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Writes a SuspendHistory as id and uid (fields 1 and 2, varint int64) and status and
	/// suspender (fields 3 and 4, length-delimited strings). Each field is skipped when it holds
	/// its default, so defaults cost no bytes. obj must not be null, because GetType is called on
	/// it immediately.
	/// </summary>
	private static void Write(global::Pmisc.SuspendHistory obj, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact declared type is accepted, because this method knows only that type's
		// members; a subclass instance makes ThrowUnexpectedSubtype throw instead of being partly
		// written.
		Type type = obj.GetType();
		if (type != typeof(global::Pmisc.SuspendHistory))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.SuspendHistory), type);
		}
		long id = obj.id;
		// A zero id is omitted, and a reader treats the absent field as 0. For id = 5 the output
		// is tag 0x08 ((1<<3)|0 for Variant) followed by 0x05, while a negative id takes a full
		// 10-byte varint.
		if (id != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(id, dest);
		}
		long uid = obj.uid;
		if (uid != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(uid, dest);
		}
		string status = obj.status;
		// Both null and the empty string count as unset and write nothing, so a reader cannot tell
		// an empty status from a missing one.
		if (status != null)
		{
			if (!(status == ""))
			{
				// Tag (3<<3)|2 = 26 (0x1A) is followed by the UTF-8 byte length and then the
				// bytes; "ok" becomes 1A 02 6F 6B.
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				ProtoWriter.WriteString(status, dest);
			}
		}
		string suspender = obj.suspender;
		if (suspender != null)
		{
			if (!(suspender == ""))
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(suspender, dest);
			}
		}
		// Unknown fields captured by an earlier Read are written after the known ones, so they
		// survive a read-modify-write cycle on this object.
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads SuspendHistory fields 1 to 4 in whatever order they arrive. A repeated field number
	/// overwrites the earlier value, matching protobuf's last-one-wins rule for scalar fields.
	/// </summary>
	private static global::Pmisc.SuspendHistory Read(global::Pmisc.SuspendHistory obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Pmisc.SuspendHistory recyclePortfolio = new global::Pmisc.SuspendHistory();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				// ReadInt64 decodes the varint written by WriteInt64, including the 10-byte form
				// used for negative numbers.
				long value = source.ReadInt64();
				obj.id = value;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Pmisc.SuspendHistory recyclePortfolio = new global::Pmisc.SuspendHistory();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value = source.ReadInt64();
				obj.uid = value;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::Pmisc.SuspendHistory recyclePortfolio = new global::Pmisc.SuspendHistory();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				// The null guard keeps the current status when ReadString yields no value;
				// otherwise the decoded text replaces it.
				string text = source.ReadString();
				if (text != null)
				{
					obj.status = text;
				}
				continue;
			}
			case 4:
			{
				if (obj == null)
				{
					global::Pmisc.SuspendHistory recyclePortfolio = new global::Pmisc.SuspendHistory();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.suspender = text;
				}
				continue;
			}
			}
			// Any field other than 1 to 4 lands here and is preserved as extension data rather
			// than discarded.
			if (obj == null)
			{
				global::Pmisc.SuspendHistory recyclePortfolio = new global::Pmisc.SuspendHistory();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Pmisc.SuspendHistory recyclePortfolio = new global::Pmisc.SuspendHistory();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Each element of list is written as its own field-1 entry with its own length prefix, not as
	/// one packed block. A null list and an empty list both write no field-1 entries, so the reader
	/// cannot tell them apart.
	/// </summary>
	private static void Write(global::Pmisc.SuspendHistoryList obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Pmisc.SuspendHistoryList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Pmisc.SuspendHistoryList), type);
		}
		List<global::Pmisc.SuspendHistory> list = obj.list;
		if (list != null)
		{
			List<global::Pmisc.SuspendHistory> items = list;
			foreach (global::Pmisc.SuspendHistory current in items)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				// StartSubItem opens a length-delimited region for the element, and EndSubItem
				// completes its length prefix once the nested Write has produced the element's
				// bytes, so the nested call must sit between them.
				ProtoBuf.SubItemToken token = ProtoWriter.StartSubItem(current, dest);
				global::Pmisc.SuspendHistory value = current;
				// Dispatches to the SuspendHistory Write, which rejects subclasses and omits
				// default-valued fields of the element.
				ProtoSerializer.Write(value, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Decodes the layout written above. Each consecutive field-1 entry becomes one SuspendHistory,
	/// read through the SuspendHistory overload inside its own sub-item.
	/// </summary>
	private static global::Pmisc.SuspendHistoryList Read(global::Pmisc.SuspendHistoryList obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					global::Pmisc.SuspendHistoryList recyclePortfolio = new global::Pmisc.SuspendHistoryList();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				{
					List<global::Pmisc.SuspendHistory> list = obj.list;
					if (list == null)
					{
						list = new List<global::Pmisc.SuspendHistory>();
					}
					// The field number captured here is what TryReadFieldHeader compares against,
					// so only a contiguous run of field 1 is consumed before control returns to
					// the outer loop.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<global::Pmisc.SuspendHistory> items = list;
						ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
						// Each entry starts from null, so the nested Read always returns a new
						// SuspendHistory, even for an entry with no fields.
						global::Pmisc.SuspendHistory item = ProtoSerializer.Read((global::Pmisc.SuspendHistory)null, source);
						ProtoReader.EndSubItem(token, source);
						items.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					continue;
				}
			}
			if (obj == null)
			{
				global::Pmisc.SuspendHistoryList recyclePortfolio = new global::Pmisc.SuspendHistoryList();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Pmisc.SuspendHistoryList recyclePortfolio = new global::Pmisc.SuspendHistoryList();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Writes stored_data as a nested message in field 1, rewards as repeated Goods messages in
	/// field 2 and dearpoint as a varint int64 in field 3. Fields go out in number order, although
	/// the Read accepts any order.
	/// </summary>
	private static void Write(global::Proto.AppointmentResult obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Proto.AppointmentResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.AppointmentResult), type);
		}
		global::Proto.StoredData stored_data = obj.stored_data;
		// One token variable is reused for every sub-item. This works because each StartSubItem is
		// closed by its EndSubItem before the next one opens.
		ProtoBuf.SubItemToken token;
		if (stored_data != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			token = ProtoWriter.StartSubItem(stored_data, dest);
			global::Proto.StoredData value = stored_data;
			ProtoSerializer.Write(value, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		List<global::Proto.Goods> rewards = obj.rewards;
		if (rewards != null)
		{
			List<global::Proto.Goods> items = rewards;
			foreach (global::Proto.Goods current in items)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				token = ProtoWriter.StartSubItem(current, dest);
				global::Proto.Goods value2 = current;
				ProtoSerializer.Write(value2, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		long dearpoint = obj.dearpoint;
		// A dearpoint of 0 is omitted; for dearpoint = 300 the bytes are 0x18 ((3<<3)|0) followed
		// by the varint AC 02.
		if (dearpoint != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(dearpoint, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Fills obj field by field. stored_data is handed to the nested Read as its target, rewards
	/// elements are decoded one by one, and field 3 overwrites dearpoint.
	/// </summary>
	private static global::Proto.AppointmentResult Read(global::Proto.AppointmentResult obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Proto.AppointmentResult recyclePortfolio = new global::Proto.AppointmentResult();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				// Passes the current stored_data as the target, in line with protobuf's rule that
				// repeated occurrences of an embedded message merge. The null check keeps the
				// existing reference if the nested Read returns null.
				global::Proto.StoredData existing = obj.stored_data;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				global::Proto.StoredData storedData = ProtoSerializer.Read(existing, source);
				ProtoReader.EndSubItem(token, source);
				global::Proto.StoredData value = storedData;
				if (value != null)
				{
					obj.stored_data = value;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Proto.AppointmentResult recyclePortfolio = new global::Proto.AppointmentResult();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				List<global::Proto.Goods> list = obj.rewards;
				if (list == null)
				{
					list = new List<global::Proto.Goods>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<global::Proto.Goods> items = list;
					ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
					// Unlike stored_data, each Goods element starts from null, so every entry
					// becomes its own object.
					global::Proto.Goods item = ProtoSerializer.Read((global::Proto.Goods)null, source);
					ProtoReader.EndSubItem(token, source);
					items.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::Proto.AppointmentResult recyclePortfolio = new global::Proto.AppointmentResult();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value2 = source.ReadInt64();
				obj.dearpoint = value2;
				continue;
			}
			}
			if (obj == null)
			{
				global::Proto.AppointmentResult recyclePortfolio = new global::Proto.AppointmentResult();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Proto.AppointmentResult recyclePortfolio = new global::Proto.AppointmentResult();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Writes stored_data as field 1 and before_resource_idx and after_resource_idx as varint
	/// fields 2 and 3. An index of 0 is omitted and so reads back as unset.
	/// </summary>
	private static void Write(global::Proto.AwakeResult obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Proto.AwakeResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.AwakeResult), type);
		}
		global::Proto.StoredData stored_data = obj.stored_data;
		ProtoBuf.SubItemToken token;
		if (stored_data != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// The nested StoredData is written through its own overload inside a length-delimited
			// region opened with header (1<<3)|2 = 0x0A.
			token = ProtoWriter.StartSubItem(stored_data, dest);
			global::Proto.StoredData value = stored_data;
			ProtoSerializer.Write(value, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		long before_resource_idx = obj.before_resource_idx;
		if (before_resource_idx != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(before_resource_idx, dest);
		}
		long after_resource_idx = obj.after_resource_idx;
		if (after_resource_idx != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(after_resource_idx, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads an AwakeResult. Fields 2 and 3 are plain overwrites, and field 1 goes through the
	/// nested StoredData Read with the current value as target.
	/// </summary>
	private static global::Proto.AwakeResult Read(global::Proto.AwakeResult obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Proto.AwakeResult recyclePortfolio = new global::Proto.AwakeResult();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Proto.StoredData existing = obj.stored_data;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				global::Proto.StoredData storedData = ProtoSerializer.Read(existing, source);
				ProtoReader.EndSubItem(token, source);
				global::Proto.StoredData value = storedData;
				if (value != null)
				{
					obj.stored_data = value;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Proto.AwakeResult recyclePortfolio = new global::Proto.AwakeResult();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value2 = source.ReadInt64();
				obj.before_resource_idx = value2;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::Proto.AwakeResult recyclePortfolio = new global::Proto.AwakeResult();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				// after_resource_idx is assigned whatever arrives, so a later field-3 entry in the
				// same message overrides an earlier one.
				long value2 = source.ReadInt64();
				obj.after_resource_idx = value2;
				continue;
			}
			}
			if (obj == null)
			{
				global::Proto.AwakeResult recyclePortfolio = new global::Proto.AwakeResult();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Proto.AwakeResult recyclePortfolio = new global::Proto.AwakeResult();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// token (field 1) is written as a string unless it is null or empty, and version (field 2) as
	/// a nested Version message through its own overload.
	/// </summary>
	private static void Write(global::Proto.Cert obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Proto.Cert))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.Cert), type);
		}
		string token = obj.token;
		if (token != null)
		{
			if (!(token == ""))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(token, dest);
			}
		}
		global::Quanonia.Version version = obj.version;
		if (version != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			// The sub-item token is named token2 because token already holds the field-1 string.
			ProtoBuf.SubItemToken token2 = ProtoWriter.StartSubItem(version, dest);
			global::Quanonia.Version value = version;
			ProtoSerializer.Write(value, dest);
			ProtoWriter.EndSubItem(token2, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads a Cert. The field-1 string replaces token, and field 2 is read into the existing
	/// version, which is kept if the nested Read returns null.
	/// </summary>
	private static global::Proto.Cert Read(global::Proto.Cert obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Proto.Cert recyclePortfolio = new global::Proto.Cert();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.token = text;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Proto.Cert recyclePortfolio = new global::Proto.Cert();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				// Passing the current version as target mirrors the stored_data handling, so
				// repeated field-2 entries target the same instance.
				global::Quanonia.Version existing = obj.version;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				global::Quanonia.Version version = ProtoSerializer.Read(existing, source);
				ProtoReader.EndSubItem(token, source);
				global::Quanonia.Version value = version;
				if (value != null)
				{
					obj.version = value;
				}
				continue;
			}
			}
			if (obj == null)
			{
				global::Proto.Cert recyclePortfolio = new global::Proto.Cert();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Proto.Cert recyclePortfolio = new global::Proto.Cert();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Writes four scalar counters to fields 1 to 4 and beginner_list to field 5. The list is
	/// written unpacked, with one tag per value, so values 7 and 9 become 28 07 28 09
	/// ((5&lt;&lt;3)|0 = 0x28), and zero entries are written too. Only the scalar fields are
	/// skipped at 0.
	/// </summary>
	private static void Write(global::Proto.ChallengeDoneCount obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Proto.ChallengeDoneCount))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.ChallengeDoneCount), type);
		}
		long total = obj.total;
		if (total != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(total, dest);
		}
		long daily = obj.daily;
		if (daily != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(daily, dest);
		}
		long limit_day = obj.limit_day;
		if (limit_day != 0L)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt64(limit_day, dest);
		}
		long beginner = obj.beginner;
		if (beginner != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt64(beginner, dest);
		}
		List<long> beginner_list = obj.beginner_list;
		if (beginner_list != null)
		{
			List<long> values = beginner_list;
			// Each list value is written even when it is 0, so the element count and positions
			// survive the round trip.
			foreach (long current in values)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt64(current, dest);
			}
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads ChallengeDoneCount. Fields 1 to 4 overwrite the counters, and field 5 accepts both
	/// encodings protobuf allows for repeated varints.
	/// </summary>
	private static global::Proto.ChallengeDoneCount Read(global::Proto.ChallengeDoneCount obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value = source.ReadInt64();
				obj.total = value;
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value = source.ReadInt64();
				obj.daily = value;
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value = source.ReadInt64();
				obj.limit_day = value;
				continue;
			}
			case 4:
			{
				if (obj == null)
				{
					global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				long value = source.ReadInt64();
				obj.beginner = value;
				continue;
			}
			case 5:
			{
				if (obj == null)
				{
					global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				List<long> list = obj.beginner_list;
				if (list == null)
				{
					list = new List<long>();
				}
				// Packed form: a single length-delimited block (tag 0x2A = (5<<3)|2) whose bytes
				// are consecutive varints. HasSubValue returns true until the block's length is
				// used up, so 2A 02 07 09 yields 7 and then 9.
				if (source.WireType == WireType.String)
				{
					ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						long value = source.ReadInt64();
						list.Add(value);
					}
					ProtoReader.EndSubItem(token, source);
				}
				else
				{
					// Unpacked form: the current value has its own header, and TryReadFieldHeader
					// consumes each following field-5 header so a run of them is read in one pass.
					int fieldNumber = source.FieldNumber;
					do
					{
						long value = source.ReadInt64();
						list.Add(value);
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				continue;
			}
			}
			if (obj == null)
			{
				global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Proto.ChallengeDoneCount recyclePortfolio = new global::Proto.ChallengeDoneCount();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Writes a wrapper holding stored_data in field 1 and a Pmisc.ChallengeList in field 2. Each
	/// nested message is written only when non-null and is delegated to the overload for its type.
	/// </summary>
	private static void Write(global::Proto.ChallengeList obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Proto.ChallengeList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.ChallengeList), type);
		}
		global::Proto.StoredData stored_data = obj.stored_data;
		ProtoBuf.SubItemToken token;
		if (stored_data != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			token = ProtoWriter.StartSubItem(stored_data, dest);
			global::Proto.StoredData value = stored_data;
			ProtoSerializer.Write(value, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		global::Pmisc.ChallengeList list = obj.list;
		if (list != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			token = ProtoWriter.StartSubItem(list, dest);
			global::Pmisc.ChallengeList value2 = list;
			ProtoSerializer.Write(value2, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads the wrapper. Both nested fields are read into their current values as targets and
	/// assigned only when the nested Read returns a non-null result.
	/// </summary>
	private static global::Proto.ChallengeList Read(global::Proto.ChallengeList obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Proto.ChallengeList recyclePortfolio = new global::Proto.ChallengeList();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Proto.StoredData existing = obj.stored_data;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				global::Proto.StoredData storedData = ProtoSerializer.Read(existing, source);
				ProtoReader.EndSubItem(token, source);
				global::Proto.StoredData value = storedData;
				if (value != null)
				{
					obj.stored_data = value;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Proto.ChallengeList recyclePortfolio = new global::Proto.ChallengeList();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Pmisc.ChallengeList existingList = obj.list;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				// Resolves to the Pmisc.ChallengeList overload by the static type of existingList,
				// not to the Proto.ChallengeList overload this method belongs to.
				global::Pmisc.ChallengeList challengeList = ProtoSerializer.Read(existingList, source);
				ProtoReader.EndSubItem(token, source);
				global::Pmisc.ChallengeList value2 = challengeList;
				if (value2 != null)
				{
					obj.list = value2;
				}
				continue;
			}
			}
			if (obj == null)
			{
				global::Proto.ChallengeList recyclePortfolio = new global::Proto.ChallengeList();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			global::Proto.ChallengeList recyclePortfolio = new global::Proto.ChallengeList();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
	/// <summary>
	/// Writes stored_data in field 1 and three Pmisc.ChallengeList values in fields 2, 3 and 4. All
	/// three use the same overload, so only the field number tells total_list, daily_list and
	/// limit_list apart, and the Read must use the same numbering.
	/// </summary>
	private static void Write(global::Proto.ChallengeListAll obj, ProtoBuf.ProtoWriter dest)
	{
		Type type = obj.GetType();
		if (type != typeof(global::Proto.ChallengeListAll))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.ChallengeListAll), type);
		}
		global::Proto.StoredData stored_data = obj.stored_data;
		// Shared by all four nested writes in turn, which is correct only while each StartSubItem
		// is closed before the next is opened.
		ProtoBuf.SubItemToken token;
		if (stored_data != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			token = ProtoWriter.StartSubItem(stored_data, dest);
			global::Proto.StoredData value = stored_data;
			ProtoSerializer.Write(value, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		global::Pmisc.ChallengeList total_list = obj.total_list;
		if (total_list != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			token = ProtoWriter.StartSubItem(total_list, dest);
			global::Pmisc.ChallengeList value2 = total_list;
			ProtoSerializer.Write(value2, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		global::Pmisc.ChallengeList daily_list = obj.daily_list;
		if (daily_list != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			token = ProtoWriter.StartSubItem(daily_list, dest);
			global::Pmisc.ChallengeList value3 = daily_list;
			ProtoSerializer.Write(value3, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		global::Pmisc.ChallengeList limit_list = obj.limit_list;
		if (limit_list != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			token = ProtoWriter.StartSubItem(limit_list, dest);
			global::Pmisc.ChallengeList value4 = limit_list;
			ProtoSerializer.Write(value4, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads fields 1 to 4 into obj. Each ChallengeList field is read into its own current value. A
	/// message may carry any subset of them, and absent fields keep what obj already holds or the
	/// new object's defaults.
	/// </summary>
	private static global::Proto.ChallengeListAll Read(global::Proto.ChallengeListAll obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (obj == null)
				{
					global::Proto.ChallengeListAll recyclePortfolio = new global::Proto.ChallengeListAll();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Proto.StoredData existing = obj.stored_data;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				global::Proto.StoredData storedData = ProtoSerializer.Read(existing, source);
				ProtoReader.EndSubItem(token, source);
				global::Proto.StoredData value = storedData;
				if (value != null)
				{
					obj.stored_data = value;
				}
				continue;
			}
			case 2:
			{
				if (obj == null)
				{
					global::Proto.ChallengeListAll recyclePortfolio = new global::Proto.ChallengeListAll();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Pmisc.ChallengeList existingTotal = obj.total_list;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				// existingTotal is passed as the target, so repeated field-2 entries are read into
				// the same object.
				global::Pmisc.ChallengeList challengeList = ProtoSerializer.Read(existingTotal, source);
				ProtoReader.EndSubItem(token, source);
				global::Pmisc.ChallengeList value2 = challengeList;
				if (value2 != null)
				{
					obj.total_list = value2;
				}
				continue;
			}
			case 3:
			{
				if (obj == null)
				{
					global::Proto.ChallengeListAll recyclePortfolio = new global::Proto.ChallengeListAll();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Pmisc.ChallengeList existingDaily = obj.daily_list;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				global::Pmisc.ChallengeList challengeList2 = ProtoSerializer.Read(existingDaily, source);
				ProtoReader.EndSubItem(token, source);
				global::Pmisc.ChallengeList value3 = challengeList2;
				if (value3 != null)
				{
					obj.daily_list = value3;
				}
				continue;
			}
			case 4:
			{
				if (obj == null)
				{
					global::Proto.ChallengeListAll recyclePortfolio = new global::Proto.ChallengeListAll();
					ProtoReader.NoteObject(recyclePortfolio, source);
					obj = recyclePortfolio;
				}
				global::Pmisc.ChallengeList existingLimit = obj.limit_list;
				ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(source);
				// Field 4 maps to limit_list; reading it into daily_list or total_list instead
				// would mix up lists written by the matching Write.
				global::Pmisc.ChallengeList challengeList3 = ProtoSerializer.Read(existingLimit, source);
				ProtoReader.EndSubItem(token, source);
				global::Pmisc.ChallengeList value4 = challengeList3;
				if (value4 != null)
				{
					obj.limit_list = value4;
				}
				continue;
			}
			}
			if (obj == null)
			{
				global::Proto.ChallengeListAll recyclePortfolio = new global::Proto.ChallengeListAll();
				ProtoReader.NoteObject(recyclePortfolio, source);
				obj = recyclePortfolio;
			}
			source.AppendExtensionData(obj);
		}
		// An empty ChallengeListAll message still produces a new object, so callers never receive
		// null from this Read.
		if (obj == null)
		{
			global::Proto.ChallengeListAll recyclePortfolio = new global::Proto.ChallengeListAll();
			ProtoReader.NoteObject(recyclePortfolio, source);
			obj = recyclePortfolio;
		}
		return obj;
	}
}
