public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Encodes a UserList as one length-prefixed field 1 entry per user, followed by any unknown
	/// fields kept from an earlier read.
	/// </summary>
	private static void Write(Dorvatro.UserList userList, ProtoBuf.ProtoWriter writer)
	{
		// Only the exact UserList type is accepted; a subclass instance throws here instead of
		// being written with this layout.
		if (userList.GetType() != typeof(Dorvatro.UserList))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Dorvatro.UserList), userList.GetType());
		}
		System.Collections.Generic.List<Dorvatro.User> users = userList.list;
		// A null list writes no entries, so on the wire it looks the same as an empty list.
		if (users != null)
		{
			foreach (Dorvatro.User user in users)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// The token returned here must be passed to EndSubItem after the nested Write so
				// the writer can close the length-prefixed user.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(user, writer);
				Write(user, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)userList, writer);
	}

	/// <summary>
	/// Fills the given UserList, or creates one at the first field when null is passed; input with
	/// no fields still yields a new empty instance, never null.
	/// </summary>
	private static Dorvatro.UserList Read(Dorvatro.UserList userList, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (userList == null)
			{
				userList = new Dorvatro.UserList();
				// NoteObject registers the new instance with the reader as soon as it exists.
				ProtoBuf.ProtoReader.NoteObject(userList, reader);
			}
			if (field == 1)
			{
				System.Collections.Generic.List<Dorvatro.User> users = userList.list;
				if (users == null)
				{
					users = new System.Collections.Generic.List<Dorvatro.User>();
				}
				// Consecutive field 1 entries are read in one loop: TryReadFieldHeader consumes
				// the next header only when it has this number, so three users in a row take three
				// passes before control returns to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					Dorvatro.User user = Read((Dorvatro.User)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					users.Add(user);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			// Fields other than 1 are stored as extension data rather than dropped, so Write can
			// emit them again.
			reader.AppendExtensionData((ProtoBuf.IExtensible)userList);
		}
		if (userList == null)
		{
			userList = new Dorvatro.UserList();
			ProtoBuf.ProtoReader.NoteObject(userList, reader);
		}
		return userList;
	}

	/// <summary>
	/// Writes each Vip member under its own field number, skipping zeros and empty strings.
	/// </summary>
	private static void Write(Dorvatro.Vip vip, ProtoBuf.ProtoWriter writer)
	{
		if (vip.GetType() != typeof(Dorvatro.Vip))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Dorvatro.Vip), vip.GetType());
		}
		long uid = vip.uid;
		// Zero values are omitted; for example uid 0, rank 5 and item_id 0 write only field 2 and
		// its varint.
		if (uid != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(uid, writer);
		}
		long rank = vip.rank;
		if (rank != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(rank, writer);
		}
		long itemId = vip.item_id;
		if (itemId != 0L)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(itemId, writer);
		}
		string itemIdQueue = vip.item_id_queue;
		// Null and empty text are both skipped, so on the wire neither differs from an absent
		// field.
		if (itemIdQueue != null && itemIdQueue != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(itemIdQueue, writer);
		}
		string expireDate = vip.expire_date;
		if (expireDate != null && expireDate != "")
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(expireDate, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)vip, writer);
	}

	/// <summary>
	/// Uses the same lazy-create pattern as the UserList reader; fields may arrive in any order,
	/// and a repeated field number overwrites the earlier value.
	/// </summary>
	private static Dorvatro.Vip Read(Dorvatro.Vip vip, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (vip == null)
			{
				vip = new Dorvatro.Vip();
				ProtoBuf.ProtoReader.NoteObject(vip, reader);
			}
			string text;
			switch (field)
			{
				case 1:
					vip.uid = reader.ReadInt64();
					break;
				case 2:
					vip.rank = reader.ReadInt64();
					break;
				case 3:
					vip.item_id = reader.ReadInt64();
					break;
				case 4:
					text = reader.ReadString();
					// Only a non-null string replaces the member.
					if (text != null)
					{
						vip.item_id_queue = text;
					}
					break;
				case 5:
					text = reader.ReadString();
					if (text != null)
					{
						vip.expire_date = text;
					}
					break;
				// Unrecognised field numbers are kept as extension data for Write to emit again.
				default:
					reader.AppendExtensionData((ProtoBuf.IExtensible)vip);
					break;
			}
		}
		if (vip == null)
		{
			vip = new Dorvatro.Vip();
			ProtoBuf.ProtoReader.NoteObject(vip, reader);
		}
		return vip;
	}

	/// <summary>
	/// Uses the UserList writer's layout, with each Vip as a nested field 1 entry.
	/// </summary>
	private static void Write(Dorvatro.VipList vipList, ProtoBuf.ProtoWriter writer)
	{
		if (vipList.GetType() != typeof(Dorvatro.VipList))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Dorvatro.VipList), vipList.GetType());
		}
		System.Collections.Generic.List<Dorvatro.Vip> vips = vipList.list;
		if (vips != null)
		{
			foreach (Dorvatro.Vip vip in vips)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(vip, writer);
				Write(vip, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)vipList, writer);
	}

	/// <summary>
	/// Mirrors the UserList reader: creates the object lazily, reads runs of field 1 as nested Vip
	/// messages and keeps other fields as extension data.
	/// </summary>
	private static Dorvatro.VipList Read(Dorvatro.VipList vipList, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (vipList == null)
			{
				vipList = new Dorvatro.VipList();
				ProtoBuf.ProtoReader.NoteObject(vipList, reader);
			}
			if (field == 1)
			{
				System.Collections.Generic.List<Dorvatro.Vip> vips = vipList.list;
				if (vips == null)
				{
					vips = new System.Collections.Generic.List<Dorvatro.Vip>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					Dorvatro.Vip vip = Read((Dorvatro.Vip)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					vips.Add(vip);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			}
			reader.AppendExtensionData((ProtoBuf.IExtensible)vipList);
		}
		if (vipList == null)
		{
			vipList = new Dorvatro.VipList();
			ProtoBuf.ProtoReader.NoteObject(vipList, reader);
		}
		return vipList;
	}

	/// <summary>
	/// Maps a type to its index in knownTypes, returning -1 for a type that has no entry.
	/// </summary>
	protected override int GetKeyImpl(System.Type key)
	{
		int index;
		if (knownTypes.TryGetValue(key, out index))
		{
			return index;
		}
		return -1;
	}
}
