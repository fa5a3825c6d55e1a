/*
 * Static lookups over the master tables served by MasterCacher.Instance: stages, rounds and
 * puzzles, rewards, cards built from rewards, seasons, shop rows, stories, tutorials, versions and
 * VIP items. Most methods scan the whole master list on every call with Find, FirstOrDefault or
 * Where. Puzzle and PopRatio rows are memoized in the shared per-type cache dictionary, and
 * mission types in their own dictionary. Reward lookups go through a lazily built
 * RewardMasterCacher guarded by a lock, which also holds the cards built by
 * CreateUserCardFromReward. Story played state is read from and appended to
 * UserService.StoredData.story.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Service;
using Quanonia;
using UniRx;
using I2.Loc;

namespace Assets.Scripts.Application
{
	// Cache関連
	public partial class MasterUtil
	{
		public static List<Puzzle> GetPuzzleListFromStageId(long stageId)
		{
			// Collects the puzzles of every round whose stage_id matches, in master list order. A
			// puzzle id with no master row adds a null entry rather than being skipped.
			List<Puzzle> num = new List<Puzzle>();
			List<Round> rounds = MasterCacher.Instance.GetMaster<Round>();
			for (int i = 0; i < rounds.Count; ++i)
			{
				if (rounds[i].stage_id == stageId) num.Add(GetPuzzle(rounds[i].puzzle_id));
			}
			return num;
		}

		/// <summary>
		/// Memoizes by puzzle id in the per-type cache, creating the inner dictionary for Puzzle on
		/// first use. A miss stores the FirstOrDefault result even when it is null, so an unknown
		/// id keeps returning null without rescanning the master.
		/// </summary>
		public static Puzzle GetPuzzle(long id)
		{
			Type t = typeof(Puzzle);
			if (!cache.ContainsKey(t))
			{
				cache.Add(t, new Dictionary<long, ProtoBuf.IExtensible>());
			}
			if (!cache[t].ContainsKey(id))
			{
				cache[t].Add(id,MasterCacher.Instance.GetMaster<Puzzle>().FirstOrDefault(arg => arg.id == id));
			}
			return cache[t][id] as Puzzle;
		}

		public static Quest GetQuestFromChapter(Chapter chapter)
		{
			return MasterCacher.Instance.GetMaster<Quest>().Find(arg => arg.id == chapter.quest_id);
		}

		public static Chapter GetChapterFromStage(Stage stage)
		{
			return MasterCacher.Instance.GetMaster<Chapter>().Find(obj => obj.id == stage.chapter_id);
		}

		public static Round GetRoundFromStageAndPuzzle(Stage stage, Puzzle puzzle)
		{
			return MasterCacher.Instance.GetMaster<Round>().FirstOrDefault(arg => arg.stage_id == stage.id && arg.puzzle_id == puzzle.id);
		}

		/// <summary>
		/// Uses the same per-type memoization as GetPuzzle, keyed by the round's popratio_id rather
		/// than by a PopRatio row, so rounds sharing a popratio_id share one cached entry,
		/// including a cached null.
		/// </summary>
		public static PopRatio GetPopRatioFromRound(Round round)
		{
			Type t = typeof(PopRatio);
			if (!cache.ContainsKey(t))
			{
				cache.Add(t, new Dictionary<long, ProtoBuf.IExtensible>());
			}
			if (!cache[t].ContainsKey(round.popratio_id))
			{
				cache[t].Add(round.popratio_id, MasterCacher.Instance.GetMaster<PopRatio>().FirstOrDefault(arg => arg.id == round.popratio_id));
			}
			return cache[t][round.popratio_id] as PopRatio;
		}

		public static Stage GetStageFromRound(Round round)
		{
			return MasterCacher.Instance.GetMaster<Stage>().Find(obj => obj.id == round.stage_id);
		}

		/// <summary>
		/// Gives the zero-based position of a round inside its stage by counting that stage's
		/// rounds with a smaller id. For example, if a stage's rounds have ids 10, 12 and 15, round
		/// 15 yields 2 and round 10 yields 0.
		/// </summary>
		public static int GetRoundIndexAtStage(Stage stage, Round round)
		{
			return MasterCacher.Instance.GetMaster<Round>().Where(arg => arg.stage_id == stage.id).Count(arg => arg.id < round.id);
		}

		public static Stage GetUnlockTargetStageFromStage(Stage stage)
		{
			return MasterCacher.Instance.GetMaster<Stage>().Find(arg => arg.unlock_stage_id == stage.id);
		}

		public static ClearRewardContents GetClearRewards()
		{
			var ret = new ClearRewardContents();
			return ret;
		}

		public static Reward GetChapterClearRewardFromStage(Stage stage)
		{
			Chapter chapter = GetChapterFromStage(stage);
			return MasterCacher.Instance.GetMaster<Reward>().Find(arg => arg.id == chapter.complete_reward_id);
		}

		public static Reward GetPerferctClearRewardFromStage(Stage stage)
		{
			Chapter chapter = GetChapterFromStage(stage);
			return MasterCacher.Instance.GetMaster<Reward>().Find(arg => arg.id == chapter.perfect_reward_id);
		} 

		public static long GetChapterIdFromIndex(int index)
		{
			var masterChapter = MasterCacher.Instance.GetMaster<Chapter>().ToArray();
			// An index at or past the chapter count is logged, and 0 is returned in place of a
			// chapter id.
			if (masterChapter.Length <= index)
			{
				UnityEngine.Debug.LogError("Invalid Chapter Index Detected=" + index);
				return 0;
			}
			return masterChapter[index].id;		
		}

		public static MissionType ConvertMissionType(long value)
		{
			// Enum.ToObject accepts values that have no named MissionType member, so such values
			// are converted and cached too.
			if (!missionTypeCache.ContainsKey(value))
			{
				missionTypeCache.Add(value, (MissionType)Enum.ToObject(typeof(MissionType), value));
			}
			return missionTypeCache[value];
		}

		public static string GetMissionLimitStringFromStage(Stage stage)
		{
			// First throws when the stage has no puzzles. Only the first puzzle's limit settings
			// are used for the label.
			Puzzle puzzle = GetPuzzleListFromStage(stage).First();
			var str = string.Empty;
			// limit_type 0 selects the "LabelTrouble" term and any other value selects
			// "LabelClearInTime". The translated text is then used as a format string whose {0}
			// receives limit_count.
			LocalizationManager.TryGetTermTranslation(puzzle.limit_type == 0 ? "LabelTrouble" : "LabelClearInTime", out str);
			return string.Format(str, puzzle.limit_count);
		}

		public static string GetMissionLimitStringFromEncoreStage(EncoreStage encoreStage)
		{
			// The encore stage's own id is used as the stage id to find rounds, and First throws
			// if no round references it.
			Puzzle puzzle = GetPuzzleListFromStageId(encoreStage.id).First();
			var str = ScriptLocalization.Get("LabelEncoreClearInTime");
			return string.Format(str, puzzle.limit_count);
		}

		public static List<string> GetInitialResourceNames()
		{
			return MasterCacher.Instance.GetMaster<ResourceInitial>().Select(m => m.name).ToList();
		}

		// Reward関連
		private static void RefreshRewardMasterCache()
		{
			// Replaces the whole reward cacher under the same lock that GetRewardMasterCacher
			// takes, so a reader gets either the old instance or the new one.
			lock (rewardMasterCacheLock)
			{
				rewardMasterCacher = new RewardMasterCacher();
			}
		}

		private static IObservable<Unit> RefreshRewardMasterCacheAsync()
		{
			// Wraps the refresh in an observable so callers can subscribe to completion instead of
			// running it inline.
			return Observable.ExecuteAsync(RefreshRewardMasterCache, true);
		}

		private static RewardMasterCacher GetRewardMasterCacher()
		{
			lock (rewardMasterCacheLock)
			{
				// Builds the cacher on first access inside the lock, so concurrent first callers
				// share one instance.
				return rewardMasterCacher ?? (rewardMasterCacher = new RewardMasterCacher());
			}
		}

		public static Reward GetRewardFromId(long id)
		{
			return GetRewardMasterCacher().GetSingleById(id);
		}

		public static Reward GetRewardFromGoods(Proto.Goods goods)
		{
			// Matches on reward_id rather than id, and First throws when no reward row matches the
			// goods.
			return MasterCacher.Instance.GetMaster<Reward>().First(arg => arg.reward_id == goods.reward_id);
		}

		public static Reward GetRewardFromEpReward(Proto.EpReward epReward)
		{
			// Same reward_id match as GetRewardFromGoods, taken from the nested reward of the EP
			// reward.
			return MasterCacher.Instance.GetMaster<Reward>().First(arg => arg.reward_id == epReward.reward.reward_id);
		}

		public static IEnumerable<Reward> GetRewardsFromId(long id)
		{
			return GetRewardMasterCacher().GetMultipleById(id);
		}

		public static IEnumerable<Reward> GetRewardsFromTypeAndId(RewardType type, long rewardId)
		{
			return GetRewardMasterCacher().GetByTypeAndRewardId(type, rewardId);
		}

		// Card関連
		public static Dorvatro.Card CreateUserCardFromReward(Reward reward)
		{
			// A null reward yields null before any cacher access.
			if (reward == null)
			{
				return null;
			}
			// A card earlier stored under this reward id is returned at once. This check runs
			// before the type check and before any clamping, so later changes to the reward row
			// are not reapplied.
			var card = GetRewardMasterCacher().GetUserCardById(reward.id);
			if (card != null)
			{
				return card;
			}

			// Only rewards of type Card can become a card; any other type yields null.
			if (reward.type != (long)RewardType.Card)
			{
				return null;
			}

			var masterCard = MasterUtil.GetCardMaster(reward.reward_id);
			if (masterCard == null)
			{
				return null;
			}
			var cardPropertyID = reward.property_id;
			// When the reward names no property, the card's default property from
			// GetCardPropertyFromCard is used. If none exists the id stays 0, which sends the code
			// to the no-property branch below.
			if (cardPropertyID <= 0)
			{
				var cp = MasterUtil.GetCardPropertyFromCard(masterCard);
				cardPropertyID = cp != null ? cp.id : 0;
			}

			// 限界突破ランク(0～)
			var limitbreakRank = reward.limitbreak_rank;
			// Limit break rank is clamped to 0 through 4; for example, 7 becomes 4 and -1 becomes
			// 0.
			if (limitbreakRank < 0)
			{
				limitbreakRank = 0;
			}
			else if (limitbreakRank > 4)
			{
				limitbreakRank = 4;
			}
			// アクティブスキルレベル(1～)
			var cardSkillLevel = reward.card_skill_level;
			// Skill level is clamped to 0 through 5 here. The property branch below raises it to
			// at least 1, and the other paths force it to 0.
			if (cardSkillLevel < 0)
			{
				cardSkillLevel = 0;
			}
			else if (cardSkillLevel > 5)
			{
				cardSkillLevel = 5;
			}
			// アクティブスキルの経験値
			long skillExp = 0;

			// 限界突破 /カードレベル上限
			long maxLevel = 1;
			if (cardPropertyID > 0)
			{
				var cardData = MasterUtil.GetCardProperty(cardPropertyID);
				// A property that is missing or belongs to a different card invalidates the whole
				// reward, so null is returned instead of a mismatched card.
				if (cardData == null || cardData.card_id != masterCard.id)
				{
					return null;
				}

				if (cardSkillLevel < 1)
				{
					cardSkillLevel = 1;
				}
				// Skill experience is derived from the already clamped level, so it is consistent
				// with the stored active_skill_level.
				skillExp = MasterUtil.GetActiveSkillExpFromLevel(cardData, cardSkillLevel);

				var masterMaxLevel = MasterUtil.GetCardMaxLevel(masterCard);
				if (masterMaxLevel == null)
				{
					return null;
				}
				else
				{
					// The level cap depends on the clamped limit break rank and on whether the
					// property has any awakening type other than None.
					maxLevel = MasterUtil.CalcCardMaxLevel(masterMaxLevel, limitbreakRank, (cardData.awakening_type != (long)CardAwakening.None));
				}

				// ここだけ奇妙だがノブナガの侍の挙動確認で変更を入れる
				// マスター上でスキルがないけどスキルの値が変わっていく状態はもう嫌だ
				if (cardData.active_skill_id == 0)
				{
					// Zeroing both values after the experience lookup overrides the level raised
					// to 1 above.
					cardSkillLevel = 0;
					skillExp = 0;
				}
			}
			else
			{
				// Without a property there is no skill data, and maxLevel stays 1.
				cardSkillLevel = 0;
				skillExp = 0;
			}

			var cardLevel = reward.card_level;
			// Card level is clamped to 1 through maxLevel. For example, a reward level of 80 with
			// a cap of 60 becomes 60, and with no property any level becomes 1.
			if (cardLevel < 1)
			{
				cardLevel = 1;
			}
			else if (cardLevel > maxLevel)
			{
				cardLevel = maxLevel;
			}
			// Experience is computed from the clamped level, so exp and level always agree.
			var exp = MasterUtil.GetCardExpFromLevel(masterCard, cardLevel);

			var storedCard = new Dorvatro.Card
			{
				id = 0,//仮付与してるだけなので
				uid = UserService.User.uid,
				card_id = masterCard.id,
				card_property_id = cardPropertyID,
				exp = exp,
				level = cardLevel,
				level_awake = 0,
				active_skill_level = cardSkillLevel,
				active_skill_exp = skillExp,
				limitbreak_rank = limitbreakRank,
				awake_priority = 1,   // 1固定
				kirameki = 0,
				tokimeki = 0,
				interlude_voice1 = reward.interlude_voice1,
				interlude_voice2 = reward.interlude_voice2,
				interlude_voice3 = reward.interlude_voice3,
				interlude_voice4 = reward.interlude_voice4,
				interlude_voice5 = reward.interlude_voice5,
				protect = 0,
				resource_idx = 1,
			};

			// The built card is stored under the reward's id, which is the key the early lookup at
			// the top of this method reads.
			GetRewardMasterCacher().SetUserCardById(reward.id, storedCard);

			return storedCard;
		}

		public static Dorvatro.Card CreateUserCardFromReward(long rewardId)
		{
			// Resolves the id through the reward cacher first. An unknown id reaches the overload
			// as null and yields null.
			return CreateUserCardFromReward(GetRewardFromId(rewardId));
		}

		// Season関連
		public static Season GetCurrentSeason(DateTime now)
		{
			// Returns the first season whose open and close dates contain the given time, or null
			// when no season does.
			return MasterCacher.Instance.GetMaster<Season>().Find(m => AppTimeUtil.IsInDateRange(now, m.open_date, m.close_date));
		}

		public static Season GetSeason(long masterSeasonID)
		{
			return MasterCacher.Instance.GetMaster<Season>().FirstOrDefault(m => m.id == masterSeasonID);
		}

		// Shop関連
		private static IEnumerable<Shop> GetAllShopItems()
		{
			return MasterCacher.Instance.GetMaster<Shop>();
		}

		public static IEnumerable<Shop> GetAllDirectMoneyShopContents()
		{			
			// Keeps rows with type 1 and pay 8. The two sibling methods below differ only in the
			// type and pay codes they keep.
			return GetAllShopItems().Where(x => x.type == 1).Where(x => x.pay == 8);
		}

		public static IEnumerable<Shop> GetAllDiamondShopContents()
		{
			return GetAllShopItems().Where(x => x.type == 1).Where(x => x.pay == 3);
		}

		public static IEnumerable<Shop> GetAllKakeraShopContents()
		{
			return GetAllShopItems().Where(x => x.type == 2).Where(x => x.pay == 7);
		}

		public static Shop GetShopItem(long id)
		{
			return MasterCacher.Instance.GetMaster<Shop>().Find(d => d.id == id);
		}

		public static Dictionary<long, List<Shop>> GetAllCoinShopWithGroup()
		{
			var ret = new Dictionary<long, List<Shop>>();
			// Group keys come from every shop row regardless of type or pay. A group with no
			// matching rows therefore maps to an empty list, and the master list is refiltered
			// once per group.
			foreach (var groupid in GetAllShopItems().Select(x => x.group_id).Distinct().ToList())
			{
				ret.Add(groupid,GetAllShopItems().Where(x => x.type == 3 || x.type == 1).Where(x => x.pay == 8).Where(x => x.group_id == groupid).ToList());
			}
			
			return ret;
		}

		// Stroy関連
		public static List<Quanonia.Story> GetStoryList()
		{
			return MasterCacher.Instance.GetMaster<Quanonia.Story>();
		}

		public static List<StoryGroup> GetStoryGroupList()
		{
			return MasterCacher.Instance.GetMaster<StoryGroup>();
		}

		public static Quanonia.Story GetStory(long storyId)
		{
			return GetStoryList().FirstOrDefault(story => story.id == storyId);
		}

		public static StoryGroup GetStoryGroup(long groupStoryID)
		{
			return GetStoryGroupList().FirstOrDefault(story => story.id == groupStoryID);
		} 

		public static StoryGroup GetStoryGroupFromKeyCardID(long masterCardID)
		{
			return GetStoryGroupList().FirstOrDefault(story => story.card_id == masterCardID);
		} 

		/// <summary>
		/// Stories are matched on both story_type and target_id. The meaning of target_id depends
		/// on the type, such as a group, member, card or stage id in the wrappers below.
		/// </summary>
		public static List<Quanonia.Story> GetStoryList(StoryType type, long targetId)
		{
			return GetStoryList()
				.Where(story => story.story_type == (int) type)
				.Where(story => story.target_id == targetId).ToList();
		}

		public static List<Quanonia.Story> GetEventStoryList(long featureId)
		{
			return GetStoryList()
				.Where(story => story.feature_id == featureId).ToList();
		}

		/// <summary>
		/// 未視聴のイベントストーリーを取得する
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static Quanonia.Story GetNotPlayEventStory(Feature feature)
		{
			// An event's prologue is the Event story with target_id 1 and its epilogue the one
			// with target_id 2, both looked up by feature id.
			var prologue = GetEventStoryPrologue(feature.id);
			var epilogue = GetEventStoryEpilogue(feature.id);

			// Both stories must exist even when only the prologue would be shown; otherwise the
			// call logs an error and returns null.
			if (prologue == null || epilogue == null)
			{
				UnityEngine.Debug.LogError("Feature prologue or epilogue is null");
				return null;
			}

			// The prologue takes priority: until it is played, the epilogue is never offered.
			if (!IsPlayedStory(prologue))
			{
				return prologue;
			}

			// The epilogue is offered only while the feature is in its Result term and has not
			// been played yet.
			if (GetFeatureTerm(feature, AppTimeUtil.Now) == FeatureTerm.Result && !IsPlayedStory(epilogue))
			{
				return epilogue;
			}

			return null;
		}

		public static Quanonia.Story GetEventStoryPrologue(long featureId)
		{
			return GetStoryList().FirstOrDefault(story => story.feature_id == featureId && story.story_type == (int)StoryType.Event && story.target_id == 1);
		}

		public static Quanonia.Story GetEventStoryEpilogue(long featureId)
		{
			return GetStoryList().FirstOrDefault(story => story.feature_id == featureId && story.story_type == (int)StoryType.Event && story.target_id == 2);
		}

		public static List<Quanonia.Story> GetStoryListFromGroupId(long groupId)
		{
			return GetStoryList(StoryType.Group, groupId);
		}

		public static List<Quanonia.Story> GetStoryListFromMemberId(long memberId)
		{
			return GetStoryList(StoryType.Member, memberId);
		}

		/// <summary>
		/// カードIDからカード完結編のストーリー一覧を取得する
		/// </summary>
		/// <param name="cardId"></param>
		/// <returns></returns>
		public static List<Quanonia.Story> GetStoryListFromCardId(long cardId)
		{
			return GetStoryList(StoryType.Card, cardId);
		}

		public static List<Quanonia.Story> GetStoryListFromStageId(long stageId, bool isBefore)
		{
			return GetStoryList(isBefore ? StoryType.PuzzleBefore : StoryType.PuzzleAfter, stageId);
		}

		/// <summary>
		/// Returns both before and after stories of the stage, in master order, unlike the overload
		/// that picks one of the two types.
		/// </summary>
		public static List<Quanonia.Story> GetStoryListFromStageId(long stageId)
		{
			return GetStoryList()
				.Where(story => story.story_type == (int) StoryType.PuzzleBefore || story.story_type == (int)StoryType.PuzzleAfter)
				.Where(story => story.target_id == stageId).ToList();
		}

		public static List<Quanonia.Story> GetStoryListFromMediaId(long mediaId)
		{
			return GetStoryList()
				.Where(story => story.media_id == mediaId).ToList();
		}

		public static List<Quanonia.Story> GetStoryListFromMediaId(StoryMediaType type, long mediaId)
		{
			return GetStoryList()
				.Where(story => story.media_type == (int) type)
				.Where(story => story.media_id == mediaId).ToList();
		}

		/// <summary>
		/// マスターに所属しないステージIDでも問題ない
		/// そのステージに紐づくストーリーがあるかどうかを調べる
		/// </summary>
		/// <param name="stageId"></param>
		/// <returns></returns>
		public static bool IsExistStoryFromStageId(long stageId)
		{
			// Scans only story master rows, so any stage id works, including ids with no stage
			// row.
			return GetStoryList().Exists(story =>
				(story.story_type == (int) StoryType.PuzzleBefore || story.story_type == (int) StoryType.PuzzleAfter) &&
				story.target_id == stageId);
		}

		public static bool IsExistStoryFromStageId(long stageId, StoryMediaType mediaType)
		{
			return GetStoryList().Exists(story =>
				(story.story_type == (int)StoryType.PuzzleBefore || story.story_type == (int)StoryType.PuzzleAfter) &&
				story.target_id == stageId && story.media_type == (int) mediaType);
		}

		public static StoryMediaType GetStoryMediaType(long storyId)
		{
			var story = GetStory(storyId);
			if (story == null)
			{
				// Unknown story ids map to StoryMediaType.Unknown instead of throwing.
				return StoryMediaType.Unknown;
			}

			return (StoryMediaType) story.media_type;
		}

		public static bool IsPlayedStory(Quanonia.Story story)
		{
			// A story counts as played when any stored record has its story id, whatever that
			// record's uid is.
			return UserService.StoredData.story.Find(d => d.story_id == story.id) != null;
		}

		public static bool IsPlayedStory(Dorvatro.Card card, Quanonia.Story story)
		{
			// Compares the stored record's uid field with the card's id, so a record matches only
			// when its uid holds that card's id.
			return UserService.StoredData.story.Find(d => d.story_id == story.id && d.uid == card.id) != null;
		}

		public static void PlayStory(Quanonia.Story story)
		{
			// Skipping an already played story keeps at most one record per story id. The new
			// record carries status 1 and no uid.
			if (IsPlayedStory(story))
			{
				return;
			}
			UserService.StoredData.story.Add(new Dorvatro.Story {story_id = story.id, status = 1});
		}

		public static int GetAllStoryNum()
		{
			// Counts the story and story group master rows together.
			return GetStoryList().Count + GetStoryGroupList().Count;
		}

		public static int GetMediaTypeStoryNum(StoryMediaType mediaType)
		{
			return GetStoryList().Count(story => story.media_type == (int) mediaType);
		}

		// Tutorial関連
		public static List<Quanonia.Tutorial> GetTutorialList()
		{
			// Sorted by step on every call. First and Last in the callers below throw when the
			// tutorial master is empty.
			return MasterCacher.Instance.GetMaster<Quanonia.Tutorial>().OrderBy(s => s.step).ToList();
		}

		public static Quanonia.Tutorial GetFirstTutorial()
		{
			return GetTutorialList().First();
		}

		public static Quanonia.Tutorial GetLastTutorial()
		{
			return GetTutorialList().Last();
		}

		public static Quanonia.Tutorial GetNextTutorial(long step)
		{
			List<Quanonia.Tutorial> tutorialList = GetTutorialList();

			// With steps 10, 20 and 30, step 20 gives 30 and step 30 gives 30 again because the
			// last tutorial has no successor. An unknown step such as 25 is logged and also gives
			// the last tutorial.
			int currentIndex = tutorialList.FindIndex(m => m.step == step);
			if (currentIndex == -1)
			{
				UnityEngine.Debug.LogErrorFormat("invalid tutorial step:{0}", step);
				return tutorialList[tutorialList.Count - 1];
			}
			if (currentIndex < tutorialList.Count - 1)
			{
				return tutorialList[currentIndex + 1];
			}
			return tutorialList[currentIndex];
		}

		/// <summary>
		/// チュートリアルの最終章かどうか
		/// </summary>
		/// <returns><c>true</c> if is last tutorial step; otherwise, <c>false</c>.</returns>
		/// <param name="step">Step.</param>
		public static bool IsLastTutorialStep(long step)
		{
			// Any step at or beyond the highest master step counts as last, including steps
			// missing from the master.
			return step >= MasterUtil.GetLastTutorial().step;
		}

		public static Quanonia.Tutorial GetTutorialByTitle(TutorialTitle title)
		{
			// Passes the enum member name, so a tutorial is found only when its title equals that
			// name exactly.
			return GetTutorialByTitle(title.ToString());
		}

		public static Quanonia.Tutorial GetTutorialByTitle(string title)
		{
			return GetTutorialList().Find(m => m.title == title);
		}

		// Version関連
		public static List<Quanonia.Version> GetVersionList()
		{
			return MasterCacher.Instance.GetMaster<Quanonia.Version>();
		}

		public static Quanonia.Version GetVersion(string platform)
		{
			return GetVersionList().FirstOrDefault(version => version.platform == platform);
		}

		/// <summary>
		/// 現在のプラットフォームのバージョンを取得
		/// </summary>
		/// <returns>The version.</returns>
		public static Quanonia.Version GetVersion()
		{
			return GetVersion(Platform.Name);
		}

		/// <summary>
		/// バージョン生成
		/// </summary>
		/// <returns>The version.</returns>
		public static string GenerateVersion()
		{
			Quanonia.Version version = MasterUtil.GetVersion();
			// Joins the application, master and resource fields of the current platform's row with
			// dots. "0.0.0" is used when the platform has no row.
			string generated = version != null
				? string.Format("{0}.{1}.{2}", version.application, version.master, version.resource)
				: "0.0.0";

			return generated;
		}

		// VIP関連
		public static List<ItemVip> GetItemVipList(long itemId, VipItemType type)
		{
			return MasterCacher.Instance.GetMaster<ItemVip>().Where(d => d.item_id == itemId && d.type == (int) type).ToList();
		}

		/// <summary>
		/// 有効期限が切れているかどうか判定
		/// </summary>
		/// <returns><c>true</c>, if vip expired was ised, <c>false</c> otherwise.</returns>
		/// <param name="vip">Vip.</param>
		public static bool IsVipExpired(Dorvatro.Vip vip)
		{
			// A VIP counts as expired when neither its current item nor any queued item is still
			// usable.
			return 0 == MasterUtil.GetAvaiableVipItemId(vip);
		}

		/// <summary>
		/// 指定したタイプのVIPアイテムのうち、最も効果が高められるものを取得
		/// 無料会員の効果など入れない
		/// </summary>
		/// <returns>The effective vip item by type.</returns>
		/// <param name="vipList">Vip list.</param>
		/// <param name="type">Type.</param>
		public static long MostEffectiveVipItemByType(List<Dorvatro.Vip> vipList, VipItemType type)
		{
			// The running value starts at 0, so an empty list, expired memberships or items with
			// no row of this type all yield 0.
			var itemValue = 0L;
			foreach (var vip in vipList)
			{
				var itemId = MasterUtil.GetAvaiableVipItemId(vip);
				if (itemId == 0)
				{
					continue;
				} 

				var x = MasterUtil.GetItemVipList(itemId, type);
				if (x.Count == 0)
				{
					continue;
				}

				foreach (var y in x)
				{
					// Up-type rows keep the largest value seen. Down-type rows replace the running
					// value only when smaller than it, and rows of any other type are ignored. For
					// example, up-type values 10 and 30 give 30.
					if (IsVipTypeUp(y))
					{
						if (y.value > itemValue)
						{
							itemValue = y.value;
						}
					}
					else if (IsVipTypeDown(y))
					{
						if (y.value < itemValue)
						{
							itemValue = y.value;
						}
					}
				}
			}
			return itemValue;
		}

		/// <summary>
		/// 使用可能なVIPアイテムIDの取得
		/// </summary>
		/// <returns>The avaiable vip item identifier.</returns>
		/// <param name="vip">Vip.</param>
		public static long GetAvaiableVipItemId(Dorvatro.Vip vip)
		{
			// While the current membership has not reached its expiry date, its item id is
			// returned without reading the queue.
			if (AppTimeUtil.IsPrevious(AppTimeUtil.Now, vip.expire_date))
			{
				// 現在有効なやつを返す
				return vip.item_id;
			}

			// 現在有効なやつがなければ、キューをチェック
			if (vip.item_id_queue.Length == 0)
			{
				return 0;
			}

			// The queue is a comma-separated list of item ids that are consumed in order after the
			// current expiry date.
			var items = vip.item_id_queue.Split(',');
			DateTime lastExpireDate;
			if (!DateTime.TryParse(vip.expire_date, out lastExpireDate))
			{
				UnityEngine.Debug.LogErrorFormat("parse failed a:{0}", vip.expire_date);
				return 0;
			}
			var calcDate = lastExpireDate;

			foreach (var item in items)
			{
				// Convert.ToInt64 throws on a non-numeric queue entry.
				var itemId = Convert.ToInt64(item);
				var m = MasterUtil.GetItemFromId(itemId);
				// Any queued id that is missing or is not a VipMember item stops the scan with 0,
				// even if later entries are valid.
				if (m == null || (ItemType) m.type != ItemType.VipMember)
				{
					UnityEngine.Debug.LogErrorFormat("Not a vip item {0}", itemId);
					return 0;
				}
				// Each queued item extends the running end date by its duration. For example,
				// expiry ten days ago with durations 7 and 30 gives an end three days ago and then
				// one 27 days ahead, so the second item's id is returned.
				calcDate = calcDate.AddDays(m.duration);
				if (calcDate > AppTimeUtil.Now)
				{
					return m.id;
				}
			}

			// Reached when every queued duration has already run out before now.
			return 0;
		}
	}
}
