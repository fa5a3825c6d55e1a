/*
 * Converts several record types to and from the protocol buffer wire format: appointments, blocks
 * and books, each with a list wrapper, plus a write path for cards. Every Write first rejects any
 * runtime type other than the exact declared one, then emits each 64-bit field only when it is
 * non-zero, and finally re-emits any unknown fields kept from an earlier read. Every Read loops
 * over field headers until the current message or sub-message ends. It creates the instance the
 * first time a field arrives, or after the loop if none did, and stores unrecognised field numbers
 * as extension data. List wrappers nest each element as a length-delimited sub-message under field
 * 1, delegating to the element's own Read or Write overload.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE0079

using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Fills the given Appointment from the reader, or builds a new one when null is passed, which is
  /// how the list reader calls it. The field numbers here (uid 1, status 2, short_min 3, wait_min
  /// 4, start_date 5) must match the numbers the writer side uses, or values land in the wrong
  /// members.
  /// </summary>
  private static global::Dorvatro.Appointment Read(global::Dorvatro.Appointment instance, ProtoBuf.ProtoReader source)
  {
    int num;
    // ReadFieldHeader yields a positive field number per field and 0 once the message or the
    // enclosing sub-item is exhausted, which ends the loop.
    while ((num = source.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          // Creating the object lazily inside each case lets a caller pass an existing instance to
          // merge into; NoteObject registers the new object with the reader before any of its
          // fields are set.
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
          {var value = source.ReadInt64(); instance.uid = value;}
          break;
        case 2:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
          {var value = source.ReadInt64(); instance.status = value;}
          break;
        case 3:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
          {var value = source.ReadInt64(); instance.short_min = value;}
          break;
        case 4:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
          {var value = source.ReadInt64(); instance.wait_min = value;}
          break;
        // Field 5 is read as a string; a null result is ignored, so start_date keeps whatever
        // value the instance already had.
        case 5:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
          {var value = source.ReadString(); if (value != null) instance.start_date = value;}
          break;
        // Unknown field numbers are not dropped: AppendExtensionData stores the raw field on the
        // instance so a later Write can emit it again unchanged.
        default:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
          source.AppendExtensionData(instance);
          break;
      }
      // Covers an empty message, for example a zero-length sub-item: the loop body never runs, so
      // this line is the only place an instance gets created and the method never returns null.
      if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Appointment(), source);
    return instance;
  }

  /// <summary>
  /// Serialises an AppointmentList as a repeated field 1, one length-delimited Appointment
  /// sub-message per element, in list order.
  /// </summary>
  private static void Write(global::Dorvatro.AppointmentList instance, ProtoBuf.ProtoWriter dest)
  {
// The check compares exact types, so an instance of a class derived from AppointmentList is
// refused here instead of being written with only the base fields.
global::System.Type type = instance.GetType();
if (type != typeof(global::Dorvatro.AppointmentList))
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.AppointmentList), type);
    // A null list writes nothing for field 1, which on the wire cannot be told apart from an empty
    // list.
    if(instance.list != null)
    {
      var list = instance.list;
      foreach(var item in list)
      {
        // Field 1 with the String wire type gives the tag byte (1 << 3) | 2 = 0x0A before each
        // element.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        // StartSubItem reserves the length prefix for the element; the token must be passed to
        // EndSubItem after the nested Write so the length covers exactly the element's bytes.
        var token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
        Write(item, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    // Extension data goes after the known fields, so unknown fields read earlier are written back
    // at the end of the message.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Rebuilds an AppointmentList from field 1 entries, reading each entry as a nested Appointment
  /// message.
  /// </summary>
  private static global::Dorvatro.AppointmentList Read(global::Dorvatro.AppointmentList instance, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.AppointmentList(), source);
          {
            // Works on the instance's current list when one exists; only when that is null is a
            // fresh List of Appointment created for this run of entries.
            var list = instance.list;
            if (list == null)
            {
              list = new global::System.Collections.Generic.List<global::Dorvatro.Appointment>();
            }
            // The field number is remembered so the loop below can keep consuming entries for the
            // same repeated field.
            int fieldNumber = source.FieldNumber;
            // Each pass reads one element; TryReadFieldHeader consumes the next header only when
            // it carries the same field number, so back-to-back entries stay in this loop and any
            // other field returns control to the outer switch.
            do
            {
              // The token bounds the reader to this element's length, so the nested Read sees a
              // header of 0 at the element's end instead of running into the next entry.
              var token = ProtoBuf.ProtoReader.StartSubItem(source);
              // Passing null makes the Appointment reader build a new object for every element, so
              // elements are never merged into one another.
              var tmp = Read((global::Dorvatro.Appointment)null, source);
              ProtoBuf.ProtoReader.EndSubItem(token, source);
              list.Add(tmp);
            } while (source.TryReadFieldHeader(fieldNumber));
          }
          break;
        default:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.AppointmentList(), source);
          source.AppendExtensionData(instance);
          break;
      }
      if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.AppointmentList(), source);
    return instance;
  }

  /// <summary>
  /// Serialises a Block as two varint fields, uid as field 1 and block_uid as field 2, followed by
  /// any stored unknown fields.
  /// </summary>
  private static void Write(global::Dorvatro.Block instance, ProtoBuf.ProtoWriter dest)
  {
global::System.Type type = instance.GetType();
if (type != typeof(global::Dorvatro.Block))
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Block), type);
    // Zero is treated as absent and not written; a reader then leaves the member at whatever the
    // constructor set. A negative long is still written, and as an int64 varint it takes ten
    // bytes.
    if(instance.uid != default(long))
    {
      var value = instance.uid;
      // Varint wire type on field 1 gives the single tag byte (1 << 3) | 0 = 0x08.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.block_uid != default(long))
    {
      var value = instance.block_uid;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Mirror of the Block writer: field 1 goes to uid, field 2 to block_uid, and every other field
  /// is kept as extension data.
  /// </summary>
  private static global::Dorvatro.Block Read(global::Dorvatro.Block instance, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          // Same lazy creation and registration as in the other readers, done before the value is
          // read so the assignment always has a target.
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Block(), source);
          {var value = source.ReadInt64(); instance.uid = value;}
          break;
        case 2:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Block(), source);
          {var value = source.ReadInt64(); instance.block_uid = value;}
          break;
        default:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Block(), source);
          source.AppendExtensionData(instance);
          break;
      }
      if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Block(), source);
    return instance;
  }

  /// <summary>
  /// Same layout as the appointment list writer: each Block becomes a field 1 sub-message with its
  /// own length prefix, and a null list emits no entries.
  /// </summary>
  private static void Write(global::Dorvatro.BlockList instance, ProtoBuf.ProtoWriter dest)
  {
global::System.Type type = instance.GetType();
if (type != typeof(global::Dorvatro.BlockList))
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.BlockList), type);
    if(instance.list != null)
    {
      var list = instance.list;
      foreach(var item in list)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        var token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
        Write(item, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Reads repeated field 1 entries as nested Block messages, using the same consecutive-entry loop
  /// as the appointment list reader.
  /// </summary>
  private static global::Dorvatro.BlockList Read(global::Dorvatro.BlockList instance, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.BlockList(), source);
          {
            var list = instance.list;
            if (list == null)
            {
              list = new global::System.Collections.Generic.List<global::Dorvatro.Block>();
            }
            int fieldNumber = source.FieldNumber;
            do
            {
              var token = ProtoBuf.ProtoReader.StartSubItem(source);
              // A null argument makes each element a new Block built by the Block reader.
              var tmp = Read((global::Dorvatro.Block)null, source);
              ProtoBuf.ProtoReader.EndSubItem(token, source);
              list.Add(tmp);
            } while (source.TryReadFieldHeader(fieldNumber));
          }
          break;
        default:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.BlockList(), source);
          source.AppendExtensionData(instance);
          break;
      }
      if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.BlockList(), source);
    return instance;
  }

  /// <summary>
  /// Serialises a Book as fifteen varint fields numbered 1 to 15 in declaration order, skipping
  /// each one that is zero.
  /// </summary>
  private static void Write(global::Dorvatro.Book instance, ProtoBuf.ProtoWriter dest)
  {
global::System.Type type = instance.GetType();
if (type != typeof(global::Dorvatro.Book))
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Book), type);
    // Field numbers up to 15 fit in a one-byte tag; for example field 15 as a varint gives (15 <<
    // 3) | 0 = 120, below the 128 limit of a single varint byte.
    if(instance.id != default(long))
    {
      var value = instance.id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.uid != default(long))
    {
      var value = instance.uid;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.card_id != default(long))
    {
      var value = instance.card_id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.level != default(long))
    {
      var value = instance.level;
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.active_skill_level != default(long))
    {
      var value = instance.active_skill_level;
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.limitbreak_rank != default(long))
    {
      var value = instance.limitbreak_rank;
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.kirameki != default(long))
    {
      var value = instance.kirameki;
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.tokimeki != default(long))
    {
      var value = instance.tokimeki;
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice1 != default(long))
    {
      var value = instance.interlude_voice1;
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice2 != default(long))
    {
      var value = instance.interlude_voice2;
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice3 != default(long))
    {
      var value = instance.interlude_voice3;
      ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice4 != default(long))
    {
      var value = instance.interlude_voice4;
      ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice5 != default(long))
    {
      var value = instance.interlude_voice5;
      ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.sell != default(long))
    {
      var value = instance.sell;
      ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.buy_back != default(long))
    {
      var value = instance.buy_back;
      ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    // Stored unknown fields follow field 15, so a Book read from a newer layout keeps its extra
    // fields when written back.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Each case number matches the field number used by the Book writer above; changing one side
  /// without the other moves values into the wrong members.
  /// </summary>
  private static global::Dorvatro.Book Read(global::Dorvatro.Book instance, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
      switch (num)
      {
        // Any field may arrive first, so every case repeats the null check before assigning to the
        // instance.
        case 1:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.id = value;}
          break;
        case 2:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.uid = value;}
          break;
        case 3:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.card_id = value;}
          break;
        case 4:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.level = value;}
          break;
        case 5:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.active_skill_level = value;}
          break;
        case 6:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.limitbreak_rank = value;}
          break;
        case 7:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.kirameki = value;}
          break;
        case 8:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.tokimeki = value;}
          break;
        case 9:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.interlude_voice1 = value;}
          break;
        case 10:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.interlude_voice2 = value;}
          break;
        case 11:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.interlude_voice3 = value;}
          break;
        case 12:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.interlude_voice4 = value;}
          break;
        case 13:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.interlude_voice5 = value;}
          break;
        case 14:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.sell = value;}
          break;
        case 15:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          {var value = source.ReadInt64(); instance.buy_back = value;}
          break;
        // Fields beyond 15, or with numbers the switch does not know, are stored as extension data
        // instead of failing the read.
        default:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
          source.AppendExtensionData(instance);
          break;
      }
      // An empty Book message still returns a new, registered Book.
      if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.Book(), source);
    return instance;
  }

  /// <summary>
  /// Writes each Book of the list as a field 1 sub-message wrapped in StartSubItem and EndSubItem,
  /// after the exact-type check.
  /// </summary>
  private static void Write(global::Dorvatro.BookList instance, ProtoBuf.ProtoWriter dest)
  {
global::System.Type type = instance.GetType();
if (type != typeof(global::Dorvatro.BookList))
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.BookList), type);
    if(instance.list != null)
    {
      var list = instance.list;
      foreach(var item in list)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        var token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
        Write(item, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
  /// <summary>
  /// Collects consecutive field 1 entries into a List of Book, one nested Book read per entry.
  /// </summary>
  private static global::Dorvatro.BookList Read(global::Dorvatro.BookList instance, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.BookList(), source);
          {
            var list = instance.list;
            if (list == null)
            {
              list = new global::System.Collections.Generic.List<global::Dorvatro.Book>();
            }
            int fieldNumber = source.FieldNumber;
            do
            {
              // The sub-item token confines the nested Book read to one element, and EndSubItem
              // checks that the reader ended exactly at that element's boundary.
              var token = ProtoBuf.ProtoReader.StartSubItem(source);
              var tmp = Read((global::Dorvatro.Book)null, source);
              ProtoBuf.ProtoReader.EndSubItem(token, source);
              list.Add(tmp);
            } while (source.TryReadFieldHeader(fieldNumber));
          }
          break;
        default:
          if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.BookList(), source);
          source.AppendExtensionData(instance);
          break;
      }
      if(instance == null) ProtoBuf.ProtoReader.NoteObject(instance = new global::Dorvatro.BookList(), source);
    return instance;
  }

  /// <summary>
  /// Serialises a Card as twenty varint fields numbered 1 to 20, each written only when non-zero,
  /// followed by stored unknown fields.
  /// </summary>
  private static void Write(global::Dorvatro.Card instance, ProtoBuf.ProtoWriter dest)
  {
global::System.Type type = instance.GetType();
if (type != typeof(global::Dorvatro.Card))
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Dorvatro.Card), type);
    // The same zero-skip rule as the other writers: a member equal to default(long) adds no bytes
    // at all.
    if(instance.id != default(long))
    {
      var value = instance.id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.uid != default(long))
    {
      var value = instance.uid;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.card_id != default(long))
    {
      var value = instance.card_id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.card_property_id != default(long))
    {
      var value = instance.card_property_id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.exp != default(long))
    {
      var value = instance.exp;
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.level != default(long))
    {
      var value = instance.level;
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.level_awake != default(long))
    {
      var value = instance.level_awake;
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.active_skill_exp != default(long))
    {
      var value = instance.active_skill_exp;
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.active_skill_level != default(long))
    {
      var value = instance.active_skill_level;
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.limitbreak_rank != default(long))
    {
      var value = instance.limitbreak_rank;
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.awake_priority != default(long))
    {
      var value = instance.awake_priority;
      ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.kirameki != default(long))
    {
      var value = instance.kirameki;
      ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.tokimeki != default(long))
    {
      var value = instance.tokimeki;
      ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice1 != default(long))
    {
      var value = instance.interlude_voice1;
      ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice2 != default(long))
    {
      var value = instance.interlude_voice2;
      ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice3 != default(long))
    {
      var value = instance.interlude_voice3;
      // From field 16 on the tag needs two bytes, since (16 << 3) | 0 = 128 no longer fits in one
      // varint byte.
      ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice4 != default(long))
    {
      var value = instance.interlude_voice4;
      ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.interlude_voice5 != default(long))
    {
      var value = instance.interlude_voice5;
      ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.protect != default(long))
    {
      var value = instance.protect;
      ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    if(instance.resource_idx != default(long))
    {
      var value = instance.resource_idx;
      ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(value, dest);
    }
    // Unknown fields kept on the card are appended after field 20, the last known field.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE0079
