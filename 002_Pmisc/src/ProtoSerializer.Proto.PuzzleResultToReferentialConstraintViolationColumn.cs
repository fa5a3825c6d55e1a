/*
 * Converts puzzle result, puzzle start, ranking and referential-constraint column messages to and
 * from the protobuf wire format through protobuf-net's ProtoReader and ProtoWriter. Each Read
 * loops over field headers until the reader returns zero. It creates its target object lazily on
 * the first field it sees. It then sends each field number to one of three paths: a scalar read, a
 * nested Read overload bracketed by StartSubItem and EndSubItem, or a loop that collects repeated
 * items. Each Write first checks the exact runtime type, then emits fields in ascending number
 * order, skipping nulls, zeros and empty strings, and ends by appending stored unknown fields.
 * Nested messages recurse into the overload for their type, so the methods here call one another
 * and other overloads of this partial class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Proto;

public sealed partial class ProtoSerializer : TypeModel {
/// <summary>
/// Fills a PuzzleResult from the current message or sub-message. When instance is non-null, the
/// fields that are read are merged into it rather than into a new object. The method returns a
/// non-null object even when the message carries no fields at all.
/// </summary>
private static global::Proto.PuzzleResult Read(global::Proto.PuzzleResult instance, ProtoBuf.ProtoReader source) {
  int num;
  // ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item, which
  // ends the loop. Any positive value is the field number that selects a case below.
  while ((num = source.ReadFieldHeader()) > 0)
  {
    ProtoBuf.SubItemToken sit;
    switch (num) {
      case 1:
        // The object is created only once a field actually arrives. NoteObject registers it with
        // the reader so reference-tracked data read later can point back to it.
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // The current nested value is handed to the StoredData overload, so when field 1 appears
          // more than once, the later occurrence merges into the earlier one instead of replacing
          // it.
          global::Proto.StoredData val = instance.stored_data;
          // StartSubItem confines the reader to the length-prefixed nested message. EndSubItem
          // must then be called with the same token so the outer loop resumes right after that
          // message.
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.StoredData read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.StoredData result = read;
          // Only a non-null result overwrites the property, so an existing stored_data is never
          // cleared by this step.
          if (result != null) {
            instance.stored_data = result;
          }
        }
        continue;
      case 2:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // A bool arrives as a varint; it overwrites any earlier value, so the last occurrence of
        // field 2 wins.
        instance.new_record = source.ReadBoolean();
        continue;
      case 3:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // Read as a plain varint int64, so a negative score arrives as a ten-byte varint rather
        // than a zigzag value.
        instance.score = source.ReadInt64();
        continue;
      case 4:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          List<global::Proto.Goods> list = instance.stage_clear_reward;
          if (list == null)
          {
            list = new List<global::Proto.Goods>();
          }
          // FieldNumber still holds the number of the header just read, 4 here. The do-while uses
          // it to keep consuming consecutive items that carry that same number.
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            // Null is passed, so every Goods item is read into a fresh object and no two items are
            // ever merged together.
            global::Proto.Goods item = Read((global::Proto.Goods)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 5:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same repeated-item loop as field 4, applied to stage_drop_reward for field 5.
          List<global::Proto.Goods> list = instance.stage_drop_reward;
          if (list == null)
          {
            list = new List<global::Proto.Goods>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.Goods item = Read((global::Proto.Goods)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 6:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same repeated-item loop, applied to stage_first_clear_reward for field 6.
          List<global::Proto.Goods> list = instance.stage_first_clear_reward;
          if (list == null)
          {
            list = new List<global::Proto.Goods>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.Goods item = Read((global::Proto.Goods)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 7:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same repeated-item loop, applied to stage_rank_s_reward for field 7.
          List<global::Proto.Goods> list = instance.stage_rank_s_reward;
          if (list == null)
          {
            list = new List<global::Proto.Goods>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.Goods item = Read((global::Proto.Goods)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 8:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same repeated-item loop, applied to chapter_perfect_reward for field 8.
          List<global::Proto.Goods> list = instance.chapter_perfect_reward;
          if (list == null)
          {
            list = new List<global::Proto.Goods>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.Goods item = Read((global::Proto.Goods)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 9:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same repeated-item loop, applied to chapter_complete_reward for field 9.
          List<global::Proto.Goods> list = instance.chapter_complete_reward;
          if (list == null)
          {
            list = new List<global::Proto.Goods>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.Goods item = Read((global::Proto.Goods)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 10:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // Fields 10 and 11 are plain int64 varints assigned directly, with the last occurrence
        // winning.
        instance.player_level = source.ReadInt64();
        continue;
      case 11:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.player_exp = source.ReadInt64();
        continue;
      case 12:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same repeated-item loop as the reward lists, but each item is read through the
          // PuzzleCard overload.
          List<global::Proto.PuzzleCard> list = instance.unit;
          if (list == null)
          {
            list = new List<global::Proto.PuzzleCard>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.PuzzleCard item = Read((global::Proto.PuzzleCard)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 13:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Same merge-into-existing pattern as stored_data, applied to the ListUser held in
          // helper.
          global::Proto.ListUser val = instance.helper;
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.ListUser read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.ListUser result = read;
          if (result != null) {
            instance.helper = result;
          }
        }
        continue;
      case 14:
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // The EventPuzzleResult in event_result is merged the same way; a null result leaves the
          // property as it was.
          global::Proto.EventPuzzleResult val = instance.event_result;
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.EventPuzzleResult read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.EventPuzzleResult result = read;
          if (result != null) {
            instance.event_result = result;
          }
        }
        continue;
      default:
        // Unknown field numbers are not discarded. They are stored as extension data on the
        // instance so that a Write can emit them again.
        if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        source.AppendExtensionData(instance);
        continue;
    }
  }
  // This runs when the message held no fields at all, so callers get an empty PuzzleResult rather
  // than null.
  if (instance == null) { instance = new global::Proto.PuzzleResult(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
/// <summary>
/// Serializes a PuzzleStart as two nested messages: stored_data as field 1 and helper as field 2. A
/// null value writes nothing for its field.
/// </summary>
private static void Write(global::Proto.PuzzleStart obj, ProtoBuf.ProtoWriter dest) {
  // Only the exact type is accepted; an instance of a subclass throws through
  // ThrowUnexpectedSubtype, because this method writes only PuzzleStart's own fields.
  if (obj.GetType() != typeof(global::Proto.PuzzleStart)) {
    TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.PuzzleStart), obj.GetType());
  }
  global::Proto.StoredData val = obj.stored_data;
  ProtoBuf.SubItemToken token;
  if (val != null)
  {
    // WireType.String marks a length-delimited value. StartSubItem and EndSubItem bracket the
    // nested Write so that its byte length becomes the prefix.
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
    token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
    Write(val, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
  }
  global::Proto.ListUser helper = obj.helper;
  if (helper != null)
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
    token = ProtoBuf.ProtoWriter.StartSubItem(helper, dest);
    Write(helper, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
  }
  // Writes any unknown fields captured by a matching Read, after all the known fields.
  ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
}

/// <summary>
/// Mirror of the PuzzleStart Write: fields 1 and 2 are merged into the existing nested objects, and
/// other numbers are kept as extension data.
/// </summary>
private static global::Proto.PuzzleStart Read(global::Proto.PuzzleStart instance, ProtoBuf.ProtoReader source) {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
    ProtoBuf.SubItemToken sit;
    switch (num) {
      case 1:
        if (instance == null) { instance = new global::Proto.PuzzleStart(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          global::Proto.StoredData val = instance.stored_data;
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.StoredData read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.StoredData result = read;
          if (result != null) {
            instance.stored_data = result;
          }
        }
        continue;
      case 2:
        if (instance == null) { instance = new global::Proto.PuzzleStart(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // A non-null ListUser result replaces helper; otherwise the current helper is kept.
          global::Proto.ListUser val = instance.helper;
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.ListUser read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.ListUser result = read;
          if (result != null) {
            instance.helper = result;
          }
        }
        continue;
      default:
        if (instance == null) { instance = new global::Proto.PuzzleStart(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        source.AppendExtensionData(instance);
        continue;
    }
  }
  if (instance == null) { instance = new global::Proto.PuzzleStart(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
/// <summary>
/// Writes each ranker as its own field-1 sub-message, then player as field 2, then total as field 3
/// when it is non-zero.
/// </summary>
private static void Write(global::Proto.Ranking obj, ProtoBuf.ProtoWriter dest) {
  if (obj.GetType() != typeof(global::Proto.Ranking)) {
    TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.Ranking), obj.GetType());
  }
  List<global::Proto.RankUser> val = obj.ranker;
  List<global::Proto.RankUser>.Enumerator enumerator;
  ProtoBuf.SubItemToken token;
  if (val != null)
  {
    // The List enumerator is a struct, and it is disposed in the finally block just as a foreach
    // loop would dispose it.
    enumerator = val.GetEnumerator();
    try
    {
      // An empty ranker list produces no bytes, exactly like a null list.
      while (enumerator.MoveNext())
      {
        global::Proto.RankUser current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
        Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    finally
    {
      enumerator.Dispose();
    }
  }
  global::Proto.RankUser player = obj.player;
  if (player != null)
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
    token = ProtoBuf.ProtoWriter.StartSubItem(player, dest);
    Write(player, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
  }
  long num = obj.total;
  // Zero is skipped. A Read that sees no field 3 leaves total at whatever value the target object
  // already held.
  if (!(num == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(num, dest);
  }
  ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
}

/// <summary>
/// Rebuilds a Ranking: field 1 items are appended to the ranker list, player is merged through the
/// RankUser overload, and total is read as an int64.
/// </summary>
private static global::Proto.Ranking Read(global::Proto.Ranking instance, ProtoBuf.ProtoReader source) {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
    ProtoBuf.SubItemToken sit;
    switch (num) {
      case 1:
        if (instance == null) { instance = new global::Proto.Ranking(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          List<global::Proto.RankUser> list = instance.ranker;
          if (list == null)
          {
            list = new List<global::Proto.RankUser>();
          }
          int field = source.FieldNumber;
          do
          {
            sit = ProtoBuf.ProtoReader.StartSubItem(source);
            // Items are appended in wire order, so the ranker order matches the order in which the
            // Write emitted them.
            global::Proto.RankUser item = Read((global::Proto.RankUser)null, source);
            ProtoBuf.ProtoReader.EndSubItem(sit, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 2:
        if (instance == null) { instance = new global::Proto.Ranking(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // An existing player object receives the merged fields, and a non-null result is stored
          // back into player.
          global::Proto.RankUser val = instance.player;
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.RankUser read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.RankUser result = read;
          if (result != null) {
            instance.player = result;
          }
        }
        continue;
      case 3:
        if (instance == null) { instance = new global::Proto.Ranking(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // Field 3 is a plain int64 varint, and a later occurrence overwrites an earlier one.
        instance.total = source.ReadInt64();
        continue;
      default:
        if (instance == null) { instance = new global::Proto.Ranking(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        source.AppendExtensionData(instance);
        continue;
    }
  }
  if (instance == null) { instance = new global::Proto.Ranking(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
/// <summary>
/// Writes list entries as repeated field 1, then page, limit and total as fields 2 to 4. For
/// example, page 0, limit 20 and total 0 emit the list entries and field 3 only.
/// </summary>
private static void Write(global::Proto.RankingData obj, ProtoBuf.ProtoWriter dest) {
  if (obj.GetType() != typeof(global::Proto.RankingData)) {
    TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.RankingData), obj.GetType());
  }
  List<global::Proto.RankListUser> val = obj.list;
  if (val != null)
  {
    List<global::Proto.RankListUser>.Enumerator enumerator = val.GetEnumerator();
    try
    {
      while (enumerator.MoveNext())
      {
        global::Proto.RankListUser current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
        Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    finally
    {
      enumerator.Dispose();
    }
  }
  // page, limit and total each use the same rule: a value of zero is omitted and any other value
  // is written as an int64 varint.
  long page = obj.page;
  if (!(page == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(page, dest);
  }
  long limit = obj.limit;
  if (!(limit == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(limit, dest);
  }
  long total = obj.total;
  if (!(total == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(total, dest);
  }
  ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
}

/// <summary>
/// Reverse of the RankingData Write: repeated field 1 becomes RankListUser items, and fields 2 to 4
/// are assigned directly to page, limit and total.
/// </summary>
private static global::Proto.RankingData Read(global::Proto.RankingData instance, ProtoBuf.ProtoReader source) {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
    switch (num) {
      case 1:
        if (instance == null) { instance = new global::Proto.RankingData(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          List<global::Proto.RankListUser> list = instance.list;
          if (list == null)
          {
            list = new List<global::Proto.RankListUser>();
          }
          int field = source.FieldNumber;
          do
          {
            // Every list item gets its own sub-item token, and that token is closed before the
            // item is added and the next header is checked.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.RankListUser item = Read((global::Proto.RankListUser)null, source);
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      case 2:
        if (instance == null) { instance = new global::Proto.RankingData(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.page = source.ReadInt64();
        continue;
      case 3:
        if (instance == null) { instance = new global::Proto.RankingData(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.limit = source.ReadInt64();
        continue;
      case 4:
        if (instance == null) { instance = new global::Proto.RankingData(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.total = source.ReadInt64();
        continue;
      default:
        if (instance == null) { instance = new global::Proto.RankingData(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // Unknown fields are kept on the RankingData instance so they survive a read followed by a
        // write.
        source.AppendExtensionData(instance);
        continue;
    }
  }
  if (instance == null) { instance = new global::Proto.RankingData(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
/// <summary>
/// Writes user as nested field 1, then rank and score as int64 fields 2 and 3; each of the two is
/// skipped when it is zero.
/// </summary>
private static void Write(global::Proto.RankListUser obj, ProtoBuf.ProtoWriter dest) {
  if (obj.GetType() != typeof(global::Proto.RankListUser)) {
    TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.RankListUser), obj.GetType());
  }
  global::Proto.ListUser val = obj.user;
  ProtoBuf.SubItemToken token;
  if (val != null)
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
    token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
    Write(val, dest);
    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
  }
  // A zero rank is not written, so a reader cannot tell an explicit zero apart from an absent
  // rank.
  long rank = obj.rank;
  if (!(rank == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(rank, dest);
  }
  long score = obj.score;
  if (!(score == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(score, dest);
  }
  ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
}

/// <summary>
/// Reads a RankListUser, merging field 1 into the existing user object and assigning rank and score
/// from fields 2 and 3.
/// </summary>
private static global::Proto.RankListUser Read(global::Proto.RankListUser instance, ProtoBuf.ProtoReader source) {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
    ProtoBuf.SubItemToken sit;
    switch (num) {
      case 1:
        if (instance == null) { instance = new global::Proto.RankListUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // The existing user is passed in so its fields can be updated in place, and a null
          // result leaves user unchanged.
          global::Proto.ListUser val = instance.user;
          sit = ProtoBuf.ProtoReader.StartSubItem(source);
          global::Proto.ListUser read = Read(val, source);
          ProtoBuf.ProtoReader.EndSubItem(sit, source);
          global::Proto.ListUser result = read;
          if (result != null) {
            instance.user = result;
          }
        }
        continue;
      case 2:
        if (instance == null) { instance = new global::Proto.RankListUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.rank = source.ReadInt64();
        continue;
      case 3:
        if (instance == null) { instance = new global::Proto.RankListUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.score = source.ReadInt64();
        continue;
      default:
        if (instance == null) { instance = new global::Proto.RankListUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        source.AppendExtensionData(instance);
        continue;
    }
  }
  if (instance == null) { instance = new global::Proto.RankListUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
/// <summary>
/// Writes uid, name, rank and score as fields 1 to 4 of a RankUser, omitting zeros and null or
/// empty names.
/// </summary>
private static void Write(global::Proto.RankUser obj, ProtoBuf.ProtoWriter dest) {
  if (obj.GetType() != typeof(global::Proto.RankUser)) {
    TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.RankUser), obj.GetType());
  }
  // A uid of zero is treated as the default and produces no bytes.
  long num = obj.uid;
  if (!(num == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(num, dest);
  }
  string val = obj.name;
  if (val != null)
  {
    // Null and empty names are both skipped, so they produce identical output.
    if (!val.Equals(""))
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(val, dest);
    }
  }
  long rank = obj.rank;
  if (!(rank == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(rank, dest);
  }
  long score = obj.score;
  if (!(score == 0L))
  {
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(score, dest);
  }
  ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
}

/// <summary>
/// Reads a RankUser field by field; a name arriving in field 2 replaces any existing name.
/// </summary>
private static global::Proto.RankUser Read(global::Proto.RankUser instance, ProtoBuf.ProtoReader source) {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
    switch (num) {
      case 1:
        if (instance == null) { instance = new global::Proto.RankUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.uid = source.ReadInt64();
        continue;
      case 2:
        if (instance == null) { instance = new global::Proto.RankUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Because of the null check, name is set only when the reader hands back a string value.
          string val = source.ReadString();
          if (val != null) {
            instance.name = val;
          }
        }
        continue;
      case 3:
        if (instance == null) { instance = new global::Proto.RankUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        instance.rank = source.ReadInt64();
        continue;
      case 4:
        if (instance == null) { instance = new global::Proto.RankUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        // score and rank arrive as plain int64 varints, the same encoding the Write uses for them.
        instance.score = source.ReadInt64();
        continue;
      default:
        if (instance == null) { instance = new global::Proto.RankUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        source.AppendExtensionData(instance);
        continue;
    }
  }
  if (instance == null) { instance = new global::Proto.RankUser(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
/// <summary>
/// Writes name as field 1 when it is non-empty, then each refPart entry as its own field-2
/// sub-message.
/// </summary>
private static void Write(global::Proto.ReferentialConstraintViolationColumn obj, ProtoBuf.ProtoWriter dest) {
  if (obj.GetType() != typeof(global::Proto.ReferentialConstraintViolationColumn)) {
    TypeModel.ThrowUnexpectedSubtype(typeof(global::Proto.ReferentialConstraintViolationColumn), obj.GetType());
  }
  string val = obj.name;
  if (val != null)
  {
    if (!val.Equals(""))
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(val, dest);
    }
  }
  // Each refPart element is serialized by the ReferentialConstraintViolationColumnRefPart overload
  // inside its own length-delimited sub-item.
  List<global::Proto.ReferentialConstraintViolationColumnRefPart> refParts = obj.refPart;
  List<global::Proto.ReferentialConstraintViolationColumnRefPart>.Enumerator enumerator;
  ProtoBuf.SubItemToken token;
  if (refParts != null)
  {
    enumerator = refParts.GetEnumerator();
    try
    {
      while (enumerator.MoveNext())
      {
        global::Proto.ReferentialConstraintViolationColumnRefPart current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
        Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    finally
    {
      enumerator.Dispose();
    }
  }
  ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
}

/// <summary>
/// Reads a ReferentialConstraintViolationColumn: field 1 gives the name, and runs of field 2
/// headers give refPart items in wire order.
/// </summary>
private static global::Proto.ReferentialConstraintViolationColumn Read(global::Proto.ReferentialConstraintViolationColumn instance, ProtoBuf.ProtoReader source) {
  int num;
  while ((num = source.ReadFieldHeader()) > 0)
  {
    switch (num) {
      case 1:
        if (instance == null) { instance = new global::Proto.ReferentialConstraintViolationColumn(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          string val = source.ReadString();
          if (val != null) {
            instance.name = val;
          }
        }
        continue;
      case 2:
        if (instance == null) { instance = new global::Proto.ReferentialConstraintViolationColumn(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        {
          // Consecutive field-2 headers are consumed by the do-while below, and each one yields a
          // freshly read RefPart object.
          List<global::Proto.ReferentialConstraintViolationColumnRefPart> list = instance.refPart;
          if (list == null)
          {
            list = new List<global::Proto.ReferentialConstraintViolationColumnRefPart>();
          }
          int field = source.FieldNumber;
          do
          {
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Proto.ReferentialConstraintViolationColumnRefPart item = Read((global::Proto.ReferentialConstraintViolationColumnRefPart)null, source);
            ProtoBuf.ProtoReader.EndSubItem(token, source);
            list.Add(item);
          }
          while (source.TryReadFieldHeader(field));
          continue;
        }
      default:
        // Any other field number is saved as extension data instead of making the read fail.
        if (instance == null) { instance = new global::Proto.ReferentialConstraintViolationColumn(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        source.AppendExtensionData(instance);
        continue;
    }
  }
  // An empty sub-message still yields a new column object, never null.
  if (instance == null) { instance = new global::Proto.ReferentialConstraintViolationColumn(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
  return instance;
}
}
