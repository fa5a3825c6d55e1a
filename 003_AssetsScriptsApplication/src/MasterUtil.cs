/*
 * Collects static lookups over master data that the shared MasterCacher singleton holds, for
 * adventure scenarios, appointment messages, banners, birthday festivals, birthday players and
 * boosts, plus fixed tables for skill sprites, alert colors, feature ordering and label keys. Most
 * methods fetch the current master list on each call and scan it with LINQ or List searches, so a
 * master refresh shows up in the next call. The static constructor hooks into MasterCacher so that
 * the reward and passive-skill caches are rebuilt whenever masters are updated. The birthday
 * methods chain together: date-based lookups pick a festival row, and the scenario-ID builders
 * turn its member and sequence numbers into a padded ID string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Service;
using Quanonia;
using ProtoBuf;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// マスタデータ利用系の処理を纏めるUtilityクラス。
	/// </summary>
	public partial class MasterUtil
	{
		#region スキル用

		/// <summary>
		/// Table pairing each area type, effect type and color with a sprite name. Sprite numbers
		/// do not follow color order (Green is 25 but Blue is 23 for TransColor), so a sprite name
		/// cannot be computed from enum positions and must come from this table.
		/// </summary>
		public static readonly SkillSpriteData[] SkillSpritDataArray =
		{
			new SkillSpriteData(SkillAreaType.Vertical,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_01"),
			new SkillSpriteData(SkillAreaType.Horizontal,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_02"),
			new SkillSpriteData(SkillAreaType.Cross,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_03"),
			new SkillSpriteData(SkillAreaType.InclinedCross,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_04"),
			new SkillSpriteData(SkillAreaType.Area,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_05"),
			new SkillSpriteData(SkillAreaType.AbsVertical,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_06"),
			new SkillSpriteData(SkillAreaType.AbsHorizontal,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_07"),
			new SkillSpriteData(SkillAreaType.AbsCross,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_08"),
			new SkillSpriteData(SkillAreaType.AbsInclinedCross,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_09"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_10"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.AddScore,
				ColorType.No,
				"Skill-Skill_17"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.AddLimit,
				ColorType.No,
				"Skill-Skill_18"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.AddLimit,
				ColorType.No,
				"Skill-Skill_19"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.ChangeAlmighty,
				ColorType.No,
				"Skill-Skill_20"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.ChangeSpecial,
				ColorType.No,
				"Skill-Skill_21"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.TransColor,
				ColorType.Red,
				"Skill-Skill_22"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.TransColor,
				ColorType.Green,
				"Skill-Skill_25"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.TransColor,
				ColorType.Blue,
				"Skill-Skill_23"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.TransColor,
				ColorType.Yellow,
				"Skill-Skill_24"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.TransColor,
				ColorType.Purple,
				"Skill-Skill_26"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.TransColor,
				ColorType.Random,
				"Skill-Skill_27"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Charge,
				ColorType.Red,
				"Skill-Skill_28"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Charge,
				ColorType.Green,
				"Skill-Skill_31"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Charge,
				ColorType.Blue,
				"Skill-Skill_29"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Charge,
				ColorType.Yellow,
				"Skill-Skill_30"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Charge,
				ColorType.Purple,
				"Skill-Skill_32"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.Charge,
				ColorType.Random,
				"Skill-Skill_33"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.ShuffleAll,
				ColorType.No,
				"Skill-Skill_34"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.RemoveObstacle,
				ColorType.No,
				"Skill-Skill_35"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.RemoveLock,
				ColorType.No,
				"Skill-Skill_36"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.StopAmeba,
				ColorType.No,
				"Skill-Skill_37"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.StopCountDown,
				ColorType.No,
				"Skill-Skill_38"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.RemoveBlock,
				ColorType.No,
				"Skill-Skill_39"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.StopMinusTrap,
				ColorType.No,
				"Skill-Skill_40"),
			new SkillSpriteData(SkillAreaType.AbsArea,
				SkillEffectType.RemoveBarrier,
				ColorType.No,
				"Skill-Skill_41"),
			new SkillSpriteData(SkillAreaType.Color,
				SkillEffectType.Poke,
				ColorType.Red,
				"Skill-Skill_11"),
			new SkillSpriteData(SkillAreaType.Color,
				SkillEffectType.Poke,
				ColorType.Green,
				"Skill-Skill_14"),
			new SkillSpriteData(SkillAreaType.Color,
				SkillEffectType.Poke,
				ColorType.Blue,
				"Skill-Skill_12"),
			new SkillSpriteData(SkillAreaType.Color,
				SkillEffectType.Poke,
				ColorType.Yellow,
				"Skill-Skill_13"),
			new SkillSpriteData(SkillAreaType.Color,
				SkillEffectType.Poke,
				ColorType.Purple,
				"Skill-Skill_15"),
			new SkillSpriteData(SkillAreaType.Random,
				SkillEffectType.Poke,
				ColorType.No,
				"Skill-Skill_16"),
		};

		#endregion スキル用

		#region パッシブスキル

		/// <summary>
		/// Reward and passive-skill caches are each paired with their own lock object, declared
		/// next to them.
		/// </summary>
		static MasterPassiveSkillCacher passiveSkillCacher;
		static readonly object passiveSkillCacheLock = new object();

		#endregion パッシブスキル

		#region シナリオ用

		/// <summary>
		/// Builds a scenario ID from four padded numbers with a literal 0 after the first. For
		/// example, 95, type 1, member 12 and sequence 3 give "9500101203". D formats pad but never
		/// truncate, so a member ID of 1234 makes the string one character longer.
		/// </summary>
		private const string BirthFestivalScenarioIdFormat = "{0:D2}0{1:D2}{2:D3}{3:D2}";

		#endregion シナリオ用

		#region リンク突破用

		/// <summary>
		/// リンク突破で使用出来るカードのブースト上限値。
		/// </summary>
		public const Int32 BoostMaxMemberNum = 7;

		#endregion リンク突破用

		#region 足りないものアラート

		/// <summary>
		/// 足りないものアラートのComponetの色。
		/// </summary>
		private static readonly UnityEngine.Color[] ScoreAttributeColorArray =
		{
			new UnityEngine.Color(1.0f, 1.0f, 1.0f),
			new UnityEngine.Color(1.0f, 0.29803922f, 0.4f),
			new UnityEngine.Color(0.050980393f, 0.7647059f, 0.23529412f),
			new UnityEngine.Color(0.24313726f, 0.42745098f, 1.0f),
			new UnityEngine.Color(1.0f, 0.72156864f, 0.02745098f),
			new UnityEngine.Color(0.78431374f, 0.27450982f, 0.972549f)
		};

		#endregion 足りないものアラート

		#region 初期メンバー取得処理

		/// <summary>
		/// D3 pads the character number to three digits: 5 becomes "Label_CharacterName_005".
		/// </summary>
		private const string NameLabelFormat = "Label_CharacterName_{0:D3}";
		private const string NameLabelTraningTerm = "LabelSupodori";
		private const string NameLabelLimitBreakTerm = "LabelEmblem";
		private const string NameLabelVoiceAddTerm = "LabelVoiceMicrophone";
		private const string NameLabelSkillTraningTerm = "LabelSkillBook";

		#endregion 初期メンバー取得処理

		#region イベントシナリオ用処理

		/// <summary>
		/// EventIconDataのFeatureTermをFeatureTerm.timingDateの昇順にしたいために使用
		/// </summary>
		private static readonly Dictionary<FeatureTerm, int> featureTermOrder = new Dictionary<FeatureTerm, int>()
		{
			{FeatureTerm.Session, 0},
			{FeatureTerm.Teaser, 1},
			{FeatureTerm.Result, 2},
			{FeatureTerm.Before, 99},
			{FeatureTerm.After, 99},
		};

		/// <summary>
		/// Quanonia_Feature.scene_nameから特別計算使用のイベント種別にする処理
		/// </summary>
		private static readonly Dictionary<string, FeatureType> featreSceneNameToType = new Dictionary<string, FeatureType>()
		{
			{"event01", FeatureType.Event01},
			{"event02", FeatureType.Event02},
			{"event03", FeatureType.Event03}
		};

		#endregion イベントシナリオ用処理

		#region 残り時間表示用処理

		/// <summary>
		/// Localization term keys for countdown text, split by whether the time runs to an end or a
		/// start and by unit.
		/// </summary>
		const string LabelUntilTheEndOfDaysTerm = "LiveLesson/LabelUntilTheEndOfDays";
		const string LabelUntilTheEndOfHoursTerm = "LiveLesson/LabelUntilTheEndOfHours";
		const string LabelUntilTheEndOfMinutesTerm = "LiveLesson/LabelUntilTheEndOfMinutes";
		const string LabelUntilTheStartOfDaysTerm = "LiveLesson/LabelUntilTheStartOfDays";
		const string LabelUntilTheStartOfHoursTerm = "LiveLesson/LabelUntilTheStartOfHours";
		const string LabelUntilTheStartOfMinutesTerm = "LiveLesson/LabelUntilTheStartOfMinutes";
		const string LabelUntilMinutesSecondsTerm = "LiveLesson/LabelUntilMinutesSeconds";
		const string LabelUntilSecondsTerm = "LiveLesson/LabelUntilSeconds";

		#endregion 残り時間表示用処理

		#region ライブを行える回数に関する処理

		/// <summary>
		/// Rank-to-constant-key table. A rank that is not listed here has no entry, so indexer
		/// access for it would throw.
		/// </summary>
		private static readonly Dictionary<Service.LiveLessonService.Rank, string> StagePercentRankConstantKeys
			= new Dictionary<Service.LiveLessonService.Rank, string>()
			{
				{ Service.LiveLessonService.Rank.S, ConstantKeyString.stagePercentRankS },
				{ Service.LiveLessonService.Rank.A, ConstantKeyString.stagePercentRankA },
				{ Service.LiveLessonService.Rank.B, ConstantKeyString.stagePercentRankB },
				{ Service.LiveLessonService.Rank.C, ConstantKeyString.stagePercentRankC },
				{ Service.LiveLessonService.Rank.D, ConstantKeyString.stagePercentRankD },
			};

		#endregion ライブを行える回数に関する処理

		#region キャッシュ

		/// <summary>
		/// Per-type caches of protobuf messages keyed by a long ID; the outer key is the message
		/// type.
		/// </summary>
		private static Dictionary<Type, Dictionary<long, IExtensible>> cache = new Dictionary<Type, Dictionary<long, IExtensible>>();

		/// <summary>
		/// Public flag that other code can set or read to record cache load state.
		/// </summary>
		public static bool IsLoaded;

		private static Dictionary<long, MissionType> missionTypeCache = new Dictionary<long, MissionType>();

		static RewardMasterCacher rewardMasterCacher;
		static readonly object rewardMasterCacheLock = new object();

		#endregion キャッシュ

		/// <summary>
		/// Registers a task that MasterCacher runs after each master update. The reward and
		/// passive-skill refreshes start together, and WhenAll completes only once both observables
		/// finish.
		/// </summary>
		static MasterUtil()
		{
			Singleton<MasterCacher>.Instance.AddTaskOnUpdated(() =>
				Observable.WhenAll(RefreshRewardMasterCacheAsync(), RefreshPassiveSkillCacheAsync()));
		}

		/// <summary>
		/// Quanonia.Adventureで、シナリオIDが一致するAdventureResourcesが存在するか。
		/// </summary>
		public static bool IsExistAdventureResourceId(string scenarioId)
		{
			// List.Exists scans the whole adventure resource master linearly; key comparison is
			// exact string equality.
			return Singleton<MasterCacher>.Instance.GetMaster<All.AdventureResourceEntry>()
					.Exists(element => element.key == scenarioId);
		}

		/// <summary>
		/// Quanonia.Adventureで、シナリオIDが一致するAdventureResourceを取得する。
		/// </summary>
		public static AdventureResource GetAdventureResources(string scenarioId)
		{
			// Takes the first entry with the matching key, so if keys repeat, later ones are
			// ignored.
			var resourceEntry = Singleton<MasterCacher>.Instance.GetMaster<All.AdventureResourceEntry>()
					.FirstOrDefault(element => element.key == scenarioId);
			// Returns null when no entry matches, because of the null-conditional access.
			return resourceEntry?.value;
		}

		/// <summary>
		/// シナリオIDのリストを取得する
		/// </summary>
		public static List<string> GetAdventureScenarioIdListFromAdventureResource()
		{
			// Keys are sorted with the default string comparer, so "10" sorts before "9".
			// Duplicate keys are kept.
			var scenarioIdList = Singleton<MasterCacher>.Instance.GetMaster<All.AdventureResourceEntry>()
					.Select(entry => entry.key)
					.OrderBy(key => key);

			return scenarioIdList.ToList();
		}

		/// <summary>
		/// パス未生成のストーリーで選択肢が用意されているかどうか
		/// </summary>
		public static ScenarioChoices GetScenarioChoicesFromStoryId(long storyId)
		{
			// Returns null if no choice row has this story ID; otherwise the first match in master
			// order.
			return Singleton<MasterCacher>.Instance.GetMaster<ScenarioChoices>()
					.FirstOrDefault(choices => choices.story_id == storyId);
		}

		/// <summary>
		/// Quanonia.AppointmentMessageのテキストを取得する
		/// </summary>
		/// <param name="type">Type</param>
		/// <param name="subType">SubType</param>
		/// <param name="targetID">TargetId</param>
		/// <returns>テキスト</returns>
		public static string GetAppointmentMessage(long type, long subType, long targetID)
		{
			// Collects every message whose type, sub type and target all match, so one message can
			// be picked at random.
			var appointmentMessages = Singleton<MasterCacher>.Instance.GetMaster<AppointmentMessage>()
				.FindAll(obj => obj.type == type &&
							 obj.sub_type == subType &&
							 obj.target_id == targetID);

			if (appointmentMessages.Count == 0)
			{
				// No match yields an empty string rather than null, so callers can display the
				// result directly.
				return string.Empty;
			}

			// Random.Range with ints excludes the upper bound, so with 3 messages the index is 0,
			// 1 or 2. It uses Unity's global random state, so repeated calls can return different
			// messages.
			var info = appointmentMessages[UnityEngine.Random.Range(0, appointmentMessages.Count)];
			return info.message;
		}

		/// <summary>
		/// バナーの配列取得
		/// </summary>
		/// <param name="type">バナータイプ</param>
		public static List<Quanonia.Banner> GeBannerList(BannerType type)
		{
			// Captures the time once so every banner is checked against the same instant.
			var now = AppTimeUtil.Now;
			var bunnerType = (int)type;
			// Sorts by priority before filtering. OrderByDescending is stable, so banners with
			// equal priority keep their master order. The result is a new list that is empty when
			// nothing matches.
			var bannerList = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Banner>()
				.OrderByDescending(obj => obj.priority)
				.Where(obj => obj.type == bunnerType && AppTimeUtil.IsInDateRange(now, obj.open_date, obj.close_date))
				.ToList();
			return bannerList;
		}

		/// <summary>
		/// Quanonia.BirthFestivalにあるデータ一覧を返す。
		/// </summary>
		public static List<Quanonia.BirthFestival> GetBirthFestival()
		{

			// Returns the cached master list itself; the overloads below search it.
			return Singleton<MasterCacher>.Instance.GetMaster<Quanonia.BirthFestival>();
		}

		/// <summary>
		/// Quanonia.BirthPlayerにあるデータ一覧を返す。
		/// </summary>
		public static List<Quanonia.BirthPlayer> GetBirthPlayer()
		{
			return Singleton<MasterCacher>.Instance.GetMaster<Quanonia.BirthPlayer>();
		}

		/// <summary>
		/// Quanonia.BirthFestivalにあるBirthFestival Id と一致する
		/// 誕生日のマスター情報を返す。
		/// </summary>
		public static Quanonia.BirthFestival GetBirthFestival(long birthFestivalId)
		{
			// Returns null when no festival has this ID.
			return GetBirthFestival().FirstOrDefault(birth =>
					 birth.id == birthFestivalId);
		}

		/// <summary>
		/// Quanonia.BirthFestivalにある memeber id と sequence id に一致する
		/// マスター情報を返す。
		/// </summary>
		public static Quanonia.BirthFestival GetBirthFestival(long memeberId, int sequenceId)
		{
			// Both member ID and sequence ID must match; the first such row in master order is
			// returned.
			return GetBirthFestival().FirstOrDefault(birth =>
					 birth.member_id == memeberId && birth.seq_id == sequenceId);
		}


		/// <summary>
		/// シナリオ IDに使用するフォーマット取得を返す
		/// </summary>
		/// <param name="type">BirthFestivalType</param>
		/// <param name="memberId">メンバーid</param>
		/// <param name="sequenceId">sequenceId</param>
		public static string GetBirthFestivalScenarioId(BirthFestivalType type, long memberId, long sequenceId)
		{
			// Traced through the format above: 95 fills the first slot, then the cast type, member
			// and sequence.
			return string.Format(
				BirthFestivalScenarioIdFormat,
				95,
				(int)type,
				memberId,
				sequenceId);
		}

		/// <summary>
		/// シナリオ IDに利用するフォーマットを返す
		/// </summary>
		/// <param name="birthFestivalId">BirthFestivalId</param>
		/// <param name="isEve">IsEve</param>
		public static string GetBirthFestivalScenarioId(long birthFestivalId, bool isEve)
		{
			// Resolves the festival row first, because the ID is built from its member and
			// sequence numbers.
			Quanonia.BirthFestival birthFestival = GetBirthFestival(birthFestivalId);
			if (birthFestival == null)
			{
				// An unknown festival ID produces null instead of a partial ID.
				return null;
			}

			// The eve and the main festival share member and sequence numbers and differ only in
			// the type slot.
			return GetBirthFestivalScenarioId(isEve ? BirthFestivalType.BirthEve : BirthFestivalType.BirthFestival, birthFestival.member_id, birthFestival.seq_id);
		}

		/// <summary>
		/// Quanonia.BirthFestivalから発生させるBirthDayFestivalInfoを返す。
		/// 
		/// @note
		/// 複数取得されないように、ignoreListは必ず指定してください。
		/// </summary>
		/// <param name="dateTime">対象日時</param>
		/// <param name="ignoreList">除外するリスト id</param>
		public static Quanonia.BirthFestival GetBirthFestival(DateTime dateTime, HashSet<long> ignoreList)
		{
			// A null ignoreList disables exclusion. Otherwise festivals already handled are
			// skipped, and the first open one in master order whose open-to-close window contains
			// dateTime is returned. If several overlap, only one comes back per call, which is why
			// the caller passes in the IDs already taken.
			return GetBirthFestival().FirstOrDefault(birth =>
					(ignoreList == null ||
							!ignoreList.Contains(birth.id)) &&
							AppTimeUtil.IsInDateRange(dateTime, birth.open_date, birth.close_date)
					);
		}

		/// <summary>
		/// Quanonia.BirthFestivalから発生させる前夜祭のBirthDayFestivalInfoを返す。
		/// 
		/// @note
		/// 複数取得されないように、ignoreListは必ず指定してください。
		/// </summary>
		/// <param name="dateTime">対象日時</param>
		/// <param name="ignoreList">除外するリスト id</param>
		public static Quanonia.BirthFestival GetBirthEve(DateTime dateTime, HashSet<long> ignoreList)
		{
			// Same selection as the festival lookup, but the window runs from eve_date to
			// open_date, which is the period before the festival opens.
			return GetBirthFestival().FirstOrDefault(birth =>
					(ignoreList == null ||
							!ignoreList.Contains(birth.id)) &&
							AppTimeUtil.IsInDateRange(dateTime, birth.eve_date, birth.open_date)
					);
		}

		/// <summary>
		/// Quanonia.BirthPlayerからBirthDayPlayerInfoを返す
		/// </summary>
		public static Quanonia.BirthPlayer GetBirthPlayer(DateTime dateTime)
		{

			// birthdayが登録されていてかつ今日が誕生日ならば。
			if (AppTimeUtil.IsBirthDay(UserService.User.birthday) == false)
			{
				// The birthday check uses the user's registered birthday through AppTimeUtil, not
				// the dateTime argument.
				return null;
			}

			// birthday_lastが設定されていて、かつその日付が今月今日以前ならば。

			if (UserService.User.birthday_count != 0 &&
					AppTimeUtil.IsAfter(dateTime.Date, UserService.User.birthday_last_date) == false)
			{
				// With birthday_count 0 the last-date check is skipped, so the first grant always
				// passes. Otherwise dateTime's date must be after birthday_last_date, so a second
				// call on the same day returns null.
				return null;
			}

			// BirthPlayer rows are numbered by grant count: a user with count 2 gets the row with
			// ID 3. If no such row exists, the method returns null.
			long nextBirthPlayerCount = UserService.User.birthday_count + 1;

			var value = GetBirthPlayer().FirstOrDefault(birth =>
												   birth.id == nextBirthPlayerCount
												  );
			return value;
		}

		/// <summary>
		/// Quanonia.Boostからfeature_idが一致するマスターデータを返す
		/// </summary>
		public static Quanonia.Boost GetBoostByFeatureId(long feature_id)
		{
			// List.Find returns the first row with this feature ID, or null. With several cards
			// per feature, this returns just one of them.
			var resultMasters = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Boost>();
			var result = resultMasters.Find(obj =>
					   obj.feature_id == feature_id);
			return result;
		}
		/// <summary>
		/// Quanonia.Boostからfeature_idとcard_idが一致するマスターデータを返す
		/// </summary>
		/// <param name="feature_id">取得したいグループのID</param>
		/// <param name="card_id">取得したいカードのID</param>
		public static Quanonia.Boost GetBoostByFeatureIdAndCardId(long feature_id, long card_id)
		{
			// Narrows the search to a single feature and card pair; returns null when that pair is
			// absent.
			var resultMasters = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Boost>();
			var result = resultMasters.Find(obj =>
					   obj.feature_id == feature_id && obj.card_id == card_id);
			return result;
		}

		/// <summary>
		/// Quanonia.Boostから機能IDと一致する全てのマスターデータを返す
		/// </summary>
		public static List<Quanonia.Boost> GetBoostsByFeatureId(long featureId)
		{
			// FindAll returns a new list, which is empty rather than null when no boost has this
			// feature ID.
			var result = Singleton<MasterCacher>.Instance.GetMaster<Boost>().FindAll(m => m.feature_id == featureId);
			return result;
		}
	}
}
