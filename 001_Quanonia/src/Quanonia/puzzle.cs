/*
 * Defines the puzzle stage data as protobuf-net message contracts: a PuzzleList holds Puzzles, and
 * each Puzzle holds a list of CellInfo cells, one Mission plus a Mission list, a StageEvent list
 * and some limit settings. Each Mission can point to one MissionTarget with per-colour counts and
 * a gimmick list. Serialization walks this graph by the ProtoMember tag numbers, not by property
 * names. No logic or shared state lives here; every type is a plain property bag that also keeps
 * any unknown fields it reads. The classes are partial, so other code can add members without
 * touching these contracts.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Quanonia{
	[ProtoContract(Name="CellInfo")]
	[Serializable]
	public partial class CellInfo : IExtensible{
		/// <summary>
		/// Every scalar here starts at 0. With IsRequired false and DefaultValue 0, protobuf-net
		/// skips writing a field whose value is 0, and a reader fills an absent field with 0. A
		/// stored 0 and a missing field therefore read back the same.
		/// </summary>
		private long _cell_type = default(long);
		/// <summary>
		/// TwosComplement writes the raw 64-bit value as a varint. A value from 0 to 127 takes one
		/// byte, while -1 takes ten bytes because its sign bits fill the varint. Switching to
		/// ZigZag would change the bytes and no longer match data already written.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="cell_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long cell_type{
			get { return _cell_type; }
			set { _cell_type = value; }
		}
		private long _color_type = default(long);
		[ProtoMember(2, IsRequired = false, Name="color_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long color_type{
			get { return _color_type; }
			set { _color_type = value; }
		}
		private long _param1 = default(long);
		[ProtoMember(3, IsRequired = false, Name="param1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long param1{
			get { return _param1; }
			set { _param1 = value; }
		}
		private long _param2 = default(long);
		[ProtoMember(4, IsRequired = false, Name="param2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long param2{
			get { return _param2; }
			set { _param2 = value; }
		}
		private long _param3 = default(long);
		[ProtoMember(5, IsRequired = false, Name="param3", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long param3{
			get { return _param3; }
			set { _param3 = value; }
		}
		/// <summary>
		/// On the wire, only the tag numbers 6 to 9 identify left, right, up and down. Renaming a
		/// property leaves the binary format unchanged; renumbering a tag does not.
		/// </summary>
		private long _left = default(long);
		[ProtoMember(6, IsRequired = false, Name="left", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long left{
			get { return _left; }
			set { _left = value; }
		}
		private long _right = default(long);
		[ProtoMember(7, IsRequired = false, Name="right", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long right{
			get { return _right; }
			set { _right = value; }
		}
		private long _up = default(long);
		[ProtoMember(8, IsRequired = false, Name="up", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long up{
			get { return _up; }
			set { _up = value; }
		}
		private long _down = default(long);
		[ProtoMember(9, IsRequired = false, Name="down", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long down{
			get { return _down; }
			set { _down = value; }
		}
		/// <summary>
		/// Tags 1 to 15 fit the field key in one byte. For example, tag 13 as a varint is (13
		/// &lt;&lt; 3) | 0 = 104, which is below 128. A new field given tag 16 or higher costs two
		/// key bytes per occurrence.
		/// </summary>
		private long _bg_type = default(long);
		[ProtoMember(10, IsRequired = false, Name="bg_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long bg_type{
			get { return _bg_type; }
			set { _bg_type = value; }
		}
		private long _bg_param1 = default(long);
		[ProtoMember(11, IsRequired = false, Name="bg_param1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long bg_param1{
			get { return _bg_param1; }
			set { _bg_param1 = value; }
		}
		private long _bg_param2 = default(long);
		[ProtoMember(12, IsRequired = false, Name="bg_param2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long bg_param2{
			get { return _bg_param2; }
			set { _bg_param2 = value; }
		}
		private long _bg_param3 = default(long);
		[ProtoMember(13, IsRequired = false, Name="bg_param3", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long bg_param3{
			get { return _bg_param3; }
			set { _bg_param3 = value; }
		}
		/// <summary>
		/// Holds fields read under tag numbers this class does not declare, so they are written
		/// back on re-serialization instead of being dropped. Extensible.GetExtensionObject creates
		/// this store only when createIfMissing is true; otherwise it can stay null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
	[ProtoContract(Name="Mission")]
	[Serializable]
	public partial class Mission : IExtensible{
		private long _mission_type = default(long);
		[ProtoMember(1, IsRequired = false, Name="mission_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long mission_type{
			get { return _mission_type; }
			set { _mission_type = value; }
		}
		/// <summary>
		/// A null message member is not written. After reading data without tag 2, mission_target
		/// stays null, so callers must check it before reading the colour counts.
		/// </summary>
		private Quanonia.MissionTarget _mission_target = null;
		[ProtoMember(2, IsRequired = false, Name="mission_target", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Quanonia.MissionTarget mission_target{
			get { return _mission_target; }
			set { _mission_target = value; }
		}
		/// <summary>
		/// Holds a count only as a plain long. Nothing here ties it to mission_type or to the
		/// MissionTarget values.
		/// </summary>
		private long _mission_value = default(long);
		[ProtoMember(3, IsRequired = false, Name="mission_value", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long mission_value{
			get { return _mission_value; }
			set { _mission_value = value; }
		}
		/// <summary>
		/// Values of mission_type that the game names. A chest mission (14) counts opened chests.
		/// </summary>
		public static class MissionTypeEnum{
			public const long ChestOpen = 14;
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
	[ProtoContract(Name="MissionTarget")]
	[Serializable]
	public partial class MissionTarget : IExtensible{
		/// <summary>
		/// Each colour count is an independent long with the same zero-skipping rule. A target with
		/// only red = 5 encodes as just one key byte (8) and one value byte (5).
		/// </summary>
		private long _red = default(long);
		[ProtoMember(1, IsRequired = false, Name="red", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long red{
			get { return _red; }
			set { _red = value; }
		}
		private long _green = default(long);
		[ProtoMember(2, IsRequired = false, Name="green", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long green{
			get { return _green; }
			set { _green = value; }
		}
		private long _blue = default(long);
		[ProtoMember(3, IsRequired = false, Name="blue", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long blue{
			get { return _blue; }
			set { _blue = value; }
		}
		private long _yellow = default(long);
		[ProtoMember(4, IsRequired = false, Name="yellow", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long yellow{
			get { return _yellow; }
			set { _yellow = value; }
		}
		private long _purple = default(long);
		[ProtoMember(5, IsRequired = false, Name="purple", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long purple{
			get { return _purple; }
			set { _purple = value; }
		}
		private long _other = default(long);
		[ProtoMember(6, IsRequired = false, Name="other", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long other{
			get { return _other; }
			set { _other = value; }
		}
		/// <summary>
		/// Readonly, with a getter only. protobuf-net adds decoded elements to the existing list
		/// rather than replacing it, so deserializing into an instance that already has items
		/// appends to them.
		/// </summary>
		private readonly List<long> _gimmick = new List<long>();
		/// <summary>
		/// Without IsPacked, each element gets its own key. Three gimmick values are written as
		/// three key/value pairs, and an empty list writes nothing.
		/// </summary>
		[ProtoMember(7, Name="gimmick", DataFormat = DataFormat.TwosComplement)]
		public List<long> gimmick{
			get { return _gimmick; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
	[ProtoContract(Name="StageEvent")]
	[Serializable]
	public partial class StageEvent : IExtensible{
		/// <summary>
		/// Scalar fields of StageEvent share the zero-default encoding. An event with all fields 0
		/// serializes to zero bytes but still counts as one element in Puzzle.event_list.
		/// </summary>
		private long _term = default(long);
		[ProtoMember(1, IsRequired = false, Name="term", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term{
			get { return _term; }
			set { _term = value; }
		}
		private long _time = default(long);
		[ProtoMember(2, IsRequired = false, Name="time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long time{
			get { return _time; }
			set { _time = value; }
		}
		private long _type = default(long);
		[ProtoMember(3, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long type{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Seven fixed parameter slots on tags 4 to 10. A slot left at 0 costs no bytes, so an
		/// event using only term_param1 adds just that one field.
		/// </summary>
		private long _term_param1 = default(long);
		[ProtoMember(4, IsRequired = false, Name="term_param1", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param1{
			get { return _term_param1; }
			set { _term_param1 = value; }
		}
		private long _term_param2 = default(long);
		[ProtoMember(5, IsRequired = false, Name="term_param2", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param2{
			get { return _term_param2; }
			set { _term_param2 = value; }
		}
		private long _term_param3 = default(long);
		[ProtoMember(6, IsRequired = false, Name="term_param3", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param3{
			get { return _term_param3; }
			set { _term_param3 = value; }
		}
		private long _term_param4 = default(long);
		[ProtoMember(7, IsRequired = false, Name="term_param4", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param4{
			get { return _term_param4; }
			set { _term_param4 = value; }
		}
		private long _term_param5 = default(long);
		[ProtoMember(8, IsRequired = false, Name="term_param5", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param5{
			get { return _term_param5; }
			set { _term_param5 = value; }
		}
		private long _term_param6 = default(long);
		[ProtoMember(9, IsRequired = false, Name="term_param6", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param6{
			get { return _term_param6; }
			set { _term_param6 = value; }
		}
		private long _term_param7 = default(long);
		[ProtoMember(10, IsRequired = false, Name="term_param7", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long term_param7{
			get { return _term_param7; }
			set { _term_param7 = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
	[ProtoContract(Name="Puzzle")]
	[Serializable]
	public partial class Puzzle : IExtensible{
		/// <summary>
		/// List order is kept on the wire. Each CellInfo is written as its own length-prefixed
		/// message under tag 1, in list order, and read back into this same list in that order.
		/// </summary>
		private readonly List<Quanonia.CellInfo> _cell_list = new List<Quanonia.CellInfo>();
		[ProtoMember(1, Name="cell_list", DataFormat = DataFormat.Default)]
		public List<Quanonia.CellInfo> cell_list{
			get { return _cell_list; }
		}
		
		/// <summary>
		/// mission (tag 2) and mission_list (tag 4) are separate fields. Nothing in this class
		/// keeps them in step, so a Puzzle may carry either, both or neither.
		/// </summary>
		private Quanonia.Mission _mission = null;
		[ProtoMember(2, IsRequired = false, Name="mission", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Quanonia.Mission mission{
			get { return _mission; }
			set { _mission = value; }
		}
		/// <summary>
		/// Zero-default like the other scalars, so an id of 0 is not written and cannot be told
		/// apart from a missing id.
		/// </summary>
		private long _id = default(long);
		[ProtoMember(3, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long id{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Like the other list members, this is filled by appending during deserialization. Reusing
		/// a Puzzle instance for a second read doubles the entries.
		/// </summary>
		private readonly List<Quanonia.Mission> _mission_list = new List<Quanonia.Mission>();
		[ProtoMember(4, Name="mission_list", DataFormat = DataFormat.Default)]
		public List<Quanonia.Mission> mission_list{
			get { return _mission_list; }
		}
		
		/// <summary>
		/// Repeated StageEvent messages, each length-prefixed under tag 5. Their order on the wire
		/// follows the list order.
		/// </summary>
		private readonly List<Quanonia.StageEvent> _event_list = new List<Quanonia.StageEvent>();
		[ProtoMember(5, Name="event_list", DataFormat = DataFormat.Default)]
		public List<Quanonia.StageEvent> event_list{
			get { return _event_list; }
		}
		
		/// <summary>
		/// limit_type and limit_count are independent longs. No code here validates one against the
		/// other or rejects negative counts, which are encoded as ten-byte varints.
		/// </summary>
		private long _limit_type = default(long);
		[ProtoMember(6, IsRequired = false, Name="limit_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long limit_type{
			get { return _limit_type; }
			set { _limit_type = value; }
		}
		private long _limit_count = default(long);
		[ProtoMember(7, IsRequired = false, Name="limit_count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long limit_count{
			get { return _limit_count; }
			set { _limit_count = value; }
		}
		/// <summary>
		/// Stored as a long rather than a bool, so any value, not just 0 or 1, survives a round
		/// trip unchanged.
		/// </summary>
		private long _use_fullcount = default(long);
		[ProtoMember(8, IsRequired = false, Name="use_fullcount", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long use_fullcount{
			get { return _use_fullcount; }
			set { _use_fullcount = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
	[ProtoContract(Name="PuzzleList")]
	[Serializable]
	public partial class PuzzleList : IExtensible{
		/// <summary>
		/// The top-level collection: each Puzzle is a length-prefixed message under tag 1. Reading
		/// several streams into one PuzzleList instance concatenates their puzzles.
		/// </summary>
		private readonly List<Quanonia.Puzzle> _list = new List<Quanonia.Puzzle>();
		[ProtoMember(1, Name="list", DataFormat = DataFormat.Default)]
		public List<Quanonia.Puzzle> list{
			get { return _list; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
	}
	
}
