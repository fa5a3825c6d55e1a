/*
 * A protobuf-net message of twenty tagged fields: the StoredData block, signed 64-bit values for
 * limitbreak_rank, dear_point, card level and experience and active skill progress, two bool
 * flags, two repeated long lists, the before_resource_idx and after_resource_idx pair, and an
 * embedded Dorvatro.Card. Any scalar equal to its declared default is left off the wire, so a
 * reader sees 0, false or null for anything the writer did not set. Tags 1 to 15 fit in a one-byte
 * key, while tags 16 to 20 need two bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Dorvatro;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"EnhancementResult")]
	[global::System.Serializable]
  public partial class EnhancementResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag 1 is length-delimited, so its key byte is (1 &lt;&lt; 3) | 2 = 0x0A. The byte length of
    /// the nested StoredData follows, then its bytes.
    /// </summary>
    private StoredData _stored_data = null;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public StoredData stored_data
		{
			get { return _stored_data; }
			set { _stored_data = value; }
		}
		/// <summary>
		/// Every long here uses TwosComplement, which is a plain varint. For example, 3 takes one
		/// byte, 1000 takes two (0xE8 0x07), and any negative number takes ten.
		/// </summary>
		private long _limitbreak_rank = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"limitbreak_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long limitbreak_rank
		{
			get { return _limitbreak_rank; }
			set { _limitbreak_rank = value; }
		}
		private long _dear_point = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"dear_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long dear_point
		{
			get { return _dear_point; }
			set { _dear_point = value; }
		}
		private long _new_voice_dear_point = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"new_voice_dear_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long new_voice_dear_point
		{
			get { return _new_voice_dear_point; }
			set { _new_voice_dear_point = value; }
		}
		private long _score = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long score
		{
			get { return _score; }
			set { _score = value; }
		}
		private long _card_level = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"card_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long card_level
		{
			get { return _card_level; }
			set { _card_level = value; }
		}
		/// <summary>
		/// card_exp, card_exp_base, card_exp_vip and card_exp_campaign are four separate tags, 7 to
		/// 10. The class computes nothing between them, so each is carried exactly as set.
		/// </summary>
		private long _card_exp = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"card_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long card_exp
		{
			get { return _card_exp; }
			set { _card_exp = value; }
		}
		private long _card_exp_base = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"card_exp_base", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long card_exp_base
		{
			get { return _card_exp_base; }
			set { _card_exp_base = value; }
		}
		private long _card_exp_vip = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"card_exp_vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long card_exp_vip
		{
			get { return _card_exp_vip; }
			set { _card_exp_vip = value; }
		}
		private long _card_exp_campaign = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"card_exp_campaign", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long card_exp_campaign
		{
			get { return _card_exp_campaign; }
			set { _card_exp_campaign = value; }
		}
		private long _card_max_level = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"card_max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long card_max_level
		{
			get { return _card_max_level; }
			set { _card_max_level = value; }
		}
		private long _active_skill_level = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"active_skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long active_skill_level
		{
			get { return _active_skill_level; }
			set { _active_skill_level = value; }
		}
		private long _active_skill_exp = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"active_skill_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long active_skill_exp
		{
			get { return _active_skill_exp; }
			set { _active_skill_exp = value; }
		}
		/// <summary>
		/// With DataFormat.Default a bool is a varint of 0 or 1. False matches the DefaultValue and
		/// is omitted, so only true ever reaches the wire for tags 14 and 15.
		/// </summary>
		private bool _passive_skill_1 = default(bool);
		[global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"passive_skill_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool passive_skill_1
		{
			get { return _passive_skill_1; }
			set { _passive_skill_1 = value; }
		}
		private bool _passive_skill_2 = default(bool);
		[global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"passive_skill_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool passive_skill_2
		{
			get { return _passive_skill_2; }
			set { _passive_skill_2 = value; }
		}
		/// <summary>
		/// Repeated longs without IsPacked are written one entry per element, each with its own
		/// key. Tag 16 with wire type 0 gives (16 &lt;&lt; 3) = 128, which is the two varint bytes
		/// 0x80 0x01. Three values therefore cost six key bytes plus their payloads.
		/// </summary>
		private readonly List<long> _picture = new List<long>();
		[global::ProtoBuf.ProtoMemberAttribute(16, Name=@"picture", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> picture
		{
			get { return _picture; }
		}

		/// <summary>
		/// Uses the same layout as picture, under tag 17. List order is kept on the wire, and
		/// nothing ties the two lists' lengths together.
		/// </summary>
		private readonly List<long> _voice = new List<long>();
		[global::ProtoBuf.ProtoMemberAttribute(17, Name=@"voice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> voice
		{
			get { return _voice; }
		}

		/// <summary>
		/// The same names sit at tags 2 and 3 in AwakeResult, so the two messages share field names
		/// but not wire layout.
		/// </summary>
		private long _before_resource_idx = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = false, Name=@"before_resource_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long before_resource_idx
		{
			get { return _before_resource_idx; }
			set { _before_resource_idx = value; }
		}
		private long _after_resource_idx = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"after_resource_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long after_resource_idx
		{
			get { return _after_resource_idx; }
			set { _after_resource_idx = value; }
		}
		/// <summary>
		/// As a length-delimited message, tag 20 has key (20 &lt;&lt; 3) | 2 = 162, encoded as 0xA2
		/// 0x01. A null tutorial_card is skipped entirely.
		/// </summary>
		private Dorvatro.Card _tutorial_card = null;
		[global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name=@"tutorial_card", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Dorvatro.Card tutorial_card
		{
			get { return _tutorial_card; }
			set { _tutorial_card = value; }
		}
		/// <summary>
		/// Receives tags outside 1 to 20 during deserialization so they are written back out
		/// unchanged. GetExtensionObject with createIfMissing false returns null when no such tags
		/// were seen.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
