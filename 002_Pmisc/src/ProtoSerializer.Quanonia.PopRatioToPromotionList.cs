/*
 * Converts four message types (PopRatio, PopRatioList, Promotion and PromotionList) to
 * protobuf-net's wire format, and reads the first three back, as static members of a partial
 * TypeModel. Each Write rejects subclasses, writes each field that differs from its default under
 * a fixed tag, and then appends any unknown fields kept from an earlier read. Each Read loops over
 * field headers, creates its target on the first field if none was passed in, assigns values by
 * tag, and stores unknown tags as extension data. The list writers emit every element as its own
 * length-delimited tag-1 entry by calling the element's Write between StartSubItem and EndSubItem;
 * PopRatioList's reader reverses this by calling PopRatio's Read once per entry.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
		/// <summary>
		/// Tags 1 to 39 are the wire contract for PopRatio, and a field's tag must not change once
		/// data exists. A field equal to 0 is left out, and Read then leaves that field untouched,
		/// so zero survives a round trip into a new object. For example, red = 5 writes header (2,
		/// Variant) followed by varint 5, while red = 0 writes nothing.
		/// </summary>
		static void Write(Quanonia.PopRatio value, ProtoWriter output) {
			// The exact type is required. An instance of a derived type throws here instead of
			// being written with only the base fields.
			if (value.GetType() != typeof(Quanonia.PopRatio)) TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.PopRatio), value.GetType());
			{
				// Every field below follows this same pattern. WriteInt64 uses plain varint
				// encoding, so a small positive value takes one byte but any negative value takes
				// ten bytes.
				long num = value.id;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.red;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.green;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.blue;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.yellow;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.purple;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(6, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.obstacle;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.cold;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.block;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(9, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.ameba;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(10, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.chest;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(11, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.countdown;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(12, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.trap;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(13, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.barrier;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(14, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.normal;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(15, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				// The three level fields keep consecutive tags 16 to 18, and Read maps them back
				// in the same order.
				long num = value.normal_level1;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(16, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.normal_level2;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(17, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.normal_level3;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(18, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.universal_ball;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(19, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.special_param;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(20, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				// From here on, the min/max pairs take adjacent tags, with min on the odd tag and
				// max on the next even one (21/22 up to 35/36). Read's cases 21 to 36 mirror this
				// pairing exactly.
				long num = value.obstacle_life_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(21, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.obstacle_life_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(22, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.cold_life_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(23, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.cold_life_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(24, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.block_life_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(25, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.block_life_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(26, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.countdown_life_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(27, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.countdown_life_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(28, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.trap_life_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(29, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.trap_life_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(30, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.trap_param_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(31, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.trap_param_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(32, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.barrier_life_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(33, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.barrier_life_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(34, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.special_param_min;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(35, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.special_param_max;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(36, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				// The three event fields end the message at tags 37 to 39. A new field added to
				// PopRatio needs a tag above 39 in both Write and Read.
				long num = value.event_small;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(37, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.event_medium;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(38, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				long num = value.event_large;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(39, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			// Unknown fields kept by Read are re-emitted after the known ones. This lets a message
			// from a newer schema pass through this code without losing data.
			ProtoWriter.AppendExtensionData(value, output);
		}
		/// <summary>
		/// Fills an existing PopRatio or creates one when value is null. Fields missing from the
		/// input keep their current values, so reading into a populated object merges rather than
		/// resets. NoteObject registers each newly created instance with the reader, as
		/// protobuf-net requires for objects it constructs.
		/// </summary>
		static Quanonia.PopRatio Read(Quanonia.PopRatio value, ProtoReader input) {
			int num;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item. That return
			// value is the only way this loop ends.
			while ((num = input.ReadFieldHeader()) > 0) {
				switch (num) {
					default: {
						long num2;
						// The outer switch has only a default branch, so every tag passes through
						// to this inner switch. The inner switch picks the target field for each
						// tag.
						switch (num) {
							// An unrecognised tag is stored on the object as extension data, not
							// skipped. The matching Write appends it back unchanged.
							default: if (value == null) { Quanonia.PopRatio obj = new Quanonia.PopRatio(); ProtoReader.NoteObject(obj, input); value = obj; } input.AppendExtensionData(value); continue;
							// If a tag appears twice in the input, the later value overwrites the
							// earlier one, which follows protobuf's last-one-wins rule for scalar
							// fields.
							case 1: if (value == null) { Quanonia.PopRatio value2 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value2, input); value = value2; } num2 = input.ReadInt64(); value.id = num2; continue;
							case 2: if (value == null) { Quanonia.PopRatio value3 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value3, input); value = value3; } num2 = input.ReadInt64(); value.red = num2; continue;
							case 3: if (value == null) { Quanonia.PopRatio value4 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value4, input); value = value4; } num2 = input.ReadInt64(); value.green = num2; continue;
							case 4: if (value == null) { Quanonia.PopRatio value5 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value5, input); value = value5; } num2 = input.ReadInt64(); value.blue = num2; continue;
							case 5: if (value == null) { Quanonia.PopRatio value6 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value6, input); value = value6; } num2 = input.ReadInt64(); value.yellow = num2; continue;
							case 6: if (value == null) { Quanonia.PopRatio value7 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value7, input); value = value7; } num2 = input.ReadInt64(); value.purple = num2; continue;
							case 7: if (value == null) { Quanonia.PopRatio value8 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value8, input); value = value8; } num2 = input.ReadInt64(); value.obstacle = num2; continue;
							case 8: if (value == null) { Quanonia.PopRatio value9 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value9, input); value = value9; } num2 = input.ReadInt64(); value.cold = num2; continue;
							case 9: if (value == null) { Quanonia.PopRatio value10 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value10, input); value = value10; } num2 = input.ReadInt64(); value.block = num2; continue;
							case 10: if (value == null) { Quanonia.PopRatio value11 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value11, input); value = value11; } num2 = input.ReadInt64(); value.ameba = num2; continue;
							case 11: if (value == null) { Quanonia.PopRatio value12 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value12, input); value = value12; } num2 = input.ReadInt64(); value.chest = num2; continue;
							case 12: if (value == null) { Quanonia.PopRatio value13 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value13, input); value = value13; } num2 = input.ReadInt64(); value.countdown = num2; continue;
							case 13: if (value == null) { Quanonia.PopRatio value14 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value14, input); value = value14; } num2 = input.ReadInt64(); value.trap = num2; continue;
							case 14: if (value == null) { Quanonia.PopRatio value15 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value15, input); value = value15; } num2 = input.ReadInt64(); value.barrier = num2; continue;
							case 15: if (value == null) { Quanonia.PopRatio value16 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value16, input); value = value16; } num2 = input.ReadInt64(); value.normal = num2; continue;
							case 16: if (value == null) { Quanonia.PopRatio value17 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value17, input); value = value17; } num2 = input.ReadInt64(); value.normal_level1 = num2; continue;
							case 17: if (value == null) { Quanonia.PopRatio value18 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value18, input); value = value18; } num2 = input.ReadInt64(); value.normal_level2 = num2; continue;
							case 18: if (value == null) { Quanonia.PopRatio value19 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value19, input); value = value19; } num2 = input.ReadInt64(); value.normal_level3 = num2; continue;
							case 19: if (value == null) { Quanonia.PopRatio value20 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value20, input); value = value20; } num2 = input.ReadInt64(); value.universal_ball = num2; continue;
							case 20: if (value == null) { Quanonia.PopRatio value21 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value21, input); value = value21; } num2 = input.ReadInt64(); value.special_param = num2; continue;
							case 21: if (value == null) { Quanonia.PopRatio value22 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value22, input); value = value22; } num2 = input.ReadInt64(); value.obstacle_life_min = num2; continue;
							case 22: if (value == null) { Quanonia.PopRatio value23 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value23, input); value = value23; } num2 = input.ReadInt64(); value.obstacle_life_max = num2; continue;
							case 23: if (value == null) { Quanonia.PopRatio value24 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value24, input); value = value24; } num2 = input.ReadInt64(); value.cold_life_min = num2; continue;
							case 24: if (value == null) { Quanonia.PopRatio value25 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value25, input); value = value25; } num2 = input.ReadInt64(); value.cold_life_max = num2; continue;
							case 25: if (value == null) { Quanonia.PopRatio value26 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value26, input); value = value26; } num2 = input.ReadInt64(); value.block_life_min = num2; continue;
							case 26: if (value == null) { Quanonia.PopRatio value27 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value27, input); value = value27; } num2 = input.ReadInt64(); value.block_life_max = num2; continue;
							case 27: if (value == null) { Quanonia.PopRatio value28 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value28, input); value = value28; } num2 = input.ReadInt64(); value.countdown_life_min = num2; continue;
							case 28: if (value == null) { Quanonia.PopRatio value29 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value29, input); value = value29; } num2 = input.ReadInt64(); value.countdown_life_max = num2; continue;
							case 29: if (value == null) { Quanonia.PopRatio value30 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value30, input); value = value30; } num2 = input.ReadInt64(); value.trap_life_min = num2; continue;
							case 30: if (value == null) { Quanonia.PopRatio value31 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value31, input); value = value31; } num2 = input.ReadInt64(); value.trap_life_max = num2; continue;
							case 31: if (value == null) { Quanonia.PopRatio value32 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value32, input); value = value32; } num2 = input.ReadInt64(); value.trap_param_min = num2; continue;
							case 32: if (value == null) { Quanonia.PopRatio value33 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value33, input); value = value33; } num2 = input.ReadInt64(); value.trap_param_max = num2; continue;
							case 33: if (value == null) { Quanonia.PopRatio value34 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value34, input); value = value34; } num2 = input.ReadInt64(); value.barrier_life_min = num2; continue;
							case 34: if (value == null) { Quanonia.PopRatio value35 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value35, input); value = value35; } num2 = input.ReadInt64(); value.barrier_life_max = num2; continue;
							case 35: if (value == null) { Quanonia.PopRatio value36 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value36, input); value = value36; } num2 = input.ReadInt64(); value.special_param_min = num2; continue;
							case 36: if (value == null) { Quanonia.PopRatio value37 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value37, input); value = value37; } num2 = input.ReadInt64(); value.special_param_max = num2; continue;
							case 37: if (value == null) { Quanonia.PopRatio value38 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value38, input); value = value38; } num2 = input.ReadInt64(); value.event_small = num2; continue;
							case 38: if (value == null) { Quanonia.PopRatio value39 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value39, input); value = value39; } num2 = input.ReadInt64(); value.event_medium = num2; continue;
							case 39: if (value == null) { Quanonia.PopRatio value40 = new Quanonia.PopRatio(); ProtoReader.NoteObject(value40, input); value = value40; } num2 = input.ReadInt64(); value.event_large = num2; continue;
						}
					}
				}
			}
			// An input with no fields still returns an all-zero instance instead of null.
			// PopRatioList's Read depends on this, since it adds whatever this method returns.
			if (value == null) {
				Quanonia.PopRatio obj = new Quanonia.PopRatio();
				ProtoReader.NoteObject(obj, input);
				value = obj;
			}
			return value;
		}
		/// <summary>
		/// Each element becomes a separate field-1 entry. A null list and an empty list both write
		/// no entries, and the two cannot be told apart on the wire.
		/// </summary>
		static void Write(Quanonia.PopRatioList value, ProtoWriter output) {
			if (value.GetType() != typeof(Quanonia.PopRatioList)) TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.PopRatioList), value.GetType());
			List<Quanonia.PopRatio> list = value.list;
			if (list != null)
			{
				List<Quanonia.PopRatio>.Enumerator enumerator = list.GetEnumerator();
				try {
					while (enumerator.MoveNext()) {
						Quanonia.PopRatio current = enumerator.Current;
						// WireType.String marks the entry as length-delimited. StartSubItem and
						// EndSubItem write the length prefix around the nested PopRatio fields
						// that the element Write produces.
						ProtoWriter.WriteFieldHeader(1, WireType.String, output);
						SubItemToken token = ProtoWriter.StartSubItem(current, output);
						Write(current, output);
						ProtoWriter.EndSubItem(token, output);
					}
				} finally {
					// The List enumerator is a struct, and disposing it in finally matches what a
					// foreach loop does. If the list changes while it is being written, MoveNext
					// throws instead of writing a mix of old and new items.
					enumerator.Dispose();
				}
			}
			ProtoWriter.AppendExtensionData(value, output);
		}
		/// <summary>
		/// Reverses the list writer: each field-1 entry is read as one nested PopRatio, and any
		/// other tag is kept as extension data.
		/// </summary>
		static Quanonia.PopRatioList Read(Quanonia.PopRatioList value, ProtoReader input) {
			int num;
			while ((num = input.ReadFieldHeader()) > 0) {
				switch (num) {
					default: if (value == null) { Quanonia.PopRatioList obj = new Quanonia.PopRatioList(); ProtoReader.NoteObject(obj, input); value = obj; } input.AppendExtensionData(value); continue;
					case 1: {
						if (value == null) { Quanonia.PopRatioList value2 = new Quanonia.PopRatioList(); ProtoReader.NoteObject(value2, input); value = value2; }
						// Items are appended to the list the object already holds, so reading into
						// an instance that has elements adds to them instead of replacing them.
						List<Quanonia.PopRatio> list = value.list;
						if (list == null) list = new List<Quanonia.PopRatio>();
						// TryReadFieldHeader(fieldNumber) consumes the next header only when it
						// carries the same tag, so a run of consecutive entries is read in this
						// inner loop. For example, tags 1, 1, 1, 7 produce three elements here,
						// and tag 7 then goes to the outer loop's default branch.
						int fieldNumber = input.FieldNumber;
						do {
							List<Quanonia.PopRatio> obj = list;
							// StartSubItem limits reading to the entry's length prefix. Because of
							// that, the nested Read sees its own end of input (a zero header) and
							// stops at the element boundary.
							SubItemToken token = ProtoReader.StartSubItem(input);
							// Passing null makes the element Read create a fresh PopRatio for
							// every entry. Thanks to that method's final check, the result is
							// never null.
							Quanonia.PopRatio item = Read((Quanonia.PopRatio)null, input);
							ProtoReader.EndSubItem(token, input);
							obj.Add(item);
						} while (input.TryReadFieldHeader(fieldNumber));
						continue;
					}
				}
			}
			// When the input has no fields, an empty PopRatioList is still returned, which matches
			// the behaviour of the element reader.
			if (value == null) {
				Quanonia.PopRatioList obj = new Quanonia.PopRatioList();
				ProtoReader.NoteObject(obj, input);
				value = obj;
			}
			return value;
		}
		/// <summary>
		/// Promotion carries a numeric id, three strings and a numeric coin under tags 1 to 5. The
		/// numbers skip zero and the strings skip null or empty, using the same default-omission
		/// rule as PopRatio.
		/// </summary>
		static void Write(Quanonia.Promotion value, ProtoWriter output) {
			if (value.GetType() != typeof(Quanonia.Promotion)) TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Promotion), value.GetType());
			{
				long num = value.id;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			{
				string text = value.ios;
				// Null and empty strings are both left out. A Promotion whose ios is "" therefore
				// reads back with whatever ios value the target object already had.
				if (text != null && text != "") {
					ProtoWriter.WriteFieldHeader(2, WireType.String, output);
					ProtoWriter.WriteString(text, output);
				} else {
				}
			}
			{
				string text = value.android;
				if (text != null && text != "") {
					ProtoWriter.WriteFieldHeader(3, WireType.String, output);
					ProtoWriter.WriteString(text, output);
				} else {
				}
			}
			{
				string text = value.pc;
				if (text != null && text != "") {
					ProtoWriter.WriteFieldHeader(4, WireType.String, output);
					ProtoWriter.WriteString(text, output);
				} else {
				}
			}
			{
				long num = value.coin;
				if (num != 0L) {
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, output);
					ProtoWriter.WriteInt64(num, output);
				} else {
				}
			}
			ProtoWriter.AppendExtensionData(value, output);
		}
		/// <summary>
		/// Follows the same lazy-create-and-merge pattern as PopRatio's Read, with string tags 2 to
		/// 4 read as length-delimited UTF-8.
		/// </summary>
		static Quanonia.Promotion Read(Quanonia.Promotion value, ProtoReader input) {
			int num;
			while ((num = input.ReadFieldHeader()) > 0) {
				switch (num) {
					default: {
						long num2;
						string text;
						switch (num) {
							default: if (value == null) { Quanonia.Promotion obj = new Quanonia.Promotion(); ProtoReader.NoteObject(obj, input); value = obj; } input.AppendExtensionData(value); continue;
							case 1: if (value == null) { Quanonia.Promotion obj = new Quanonia.Promotion(); ProtoReader.NoteObject(obj, input); value = obj; } num2 = input.ReadInt64(); value.id = num2; continue;
							// The string is assigned only when ReadString returns non-null, so the
							// field's current value is never overwritten with null.
							case 2: { if (value == null) { Quanonia.Promotion obj = new Quanonia.Promotion(); ProtoReader.NoteObject(obj, input); value = obj; } text = input.ReadString(); if (text != null) value.ios = text; continue; }
							case 3: { if (value == null) { Quanonia.Promotion obj = new Quanonia.Promotion(); ProtoReader.NoteObject(obj, input); value = obj; } text = input.ReadString(); if (text != null) value.android = text; continue; }
							case 4: { if (value == null) { Quanonia.Promotion obj = new Quanonia.Promotion(); ProtoReader.NoteObject(obj, input); value = obj; } text = input.ReadString(); if (text != null) value.pc = text; continue; }
							// Coin uses the same varint reading as id. A repeated tag overwrites
							// the earlier value, just as with the other scalar fields.
							case 5: if (value == null) { Quanonia.Promotion obj = new Quanonia.Promotion(); ProtoReader.NoteObject(obj, input); value = obj; } num2 = input.ReadInt64(); value.coin = num2; continue;
						}
					}
				}
			}
			// A Promotion with no fields on the wire still comes back as a new default instance,
			// never as null.
			if (value == null) {
				Quanonia.Promotion obj = new Quanonia.Promotion();
				ProtoReader.NoteObject(obj, input);
				value = obj;
			}
			return value;
		}
		/// <summary>
		/// Uses the same layout as the PopRatioList writer: one length-delimited field-1 entry per
		/// Promotion, each containing that element's own Write output.
		/// </summary>
		static void Write(Quanonia.PromotionList value, ProtoWriter output) {
			if (value.GetType() != typeof(Quanonia.PromotionList)) TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.PromotionList), value.GetType());
			List<Quanonia.Promotion> list = value.list;
			if (list != null)
			{
				List<Quanonia.Promotion>.Enumerator enumerator = list.GetEnumerator();
				try {
					while (enumerator.MoveNext()) {
						Quanonia.Promotion current = enumerator.Current;
						// Each element needs its own header and sub-item token. Writing them in a
						// different order would leave the length prefix wrong and make the entries
						// unreadable by a protobuf reader.
						ProtoWriter.WriteFieldHeader(1, WireType.String, output);
						SubItemToken token = ProtoWriter.StartSubItem(current, output);
						Write(current, output);
						ProtoWriter.EndSubItem(token, output);
					}
				} finally {
					enumerator.Dispose();
				}
			}
			// Unknown fields of the list message itself are written after all the entries,
			// matching the position they are appended in the PopRatioList writer.
			ProtoWriter.AppendExtensionData(value, output);
		}
}
