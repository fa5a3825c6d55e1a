/*
 * Holds one protobuf-net message that bundles 74 repeated tables into a single object graph, so a
 * whole data set can be written or read with one Serializer call. Each public property exposes a
 * read-only backing list and carries a fixed field number from 1 to 74. On reading, protobuf-net
 * appends every occurrence of a tag to the matching list. On writing, it emits one
 * length-delimited element per list item and nothing at all for an empty list. The nested entry
 * type turns one table into string-keyed pairs, the shape protobuf uses for map fields, and both
 * classes keep unrecognized fields in an extension object so they survive a read-then-write round
 * trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Quanonia
{
	/// <summary>
	/// Root contract: protobuf-net builds it with the parameterless constructor, so the field
	/// initializers below run first and every list exists before any bytes are merged in.
	/// Deserializing into an instance that already holds data merges rather than replaces, because
	/// repeated fields concatenate: reading a stream with 3 card entries into an object that
	/// already has 2 leaves 5.
	/// </summary>
	[Serializable, ProtoContract(Name=@"All")]
	public class All : IExtensible
	{
		/// <summary>
		/// Storage for fields whose numbers this contract does not declare; it stays null until
		/// protobuf-net meets such a field while reading, or until something asks for it with
		/// createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit implementation, so it is reachable only through IExtensible; the field is
		/// passed by ref so the Extensible helper can assign a new extension object on first demand
		/// and return the existing one on later calls.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Every backing list is readonly and created here, so the getters never return null and no
		/// property has a setter; protobuf-net therefore fills these exact instances while reading
		/// instead of assigning new lists, and code that already holds a reference sees the data
		/// arrive.
		/// </summary>
		private readonly System.Collections.Generic.List<Quanonia.ActiveSkill> _active_skill = new System.Collections.Generic.List<Quanonia.ActiveSkill>();
		/// <summary>
		/// Unlike its neighbours this list holds nested AdventureResourceEntry pairs rather than
		/// Quanonia.AdventureResource itself, so one resource per string key is represented as a
		/// list of key and value items.
		/// </summary>
		private readonly System.Collections.Generic.List<Quanonia.All.AdventureResourceEntry> _adventure_resource = new System.Collections.Generic.List<Quanonia.All.AdventureResourceEntry>();
		/// <summary>
		/// Field initializers run whenever an All is constructed, so each new instance allocates
		/// all 74 empty lists whether or not a table is ever filled.
		/// </summary>
		private readonly System.Collections.Generic.List<Quanonia.Ap> _ap = new System.Collections.Generic.List<Quanonia.Ap>();
		private readonly System.Collections.Generic.List<Quanonia.Appointment> _appointment = new System.Collections.Generic.List<Quanonia.Appointment>();
		private readonly System.Collections.Generic.List<Quanonia.AppointmentMessage> _appointment_message = new System.Collections.Generic.List<Quanonia.AppointmentMessage>();
		private readonly System.Collections.Generic.List<Quanonia.AwakeningReceipe> _awakening_receipe = new System.Collections.Generic.List<Quanonia.AwakeningReceipe>();
		private readonly System.Collections.Generic.List<Quanonia.Banner> _banner = new System.Collections.Generic.List<Quanonia.Banner>();
		private readonly System.Collections.Generic.List<Quanonia.BirthFestival> _birth_festival = new System.Collections.Generic.List<Quanonia.BirthFestival>();
		private readonly System.Collections.Generic.List<Quanonia.BirthPlayer> _birth_player = new System.Collections.Generic.List<Quanonia.BirthPlayer>();
		private readonly System.Collections.Generic.List<Quanonia.Boost> _boost = new System.Collections.Generic.List<Quanonia.Boost>();
		private readonly System.Collections.Generic.List<Quanonia.Campaign> _campaign = new System.Collections.Generic.List<Quanonia.Campaign>();
		private readonly System.Collections.Generic.List<Quanonia.CampaignChapter> _campaign_chapter = new System.Collections.Generic.List<Quanonia.CampaignChapter>();
		private readonly System.Collections.Generic.List<Quanonia.CampaignReward> _campaign_reward = new System.Collections.Generic.List<Quanonia.CampaignReward>();
		private readonly System.Collections.Generic.List<Quanonia.Card> _card = new System.Collections.Generic.List<Quanonia.Card>();
		private readonly System.Collections.Generic.List<Quanonia.CardMaxLevel> _card_max_level = new System.Collections.Generic.List<Quanonia.CardMaxLevel>();
		private readonly System.Collections.Generic.List<Quanonia.CardPictureRelease> _card_picture_release = new System.Collections.Generic.List<Quanonia.CardPictureRelease>();
		private readonly System.Collections.Generic.List<Quanonia.CardProperty> _card_property = new System.Collections.Generic.List<Quanonia.CardProperty>();
		private readonly System.Collections.Generic.List<Quanonia.Challenge> _challenge = new System.Collections.Generic.List<Quanonia.Challenge>();
		private readonly System.Collections.Generic.List<Quanonia.Chapter> _chapter = new System.Collections.Generic.List<Quanonia.Chapter>();
		private readonly System.Collections.Generic.List<Quanonia.ChapterTerm> _chapter_term = new System.Collections.Generic.List<Quanonia.ChapterTerm>();
		/// <summary>
		/// As with the other lists, nothing in this class enforces unique ids or any ordering;
		/// elements keep the order in which their tags appeared in the stream, and duplicates are
		/// stored side by side.
		/// </summary>
		private readonly System.Collections.Generic.List<Quanonia.Constant> _constant = new System.Collections.Generic.List<Quanonia.Constant>();
		private readonly System.Collections.Generic.List<Quanonia.ContinuationBonus> _continuation_bonus = new System.Collections.Generic.List<Quanonia.ContinuationBonus>();
		private readonly System.Collections.Generic.List<Quanonia.DefaultName> _default_name = new System.Collections.Generic.List<Quanonia.DefaultName>();
		private readonly System.Collections.Generic.List<Quanonia.Encore> _encore = new System.Collections.Generic.List<Quanonia.Encore>();
		private readonly System.Collections.Generic.List<Quanonia.EncoreAppear> _encore_appear = new System.Collections.Generic.List<Quanonia.EncoreAppear>();
		private readonly System.Collections.Generic.List<Quanonia.EncoreStage> _encore_stage = new System.Collections.Generic.List<Quanonia.EncoreStage>();
		private readonly System.Collections.Generic.List<Quanonia.Feature> _feature = new System.Collections.Generic.List<Quanonia.Feature>();
		private readonly System.Collections.Generic.List<Quanonia.FeatureEpReward> _feature_ep_reward = new System.Collections.Generic.List<Quanonia.FeatureEpReward>();
		private readonly System.Collections.Generic.List<Quanonia.FeatureHowto> _feature_howto = new System.Collections.Generic.List<Quanonia.FeatureHowto>();
		private readonly System.Collections.Generic.List<Quanonia.FeatureRankingReward> _feature_ranking_reward = new System.Collections.Generic.List<Quanonia.FeatureRankingReward>();
		private readonly System.Collections.Generic.List<Quanonia.FeatureTalk> _feature_talk = new System.Collections.Generic.List<Quanonia.FeatureTalk>();
		private readonly System.Collections.Generic.List<Quanonia.FeatureTutorial> _feature_tutorial = new System.Collections.Generic.List<Quanonia.FeatureTutorial>();
		private readonly System.Collections.Generic.List<Quanonia.Feed> _feed = new System.Collections.Generic.List<Quanonia.Feed>();
		private readonly System.Collections.Generic.List<Quanonia.FuncTutorial> _func_tutorial = new System.Collections.Generic.List<Quanonia.FuncTutorial>();
		private readonly System.Collections.Generic.List<Quanonia.Gacha> _gacha = new System.Collections.Generic.List<Quanonia.Gacha>();
		private readonly System.Collections.Generic.List<Quanonia.GachaGroupWeight> _gacha_group_weight = new System.Collections.Generic.List<Quanonia.GachaGroupWeight>();
		private readonly System.Collections.Generic.List<Quanonia.GachaLineup> _gacha_lineup = new System.Collections.Generic.List<Quanonia.GachaLineup>();
		private readonly System.Collections.Generic.List<Quanonia.GachaOption> _gacha_option = new System.Collections.Generic.List<Quanonia.GachaOption>();
		private readonly System.Collections.Generic.List<Quanonia.GachaPickup> _gacha_pickup = new System.Collections.Generic.List<Quanonia.GachaPickup>();
		private readonly System.Collections.Generic.List<Quanonia.Help> _help = new System.Collections.Generic.List<Quanonia.Help>();
		private readonly System.Collections.Generic.List<Quanonia.HomeBackground> _home_background = new System.Collections.Generic.List<Quanonia.HomeBackground>();
		private readonly System.Collections.Generic.List<Quanonia.HomeMemberPicture> _home_member_picture = new System.Collections.Generic.List<Quanonia.HomeMemberPicture>();
		private readonly System.Collections.Generic.List<Quanonia.HomeMessage> _home_message = new System.Collections.Generic.List<Quanonia.HomeMessage>();
		private readonly System.Collections.Generic.List<Quanonia.Item> _item = new System.Collections.Generic.List<Quanonia.Item>();
		private readonly System.Collections.Generic.List<Quanonia.ItemVip> _item_vip = new System.Collections.Generic.List<Quanonia.ItemVip>();
		private readonly System.Collections.Generic.List<Quanonia.LevelGrowth> _level_growth = new System.Collections.Generic.List<Quanonia.LevelGrowth>();
		private readonly System.Collections.Generic.List<Quanonia.LoginBonus> _login_bonus = new System.Collections.Generic.List<Quanonia.LoginBonus>();
		private readonly System.Collections.Generic.List<Quanonia.LoginBonusSeq> _login_bonus_seq = new System.Collections.Generic.List<Quanonia.LoginBonusSeq>();
		private readonly System.Collections.Generic.List<Quanonia.Member> _member = new System.Collections.Generic.List<Quanonia.Member>();
		private readonly System.Collections.Generic.List<Quanonia.MemberMessage> _member_message = new System.Collections.Generic.List<Quanonia.MemberMessage>();
		private readonly System.Collections.Generic.List<Quanonia.MemorialPhoto> _memorial_photo = new System.Collections.Generic.List<Quanonia.MemorialPhoto>();
		private readonly System.Collections.Generic.List<Quanonia.OfferWall> _offer_wall = new System.Collections.Generic.List<Quanonia.OfferWall>();
		private readonly System.Collections.Generic.List<Quanonia.PassiveSkill> _passive_skill = new System.Collections.Generic.List<Quanonia.PassiveSkill>();
		/// <summary>
		/// List&lt;T&gt; has no locking, so filling or clearing any of these lists on one thread
		/// while another thread serializes the object can throw or produce a partial message.
		/// </summary>
		private readonly System.Collections.Generic.List<Quanonia.Player> _player = new System.Collections.Generic.List<Quanonia.Player>();
		private readonly System.Collections.Generic.List<Quanonia.PopRatio> _pop_ratio = new System.Collections.Generic.List<Quanonia.PopRatio>();
		private readonly System.Collections.Generic.List<Quanonia.Promotion> _promotion = new System.Collections.Generic.List<Quanonia.Promotion>();
		private readonly System.Collections.Generic.List<Quanonia.Puzzle> _puzzle = new System.Collections.Generic.List<Quanonia.Puzzle>();
		private readonly System.Collections.Generic.List<Quanonia.Quest> _quest = new System.Collections.Generic.List<Quanonia.Quest>();
		private readonly System.Collections.Generic.List<Quanonia.ResourceInitial> _resource_initial = new System.Collections.Generic.List<Quanonia.ResourceInitial>();
		private readonly System.Collections.Generic.List<Quanonia.Reward> _reward = new System.Collections.Generic.List<Quanonia.Reward>();
		private readonly System.Collections.Generic.List<Quanonia.Round> _round = new System.Collections.Generic.List<Quanonia.Round>();
		private readonly System.Collections.Generic.List<Quanonia.ScenarioChoices> _scenario_choices = new System.Collections.Generic.List<Quanonia.ScenarioChoices>();
		private readonly System.Collections.Generic.List<Quanonia.Season> _season = new System.Collections.Generic.List<Quanonia.Season>();
		private readonly System.Collections.Generic.List<Quanonia.Shop> _shop = new System.Collections.Generic.List<Quanonia.Shop>();
		private readonly System.Collections.Generic.List<Quanonia.ShopFragmentGroup> _shop_fragment_group = new System.Collections.Generic.List<Quanonia.ShopFragmentGroup>();
		private readonly System.Collections.Generic.List<Quanonia.Stage> _stage = new System.Collections.Generic.List<Quanonia.Stage>();
		private readonly System.Collections.Generic.List<Quanonia.Story> _story = new System.Collections.Generic.List<Quanonia.Story>();
		private readonly System.Collections.Generic.List<Quanonia.StoryGroup> _story_group = new System.Collections.Generic.List<Quanonia.StoryGroup>();
		private readonly System.Collections.Generic.List<Quanonia.Tips> _tips = new System.Collections.Generic.List<Quanonia.Tips>();
		private readonly System.Collections.Generic.List<Quanonia.Tutorial> _tutorial = new System.Collections.Generic.List<Quanonia.Tutorial>();
		private readonly System.Collections.Generic.List<Quanonia.UnitGroup> _unit_group = new System.Collections.Generic.List<Quanonia.UnitGroup>();
		private readonly System.Collections.Generic.List<Quanonia.UnitGroupMember> _unit_group_member = new System.Collections.Generic.List<Quanonia.UnitGroupMember>();
		/// <summary>
		/// Quanonia.Version here is this namespace's message type, not System.Version from the
		/// using directive; inside namespace Quanonia the short name would resolve to it as well,
		/// and the full qualification keeps that explicit.
		/// </summary>
		private readonly System.Collections.Generic.List<Quanonia.Version> _version = new System.Collections.Generic.List<Quanonia.Version>();
		private readonly System.Collections.Generic.List<Quanonia.VirtualUser> _virtual_user = new System.Collections.Generic.List<Quanonia.VirtualUser>();
		/// <summary>
		/// The number in each ProtoMember is the wire identity of the field; property names and
		/// their order in the class do not matter on the wire. The numbers currently follow
		/// alphabetical order, so inserting a new table alphabetically and renumbering would shift
		/// tags: if boost moved from 10 to 11, old data for tag 10 would be read into whatever list
		/// took 10, and tag 11 data would land in boost. A new table needs an unused number such as
		/// 75.
		/// </summary>
		[ProtoMember(1, Name=@"active_skill", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ActiveSkill> active_skill
		{
			// The getter hands out the live list, so callers add, remove or clear rows directly,
			// and the next serialization writes whatever the list holds at that moment.
			get { return _active_skill; }
		}

		/// <summary>
		/// Tag 2 carries one entry per key; because it is a plain list, finding a key means
		/// scanning it, and two entries with the same key both stay in the list.
		/// </summary>
		[ProtoMember(2, Name=@"adventure_resource", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.All.AdventureResourceEntry> adventure_resource
		{
			get { return _adventure_resource; }
		}

		/// <summary>
		/// DataFormat.Default on a message-typed list means each element is written as its own
		/// length-prefixed submessage under tag 3, not as one packed block.
		/// </summary>
		[ProtoMember(3, Name=@"ap", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Ap> ap
		{
			get { return _ap; }
		}

		[ProtoMember(4, Name=@"appointment", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Appointment> appointment
		{
			get { return _appointment; }
		}

		[ProtoMember(5, Name=@"appointment_message", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.AppointmentMessage> appointment_message
		{
			get { return _appointment_message; }
		}

		[ProtoMember(6, Name=@"awakening_receipe", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.AwakeningReceipe> awakening_receipe
		{
			get { return _awakening_receipe; }
		}

		[ProtoMember(7, Name=@"banner", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Banner> banner
		{
			get { return _banner; }
		}

		[ProtoMember(8, Name=@"birth_festival", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.BirthFestival> birth_festival
		{
			get { return _birth_festival; }
		}

		[ProtoMember(9, Name=@"birth_player", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.BirthPlayer> birth_player
		{
			get { return _birth_player; }
		}

		/// <summary>
		/// Each element produces its own record, so two Boost items in this list become two
		/// separate tag 10 records in the output.
		/// </summary>
		[ProtoMember(10, Name=@"boost", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Boost> boost
		{
			get { return _boost; }
		}

		[ProtoMember(11, Name=@"campaign", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Campaign> campaign
		{
			get { return _campaign; }
		}

		[ProtoMember(12, Name=@"campaign_chapter", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.CampaignChapter> campaign_chapter
		{
			get { return _campaign_chapter; }
		}

		[ProtoMember(13, Name=@"campaign_reward", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.CampaignReward> campaign_reward
		{
			get { return _campaign_reward; }
		}

		/// <summary>
		/// An empty list writes no bytes for tag 14, and a stream without tag 14 leaves the list
		/// empty, so a reader cannot tell an absent table from an empty one.
		/// </summary>
		[ProtoMember(14, Name=@"card", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Card> card
		{
			get { return _card; }
		}

		[ProtoMember(15, Name=@"card_max_level", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.CardMaxLevel> card_max_level
		{
			get { return _card_max_level; }
		}

		[ProtoMember(16, Name=@"card_picture_release", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.CardPictureRelease> card_picture_release
		{
			get { return _card_picture_release; }
		}

		[ProtoMember(17, Name=@"card_property", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.CardProperty> card_property
		{
			get { return _card_property; }
		}

		[ProtoMember(18, Name=@"challenge", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Challenge> challenge
		{
			get { return _challenge; }
		}

		[ProtoMember(19, Name=@"chapter", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Chapter> chapter
		{
			get { return _chapter; }
		}

		[ProtoMember(20, Name=@"chapter_term", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ChapterTerm> chapter_term
		{
			get { return _chapter_term; }
		}

		[ProtoMember(21, Name=@"constant", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Constant> constant
		{
			get { return _constant; }
		}

		[ProtoMember(22, Name=@"continuation_bonus", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ContinuationBonus> continuation_bonus
		{
			get { return _continuation_bonus; }
		}

		[ProtoMember(23, Name=@"default_name", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.DefaultName> default_name
		{
			get { return _default_name; }
		}

		[ProtoMember(24, Name=@"encore", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Encore> encore
		{
			get { return _encore; }
		}

		[ProtoMember(25, Name=@"encore_appear", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.EncoreAppear> encore_appear
		{
			get { return _encore_appear; }
		}

		[ProtoMember(26, Name=@"encore_stage", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.EncoreStage> encore_stage
		{
			get { return _encore_stage; }
		}

		[ProtoMember(27, Name=@"feature", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Feature> feature
		{
			get { return _feature; }
		}

		[ProtoMember(28, Name=@"feature_ep_reward", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.FeatureEpReward> feature_ep_reward
		{
			get { return _feature_ep_reward; }
		}

		[ProtoMember(29, Name=@"feature_howto", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.FeatureHowto> feature_howto
		{
			get { return _feature_howto; }
		}

		[ProtoMember(30, Name=@"feature_ranking_reward", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.FeatureRankingReward> feature_ranking_reward
		{
			get { return _feature_ranking_reward; }
		}

		[ProtoMember(31, Name=@"feature_talk", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.FeatureTalk> feature_talk
		{
			get { return _feature_talk; }
		}

		[ProtoMember(32, Name=@"feature_tutorial", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.FeatureTutorial> feature_tutorial
		{
			get { return _feature_tutorial; }
		}

		[ProtoMember(33, Name=@"feed", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Feed> feed
		{
			get { return _feed; }
		}

		[ProtoMember(34, Name=@"func_tutorial", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.FuncTutorial> func_tutorial
		{
			get { return _func_tutorial; }
		}

		/// <summary>
		/// Tags may arrive in any order and may be interleaved; occurrences of tag 35 spread across
		/// the stream all append to this one list in the order they are read.
		/// </summary>
		[ProtoMember(35, Name=@"gacha", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Gacha> gacha
		{
			get { return _gacha; }
		}

		[ProtoMember(36, Name=@"gacha_group_weight", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.GachaGroupWeight> gacha_group_weight
		{
			get { return _gacha_group_weight; }
		}

		[ProtoMember(37, Name=@"gacha_lineup", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.GachaLineup> gacha_lineup
		{
			get { return _gacha_lineup; }
		}

		[ProtoMember(38, Name=@"gacha_option", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.GachaOption> gacha_option
		{
			get { return _gacha_option; }
		}

		[ProtoMember(39, Name=@"gacha_pickup", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.GachaPickup> gacha_pickup
		{
			get { return _gacha_pickup; }
		}

		[ProtoMember(40, Name=@"help", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Help> help
		{
			get { return _help; }
		}

		[ProtoMember(41, Name=@"home_background", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.HomeBackground> home_background
		{
			get { return _home_background; }
		}

		[ProtoMember(42, Name=@"home_member_picture", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.HomeMemberPicture> home_member_picture
		{
			get { return _home_member_picture; }
		}

		[ProtoMember(43, Name=@"home_message", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.HomeMessage> home_message
		{
			get { return _home_message; }
		}

		/// <summary>
		/// If a property were removed while old data still carried its tag, reading would not fail:
		/// the unrecognized tag 44 records would go to the extension object and be written back out
		/// unchanged.
		/// </summary>
		[ProtoMember(44, Name=@"item", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Item> item
		{
			get { return _item; }
		}

		[ProtoMember(45, Name=@"item_vip", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ItemVip> item_vip
		{
			get { return _item_vip; }
		}

		[ProtoMember(46, Name=@"level_growth", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.LevelGrowth> level_growth
		{
			get { return _level_growth; }
		}

		[ProtoMember(47, Name=@"login_bonus", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.LoginBonus> login_bonus
		{
			get { return _login_bonus; }
		}

		[ProtoMember(48, Name=@"login_bonus_seq", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.LoginBonusSeq> login_bonus_seq
		{
			get { return _login_bonus_seq; }
		}

		[ProtoMember(49, Name=@"member", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Member> member
		{
			get { return _member; }
		}

		[ProtoMember(50, Name=@"member_message", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.MemberMessage> member_message
		{
			get { return _member_message; }
		}

		[ProtoMember(51, Name=@"memorial_photo", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.MemorialPhoto> memorial_photo
		{
			get { return _memorial_photo; }
		}

		[ProtoMember(52, Name=@"offer_wall", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.OfferWall> offer_wall
		{
			get { return _offer_wall; }
		}

		[ProtoMember(53, Name=@"passive_skill", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.PassiveSkill> passive_skill
		{
			get { return _passive_skill; }
		}

		[ProtoMember(54, Name=@"player", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Player> player
		{
			get { return _player; }
		}

		[ProtoMember(55, Name=@"pop_ratio", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.PopRatio> pop_ratio
		{
			get { return _pop_ratio; }
		}

		[ProtoMember(56, Name=@"promotion", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Promotion> promotion
		{
			get { return _promotion; }
		}

		[ProtoMember(57, Name=@"puzzle", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Puzzle> puzzle
		{
			get { return _puzzle; }
		}

		[ProtoMember(58, Name=@"quest", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Quest> quest
		{
			get { return _quest; }
		}

		[ProtoMember(59, Name=@"resource_initial", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ResourceInitial> resource_initial
		{
			get { return _resource_initial; }
		}

		/// <summary>
		/// Re-serializing a deserialized All writes the lists in ascending tag order, so the bytes
		/// can differ from the input when the input had interleaved tags, even though the content
		/// is the same.
		/// </summary>
		[ProtoMember(60, Name=@"reward", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Reward> reward
		{
			get { return _reward; }
		}

		[ProtoMember(61, Name=@"round", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Round> round
		{
			get { return _round; }
		}

		[ProtoMember(62, Name=@"scenario_choices", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ScenarioChoices> scenario_choices
		{
			get { return _scenario_choices; }
		}

		[ProtoMember(63, Name=@"season", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Season> season
		{
			get { return _season; }
		}

		[ProtoMember(64, Name=@"shop", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Shop> shop
		{
			get { return _shop; }
		}

		[ProtoMember(65, Name=@"shop_fragment_group", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.ShopFragmentGroup> shop_fragment_group
		{
			get { return _shop_fragment_group; }
		}

		[ProtoMember(66, Name=@"stage", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Stage> stage
		{
			get { return _stage; }
		}

		[ProtoMember(67, Name=@"story", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Story> story
		{
			get { return _story; }
		}

		[ProtoMember(68, Name=@"story_group", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.StoryGroup> story_group
		{
			get { return _story_group; }
		}

		[ProtoMember(69, Name=@"tips", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Tips> tips
		{
			get { return _tips; }
		}

		[ProtoMember(70, Name=@"tutorial", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Tutorial> tutorial
		{
			get { return _tutorial; }
		}

		[ProtoMember(71, Name=@"unit_group", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.UnitGroup> unit_group
		{
			get { return _unit_group; }
		}

		[ProtoMember(72, Name=@"unit_group_member", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.UnitGroupMember> unit_group_member
		{
			get { return _unit_group_member; }
		}

		[ProtoMember(73, Name=@"version", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.Version> version
		{
			get { return _version; }
		}

		/// <summary>
		/// Tag 74 is the highest number in use in this contract.
		/// </summary>
		[ProtoMember(74, Name=@"virtual_user", DataFormat = DataFormat.Default)]
		public System.Collections.Generic.List<Quanonia.VirtualUser> virtual_user
		{
			get { return _virtual_user; }
		}

		/// <summary>
		/// Key and value pair with the key at tag 1 and the value at tag 2, the layout protobuf
		/// uses for each entry of a map field, so a map&lt;string, AdventureResource&gt; written
		/// elsewhere decodes into a list of these.
		/// </summary>
		[Serializable, ProtoContract(Name=@"AdventureResourceEntry")]
		public class AdventureResourceEntry : IExtensible
		{
			/// <summary>
			/// Same unknown-field storage as the outer class, but held per entry, so extra tags
			/// inside one entry are preserved with that entry.
			/// </summary>
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Starts as an empty string rather than null, so reading an entry that lacks tag 1
			/// still yields a non-null key.
			/// </summary>
			private string _key = "";
			/// <summary>
			/// With IsRequired false and the matching DefaultValue, protobuf-net omits tag 1 when
			/// the key equals its default, so an entry whose key is the empty string writes only
			/// its value; reading it back restores the same key from the initializer.
			/// </summary>
			[ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = DataFormat.Default)]
			[DefaultValue("")]
			public string key
			{
				get { return _key; }
				// The setter accepts null; a null key is not written, and after a round trip it
				// comes back as the empty-string default, so null and empty do not survive as
				// distinct values.
				set { _key = value; }
			}
			/// <summary>
			/// Stays null until tag 2 is read, so an entry received without a value keeps a null
			/// value, and code reading it must check for that.
			/// </summary>
			private Quanonia.AdventureResource _value = null;
			/// <summary>
			/// Tag 2 is a nested message: when the value is null nothing is written, and when tag 2
			/// appears more than once in one entry the later occurrence is merged into the existing
			/// object rather than replacing it.
			/// </summary>
			[ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.Default)]
			[DefaultValue(null)]
			public Quanonia.AdventureResource value
			{
				get { return _value; }
				// AdventureResource is a reference type, since it can hold null. Assigning stores
				// the given object itself, so later changes to that object show up in this entry.
				set { _value = value; }
			}
		}
	}
}
