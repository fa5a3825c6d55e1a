/*
 * Answers game questions from master data held by the singleton MasterCacher: whether a chapter or
 * stage can be played, which rank a score percent earns, what a login bonus day grants, how far a
 * player is through a level, and which time-dependent constant applies now. Chapter checks combine
 * the publish window, cleared prerequisite chapters from LiveLessonService and the weekday and
 * time-of-day schedule. Stage rank thresholds are built from Constant rows through
 * StagePercentRankConstantKeys and GetConstantValue. Member, Round and Stage lookups by id are
 * memoized in the shared cache dictionary, keyed first by type and then by id.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Quanonia;
using Pmisc;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Bonus;
using ProtoBuf;

namespace Assets.Scripts.Application
{
	public partial class MasterUtil
	{
		/// <summary>
		/// Runs the publish, unlock and opening checks in that order and returns false at the first
		/// one that fails, so later checks are skipped.
		/// </summary>
		public static bool IsChapterSelectable(Chapter chapter)
		{
			if (!Assets.Scripts.Application.MasterUtil.IsChapterPublish(chapter))
			{
				return false;
			}
			if (!Assets.Scripts.Application.MasterUtil.IsChapterUnlock(chapter))
			{
				return false;
			}
			if (!Assets.Scripts.Application.MasterUtil.IsChapterOpened(chapter))
			{
				return false;
			}
			return true;
		}

		public static bool IsChapterPublish(Chapter chapter)
		{
			// The window test is left to DateTimeUtil.CheckPublish; this check starts from
			// publish_date, while IsChapterOpened starts from open_date against the same
			// close_date.
			DateTime now = Assets.Scripts.Application.AppTimeUtil.Now;
			if (!Assets.Scripts.Application.DateTimeUtil.CheckPublish(chapter.publish_date, chapter.close_date, now))
			{
				return false;
			}
			return true;
		}

		public static bool IsChapterUnlock(Chapter chapter)
		{
			// A null or empty prerequisite string means the chapter has no prerequisites.
			if (string.IsNullOrEmpty(chapter.unlock_chapter_ids))
			{
				return true;
			}
			// Ids are comma separated; an empty entry, such as one left by a trailing comma, makes
			// Convert.ToInt64 throw instead of returning false.
			string[] unlockChapterIds = chapter.unlock_chapter_ids.Split(",".ToArray());
			foreach (string text in unlockChapterIds)
			{
				long num = System.Convert.ToInt64(text);
				// Ids of zero or less are skipped. For "12,0,15", chapters 12 and 15 must both be
				// cleared.
				if (num > 0)
				{
					bool flag = Assets.Scripts.Application.Service.LiveLessonService.IsChapterCleard(num);
					if (!flag)
					{
						return false;
					}
				}
			}
			return true;
		}

		public static bool IsChapterOpened(Chapter chapter)
		{
			DateTime now = Assets.Scripts.Application.AppTimeUtil.Now;
			// The seven weekday flags go to the overload of CheckPublish that also checks the day
			// of the week.
			if (!Assets.Scripts.Application.DateTimeUtil.CheckPublish(chapter.open_date, chapter.close_date, chapter.sunday, chapter.monday, chapter.tuesday, chapter.wednesday, chapter.thursday, chapter.friday, chapter.saturday, now))
			{
				return false;
			}
			// A chapter with term rows is open only while at least one term covers the current
			// time of day; a chapter without terms has no daily limit.
			List<Quanonia.ChapterTerm> chapterTermList = Assets.Scripts.Application.MasterUtil.GetChapterTermList(chapter.id);
			if (chapterTermList.Any())
			{
				return chapterTermList.Any((Quanonia.ChapterTerm term) => Assets.Scripts.Application.DateTimeUtil.CheckPublish(term.open_time, term.close_time, now.TimeOfDay));
			}
			return true;
		}

		/// <summary>
		/// Returns null, never an empty list, when there is no chapter or no prerequisite string.
		/// Unlike IsChapterUnlock, zero ids are kept in the list.
		/// </summary>
		public static List<long> GetChapterUnlockChapterIds(Chapter chapter)
		{
			if (chapter == null)
			{
				return null;
			}
			if (string.IsNullOrEmpty(chapter.unlock_chapter_ids))
			{
				return null;
			}
			string[] source = chapter.unlock_chapter_ids.Split(",".ToArray());
			List<long> list = source.Select((Func<string, long>)System.Convert.ToInt64).ToList();
			if (list == null)
			{
				return null;
			}
			if (list.Count == 0)
			{
				return null;
			}
			return list;
		}

		private static List<long> GetChapterUnlockChapterIds(long chapterId)
		{
			return Assets.Scripts.Application.MasterUtil.GetChapterUnlockChapterIds(Assets.Scripts.Application.MasterUtil.GetChapter(chapterId));
		}

		/// <summary>
		/// Returns a previous chapter only when the chapter has exactly one prerequisite. It
		/// returns null when there are none or several.
		/// </summary>
		public static Chapter GetPrevChapterIfSingle(long chapterId)
		{
			List<long> chapterUnlockChapterIds = Assets.Scripts.Application.MasterUtil.GetChapterUnlockChapterIds(chapterId);
			if (chapterUnlockChapterIds == null)
			{
				return null;
			}
			if (chapterUnlockChapterIds.Count() > 1)
			{
				return null;
			}
			long chapterId2 = chapterUnlockChapterIds.First();
			return Assets.Scripts.Application.MasterUtil.GetChapter(chapterId2);
		}

		/// <summary>
		/// Searches the chapters of the same quest for the first one whose prerequisite list is
		/// exactly this chapter. Contains plus Count &lt;= 1 means a single entry, so the result
		/// depends on the order GetChapterList returns.
		/// </summary>
		public static Chapter GetNextChapterIfSingle(long chapterId)
		{
			Chapter chapter = Assets.Scripts.Application.MasterUtil.GetChapter(chapterId);
			if (chapter == null)
			{
				return null;
			}
			List<Chapter> chapterList = Assets.Scripts.Application.MasterUtil.GetChapterList(chapter.quest_id);
			return chapterList.FirstOrDefault(delegate(Chapter c)
			{
				List<long> chapterUnlockChapterIds = Assets.Scripts.Application.MasterUtil.GetChapterUnlockChapterIds(c);
				if (chapterUnlockChapterIds == null)
				{
					return false;
				}
				return chapterUnlockChapterIds.Contains(chapter.id) && chapterUnlockChapterIds.Count() <= 1;
			});
		}

		/// <summary>
		/// Shows only the largest unit. 1 day 5 hours gives the day text with 1, 2 hours 30 minutes
		/// gives the hour text with 2 and 30, and 45 seconds gives the minute text with 1. isEnd
		/// chooses between the "until end" and "until start" keys.
		/// </summary>
		public static string GetTimeSpanString(TimeSpan timeSpan, bool isEnd)
		{
            string result;
			if (timeSpan.Days > 0)
			{
				string key = (!isEnd) ? "LiveLesson/LabelUntilTheStartOfDays" : "LiveLesson/LabelUntilTheEndOfDays";
				result = string.Format(I2.Loc.ScriptLocalization.Get(key), timeSpan.Days);
			}
			else if (timeSpan.Hours > 0)
			{
				string key2 = (!isEnd) ? "LiveLesson/LabelUntilTheStartOfHours" : "LiveLesson/LabelUntilTheEndOfHours";
				result = string.Format(I2.Loc.ScriptLocalization.Get(key2), timeSpan.Hours, timeSpan.Minutes);
			}
			else
			{
				string key3 = (!isEnd) ? "LiveLesson/LabelUntilTheStartOfMinutes" : "LiveLesson/LabelUntilTheEndOfMinutes";
				// Clamps to 1 so a span under a minute never shows as zero minutes.
				int val = Mathf.Max(timeSpan.Minutes, 1);
				result = string.Format(I2.Loc.ScriptLocalization.Get(key3), val);
			}
			return result;
		}

		/// <summary>
		/// Uses floored total minutes, so hours are folded into the minute count. 125 seconds gives
		/// 2 minutes and 5 seconds.
		/// </summary>
		public static string GetTimeSpanSecondsString(TimeSpan timeSpan)
		{
			string result;
			int num = Mathf.FloorToInt((float)timeSpan.TotalMinutes);
			if (num > 0)
			{
				result = string.Format(I2.Loc.ScriptLocalization.Get("LiveLesson/LabelUntilMinutesSeconds"), num, timeSpan.Seconds);
			}
			else
			{
				// Below one minute only floored total seconds are shown, with 0 as an extra format
				// argument. Mathf.Max over one element returns that element.
				result = string.Format(I2.Loc.ScriptLocalization.Get("LiveLesson/LabelUntilSeconds"), Mathf.Max(new int[1]
				{
					Mathf.FloorToInt((float)timeSpan.TotalSeconds)
				}), 0);
			}
			return result;
		}

		public static List<Stage> GetStageList()
		{
			return Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Stage>();
		}

		/// <summary>
		/// Keeps master order, and the serial-number methods below depend on that order.
		/// </summary>
		public static List<Stage> GetStageList(long chapterId)
		{
			return (from stage in Assets.Scripts.Application.MasterUtil.GetStageList()
			where stage.chapter_id == chapterId
			select stage).ToList();
		}

		public static bool IsExistStageId(long stageId)
		{
			return Assets.Scripts.Application.MasterUtil.GetStageList().Exists((Quanonia.Stage stage) => stage.id == stageId);
		}

		public static Stage GetStage(long stageId)
		{
			return Assets.Scripts.Application.MasterUtil.GetStageList().FirstOrDefault((Quanonia.Stage stage) => stage.id == stageId);
		}

		/// <summary>
		/// Uses the same chapter filter as GetStageList(chapterId); GetStageUnlockedList builds on
		/// it.
		/// </summary>
		public static List<Stage> GetStageCurrentList(long chapterId)
		{
			return (from stage in Assets.Scripts.Application.MasterUtil.GetStageList()
			where stage.chapter_id == chapterId
			select stage).ToList();
		}

		/// <summary>
		/// Only stages with type 0 are counted here, which is the set the AllStage secret condition
		/// checks.
		/// </summary>
		public static List<Stage> GetNormalStageList(long chapterId)
		{
			return (from stage in Assets.Scripts.Application.MasterUtil.GetStageList(chapterId)
			where stage.type == 0
			select stage).ToList();
		}

		/// <summary>
		/// Gives the 1-based position within the chapter, so the third stage gives 3. An unknown id
		/// gives -1.
		/// </summary>
		public static int GetStageSerialNumber(long stageId)
		{
			Stage stage = Assets.Scripts.Application.MasterUtil.GetStage(stageId);
			if (stage == null)
			{
				return -1;
			}
			List<Stage> stageList = Assets.Scripts.Application.MasterUtil.GetStageList(stage.chapter_id);
			return stageList.IndexOf(stage) + 1;
		}

		public static int GetStageSecretSerialNumber(long stageId)
		{
			Stage stage = Assets.Scripts.Application.MasterUtil.GetStage(stageId);
			if (stage == null)
			{
				return -1;
			}
			// Only stages with a nonzero secret_unlock_type are counted. A stage outside that set
			// gets IndexOf -1 plus 1, so 0.
			List<Stage> stageList = (from s in Assets.Scripts.Application.MasterUtil.GetStageList(stage.chapter_id)
			where s.secret_unlock_type != 0
			select s).ToList();
			return stageList.IndexOf(stage) + 1;
		}

		public static string GetStageDescription(long stageId)
		{
			Stage stage = Assets.Scripts.Application.MasterUtil.GetStage(stageId);
			if (stage == null)
			{
				// An unknown stage gives an empty string, not null.
				return string.Empty;
			}
			return stage.name;
		}

		/// <summary>
		/// Reads every Rank value. A rank is left out when it has no key in
		/// StagePercentRankConstantKeys or when its constant does not parse as an int, and the
		/// constants are read again on every call.
		/// </summary>
		public static Dictionary<Assets.Scripts.Application.Service.LiveLessonService.Rank, int> CreateStageRankPercents()
		{
			Dictionary<Assets.Scripts.Application.Service.LiveLessonService.Rank, int> dictionary = new Dictionary<Assets.Scripts.Application.Service.LiveLessonService.Rank, int>();
			Array values = Enum.GetValues(typeof(Assets.Scripts.Application.Service.LiveLessonService.Rank));
			foreach (Assets.Scripts.Application.Service.LiveLessonService.Rank item in values)
			{
				string value;
				if (!StagePercentRankConstantKeys.TryGetValue(item, out value))
				{
					continue;
				}
				string constantValue = Assets.Scripts.Application.MasterUtil.GetConstantValue(value);
				int value2;
				if (int.TryParse(constantValue, out value2))
				{
					dictionary.Add(item, value2);
				}
			}
			return dictionary;
		}

		public static Assets.Scripts.Application.Service.LiveLessonService.Rank GetStageRankFromPercent(int percent, Dictionary<Assets.Scripts.Application.Service.LiveLessonService.Rank, int> percents)
		{
			// Takes the highest threshold not above percent. With S=90, A=70 and B=50, a percent
			// of 75 gives A and 40 gives None. The cast to a nullable pair makes an empty match
			// return null instead of a default pair.
			var nullable = (from p in percents
			orderby p.Value descending
			where percent >= p.Value
			select p).Cast<KeyValuePair<Assets.Scripts.Application.Service.LiveLessonService.Rank, int>?>().FirstOrDefault();
			if (!nullable.HasValue)
			{
				return Assets.Scripts.Application.Service.LiveLessonService.Rank.None;
			}
			return nullable.Value.Key;
		}

		public static Assets.Scripts.Application.Service.LiveLessonService.Rank GetStageRankFromPercent(int percent)
		{
			// Rebuilds the threshold table from constants on every call.
			return Assets.Scripts.Application.MasterUtil.GetStageRankFromPercent(percent, Assets.Scripts.Application.MasterUtil.CreateStageRankPercents());
		}

		public static int GetStagePercentFromRank(Assets.Scripts.Application.Service.LiveLessonService.Rank rank, Dictionary<Assets.Scripts.Application.Service.LiveLessonService.Rank, int> percents)
		{
			int value;
			// A rank with no threshold gives 0.
			if (!percents.TryGetValue(rank, out value))
			{
				return 0;
			}
			return value;
		}

		public static int GetStagePercentFromRank(Assets.Scripts.Application.Service.LiveLessonService.Rank rank)
		{
			return Assets.Scripts.Application.MasterUtil.GetStagePercentFromRank(rank, Assets.Scripts.Application.MasterUtil.CreateStageRankPercents());
		}

		/// <summary>
		/// A stage is unlocked when its prerequisite stage, if unlock_stage_id is nonzero, is
		/// cleared and its secret condition also holds.
		/// </summary>
		public static bool IsStageUnlock(Stage stage)
		{
			if (stage == null)
			{
				return false;
			}
			if (stage.unlock_stage_id != 0)
			{
				bool flag = Assets.Scripts.Application.Service.LiveLessonService.IsStageCleard(stage.unlock_stage_id);
				if (!flag)
				{
					return false;
				}
			}
			if (!Assets.Scripts.Application.MasterUtil.IsSecretStageUnlock(stage))
			{
				return false;
			}
			return true;
		}

		private static bool IsSecretStageUnlock(Stage stage)
		{
			if (stage == null)
			{
				return false;
			}
			Assets.Scripts.Application.MasterUtil.StageSecretUnlockType stageSecretUnlockType = (Assets.Scripts.Application.MasterUtil.StageSecretUnlockType)stage.secret_unlock_type;
			Assets.Scripts.Application.MasterUtil.StageSecretUnlockType stageSecretUnlockType2 = stageSecretUnlockType;
			// Type 0 has no secret condition. Types not listed in these branches also return true.
			if (stageSecretUnlockType2 != 0)
			{
				// Any other nonzero type falls through to the DearPoint and AllStage branches, and
				// an unlisted type ends at return true.
				if (stageSecretUnlockType2 != Assets.Scripts.Application.MasterUtil.StageSecretUnlockType.Stage)
				{
					if (stageSecretUnlockType2 != Assets.Scripts.Application.MasterUtil.StageSecretUnlockType.DearPoint)
					{
						if (stageSecretUnlockType2 == Assets.Scripts.Application.MasterUtil.StageSecretUnlockType.AllStage)
						{
							// AllStage requires every type-0 stage in the chapter to be cleared
							// with a user rank of at least secret_unlock_condition. A chapter with
							// no such stages passes because Any is false.
							List<Stage> normalStageList = Assets.Scripts.Application.MasterUtil.GetNormalStageList(stage.chapter_id);
							long rank = stage.secret_unlock_condition;
							return !normalStageList.Any((Quanonia.Stage s) => !Assets.Scripts.Application.Service.LiveLessonService.IsStageCleard(s.id) || (long)Assets.Scripts.Application.Service.LiveLessonService.GetUserStageRank(s.id) < rank);
						}
						return true;
					}
					// DearPoint compares the member's dear points with the condition. When
					// secret_member_id is 0, the user's oshimen_id member is used.
					long num = stage.secret_member_id;
					if (num == 0L)
					{
						num = UserService.User.oshimen_id;
					}
					return UserService.GetMemberDearPoint(num) >= stage.secret_unlock_condition;
				}
				// Stage type compares the user's rank on unlock_stage_id, cast to long, with the
				// condition.
				return (long)Assets.Scripts.Application.Service.LiveLessonService.GetUserStageRank(stage.unlock_stage_id) >= stage.secret_unlock_condition;
			}
			return true;
		}

		public static List<Stage> GetStageUnlockedList(long chapterId)
		{
			return (from stage in Assets.Scripts.Application.MasterUtil.GetStageCurrentList(chapterId)
			where Assets.Scripts.Application.MasterUtil.IsStageUnlock(stage)
			select stage).ToList();
		}

		public static LoginBonus GetLoginBonus(long id)
		{
			List<LoginBonus> master = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.LoginBonus>();
			return master.FirstOrDefault((Quanonia.LoginBonus m) => m.id == id);
		}

		/// <summary>
		/// Returns all rows sharing the id, sorted by login_num. GetLoginBonusReward then indexes
		/// them by position.
		/// </summary>
		public static List<LoginBonusSeq> GetLoginBonusSeqList(long id)
		{
			List<LoginBonusSeq> master = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.LoginBonusSeq>();
			return (from m in master
			where m.id == id
			orderby m.login_num
			select m).ToList();
		}

		/// <summary>
		/// num is a 1-based count that selects by list position, not by the login_num value: num 1
		/// reads seqs[0]. A num past the end gives null, and num of zero or less logs an error and
		/// gives null.
		/// </summary>
		public static Reward GetLoginBonusReward(List<LoginBonusSeq> seqs, int num)
		{
			if (num <= 0)
			{
				Debug.LogError("login num less than zero.");
				return null;
			}
			int seqIndex = num - 1;
			if (seqIndex < seqs.Count)
			{
				return Assets.Scripts.Application.MasterUtil.GetRewardFromId(seqs[seqIndex].reward_id);
			}
			return null;
		}

		public static IBonus GetLoginBonusBonus(List<LoginBonusSeq> seqs, int num)
		{
			Reward loginBonusReward = Assets.Scripts.Application.MasterUtil.GetLoginBonusReward(seqs, num);
			if (loginBonusReward != null)
			{
				// Wraps the reward in an IBonus through Factory.Create, and only when a reward was
				// found.
				return Factory.Create(loginBonusReward);
			}
			return null;
		}

		/// <summary>
		/// Adds the exp of every level below the given one. With level 1 at 100 and level 2 at 150,
		/// level 3 needs 250 in total.
		/// </summary>
		public static long GetTotalNeedExpOfPlayerFromLevel(long level)
		{
			List<Player> master = Singleton<MasterCacher>.Instance.GetMaster<Player>();
			return master.Where((Player arg) => arg.level < level).Sum((Player arg) => arg.exp);
		}

		/// <summary>
		/// Gives progress within the current level. At level 3 with exp 300, a total of 250 and a
		/// level-3 exp of 200, the result is (300-250)/200 = 0.25. A missing level or zero exp
		/// gives 0 and avoids dividing by zero.
		/// </summary>
		public static float GetPlayerNextLevelRate(long level, long exp)
		{
			List<Player> players = Singleton<MasterCacher>.Instance.GetMaster<Player>();
			Player player = players.Find((Player arg) => arg.level == level);
			if (player == null || player.exp == 0)
			{
				return 0f;
			}
			long totalNeedExpOfPlayerFromLevel = Assets.Scripts.Application.MasterUtil.GetTotalNeedExpOfPlayerFromLevel(level);
			return (float)(exp - totalNeedExpOfPlayerFromLevel) / (float)player.exp;
		}

		public static Player GetPlayerMasterFromLevel(int level)
		{
			List<Player> players = Singleton<MasterCacher>.Instance.GetMaster<Player>();
			return players.Find((Player arg) => arg.level == level);
		}

		public static Reward GetRewardMasterFromPresent(Present present)
		{
			List<Reward> rewards = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Reward>();
			// Filters by reward type and then id. First throws InvalidOperationException when
			// nothing matches, unlike the Find lookups below, which return null.
			return rewards.Where((Reward arg) => arg.type == present.reward_type).First((Reward arg) => arg.reward_id == present.reward_id);
		}

		public static Promotion GetPromotionMasterFromId(long promotionId)
		{
			List<Promotion> promotions = Singleton<MasterCacher>.Instance.GetMaster<Promotion>();
			return promotions.Find((Promotion promo) => promo.id == promotionId);
		}

		public static Promotion GetPromotionMasterFromReward(Reward reward)
		{
			List<Promotion> promotions = Singleton<MasterCacher>.Instance.GetMaster<Promotion>();
			// Matches a promotion by the reward's reward_id. The card and item lookups below match
			// in the same way.
			return promotions.Find((Promotion obj) => obj.id == reward.reward_id);
		}

		public static Card GetCardMasterFromReward(Reward reward)
		{
			List<Card> items = Singleton<MasterCacher>.Instance.GetMaster<Card>();
			return items.Find((Card obj) => obj.id == reward.reward_id);
		}

		public static Item GetItemMasterFromReward(Reward reward)
		{
			List<Item> items = Singleton<MasterCacher>.Instance.GetMaster<Item>();
			return items.Find((Item obj) => obj.id == reward.reward_id);
		}

		public static IEnumerable<HomeBackground> GetHomeBackgrounds()
		{
			List<HomeBackground> homeBackgrounds = Singleton<MasterCacher>.Instance.GetMaster<HomeBackground>();
			return homeBackgrounds.AsEnumerable();
		}

		public static HomeBackground GetHomeBackground(long id)
		{
			List<HomeBackground> homeBackgrounds = Singleton<MasterCacher>.Instance.GetMaster<HomeBackground>();
			return homeBackgrounds.Find((HomeBackground obj) => obj.id == id);
		}

		public static IEnumerable<HomeMemberPicture> GetHomeMemberPictures()
		{
			return Singleton<MasterCacher>.Instance.GetMaster<HomeMemberPicture>();
		}

		public static HomeMemberPicture GetHomeMemberPicture(long id)
		{
			List<HomeMemberPicture> pictures = Singleton<MasterCacher>.Instance.GetMaster<HomeMemberPicture>();
			return pictures.Find((HomeMemberPicture obj) => obj.id == id);
		}

		public static Encore GetEncoreFromId(long encore_id)
		{
			List<Encore> encores = Singleton<MasterCacher>.Instance.GetMaster<Encore>();
			return encores.Find((Encore obj) => obj.id == encore_id);
		}

		public static Encore GetEncoreFromStage(Stage stage)
		{
			// Resolves the stage's EncoreStage row, then the Encore that row points to. The stage
			// must not be null.
			EncoreStage es = Assets.Scripts.Application.MasterUtil.GetEncoreStage(stage.id);
			List<Encore> encores = Singleton<MasterCacher>.Instance.GetMaster<Encore>();
			return encores.Find((Encore obj) => obj.id == es.encore_id);
		}

		public static string GetConstantValue(string key)
		{
			// Among rows with this key, sorted by ascending priority, takes the first whose dates
			// strictly bracket now. It must also either have equal open and close times, meaning
			// no daily window, or have now's time of day strictly inside the window.
			IEnumerable<Constant> constants = from arg in Singleton<MasterCacher>.Instance.GetMaster<Constant>()
			where arg.key == key
			select arg;
			DateTime now = Assets.Scripts.Application.AppTimeUtil.Now;
			Constant constant = null;
			try
			{
				// The time window does not wrap past midnight, so a window from 22:00 to 02:00
				// never matches.
				constant = constants.OrderBy((Constant arg) => arg.priority).First((Constant arg) => DateTime.Parse(arg.open_date) < now && DateTime.Parse(arg.close_date) > now && (arg.open_time == arg.close_time || TimeSpan.Parse(arg.open_time).TotalSeconds < now.TimeOfDay.TotalSeconds && TimeSpan.Parse(arg.close_time).TotalSeconds > now.TimeOfDay.TotalSeconds));
			}
			catch (Exception exception)
			{
				Debug.LogError(key + "=not found");
				Debug.LogException(exception);
			}
			if (constant == null)
			{
				return null;
			}
			return constant.value;
		}

		public static T GetConstantValue<T>(string key, T valueIfNotFound = default(T))
		{
			// Converts the raw string with the type's TypeDescriptor converter. A missing value or
			// any conversion exception gives valueIfNotFound.
			System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
			if (converter == null)
			{
				return valueIfNotFound;
			}
			try
			{
				return (T)converter.ConvertFromString(Assets.Scripts.Application.MasterUtil.GetConstantValue(key));
			}
			catch
			{
				return valueIfNotFound;
			}
		}

		public static bool IsUnlockLevel(string key, long level)
		{
			// A missing or unparsable constant gives 0, so any level of 0 or above counts as
			// unlocked.
			long constantValue = Assets.Scripts.Application.MasterUtil.GetConstantValue(key, 0L);
			return level >= constantValue;
		}

		public static List<Member> GetMemberListMaster()
		{
			return Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Member>();
		}

		public static Member GetMemberMaster(Card card)
		{
			return Assets.Scripts.Application.MasterUtil.GetMemberMaster(card.member_id);
		}

		public static Member GetMemberMaster(long member_id)
		{
			Type typeFromHandle = typeof(Member);
			// Creates the per-type dictionary the first time the cache is used. A null result from
			// Find is stored too, and later calls return it without searching again.
			if (!cache.ContainsKey(typeFromHandle))
			{
				cache.Add(typeFromHandle, new Dictionary<long, ProtoBuf.IExtensible>());
			}
			if (!cache[typeFromHandle].ContainsKey(member_id))
			{
				cache[typeFromHandle].Add(member_id, Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Member>().Find((Member obj) => obj.id == member_id));
			}
			return cache[typeFromHandle][member_id] as Member;
		}

		public static string GetMeberIconMFileName(long memberID)
		{
			int fileTypeFlagIsIconM = 51;
			// Joins a two-digit prefix with the id zero-padded to eight digits: id 123 gives
			// "5100000123". An id with more than eight digits makes the name longer.
			return fileTypeFlagIsIconM.ToString("D2") + memberID.ToString("D8");
		}

		public static string GetMeberIconSFileName(long memberID)
		{
			int fileTypeFlagIsIconS = 55;
			// Same layout with prefix 55: id 123 gives "5500000123".
			return fileTypeFlagIsIconS.ToString("D2") + memberID.ToString("D8");
		}

		public static List<OfferWall> GetOfferWallList()
		{
			DateTime now = Assets.Scripts.Application.AppTimeUtil.Now;
			List<OfferWall> master = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.OfferWall>();
			// Keeps offer walls whose dates strictly bracket now, sorted highest priority first.
			return (from m in master
			where DateTime.Parse(m.open_date) < now && now < DateTime.Parse(m.close_date)
			orderby m.priority descending
			select m).ToList();
		}

		/// <summary>
		/// Memoized in the shared cache like GetMemberMaster, and a missing round is stored as
		/// null.
		/// </summary>
		public static Round GetRoundMaster(long round_id)
		{
			Type typeFromHandle = typeof(Round);
			if (!cache.ContainsKey(typeFromHandle))
			{
				cache.Add(typeFromHandle, new Dictionary<long, ProtoBuf.IExtensible>());
			}
			Round round;
			if (cache[typeFromHandle].ContainsKey(round_id))
			{
				round = (cache[typeFromHandle][round_id] as Round);
			}
			else
			{
				round = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Round>().Find((Round obj) => obj.id == round_id);
				cache[typeFromHandle].Add(round_id, round);
			}
			return round;
		}

		/// <summary>
		/// Gives the same result as GetStageList(chapterId), reading the master directly.
		/// </summary>
		public static List<Stage> GetStageListFromChaperId(long chapter_id)
		{
			List<Stage> master = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Stage>();
			return master.Where((Stage arg) => arg.chapter_id == chapter_id).ToList();
		}

		/// <summary>
		/// Memoized per id, unlike GetStage, which scans the master on every call.
		/// </summary>
		public static Stage GetStageMaster(long stage_id)
		{
			Type typeFromHandle = typeof(Stage);
			if (!cache.ContainsKey(typeFromHandle))
			{
				cache.Add(typeFromHandle, new Dictionary<long, ProtoBuf.IExtensible>());
			}
			Stage stage;
			if (cache[typeFromHandle].ContainsKey(stage_id))
			{
				stage = (cache[typeFromHandle][stage_id] as Stage);
			}
			else
			{
				stage = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Stage>().Find((Stage obj) => obj.id == stage_id);
				cache[typeFromHandle].Add(stage_id, stage);
			}
			return stage;
		}

		public static Stage ConvertEncoreStageToStage(EncoreStage encoreStage)
		{
			// Copies only the id, advantages, ep_coefficient, information and rank scores. Every
			// other Stage field keeps its default, such as chapter_id 0.
			Stage stage = new Stage();
			stage.id = encoreStage.id;
			stage.advantage1 = encoreStage.advantage1;
			stage.advantage2 = encoreStage.advantage2;
			stage.advantage3 = encoreStage.advantage3;
			stage.advantage4 = encoreStage.advantage4;
			stage.advantage5 = encoreStage.advantage5;
			stage.ep_coefficient = encoreStage.ep_coefficient;
			stage.information = encoreStage.information;
			stage.rank_score_a = encoreStage.rank_score_a;
			stage.rank_score_b = encoreStage.rank_score_b;
			stage.rank_score_c = encoreStage.rank_score_c;
			stage.rank_score_d = encoreStage.rank_score_d;
			stage.rank_score_s = encoreStage.rank_score_s;
			return stage;
		}

		public static List<Stage> GetStageMasterListFormDropRewardList(IEnumerable<Reward> rewardList)
		{
			List<Stage> stageMaster = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.Stage>();
			// Keeps a stage when any reward in the list matches one of its three drop rewards or
			// its clear reward. FirstOrDefault != null works as an existence test.
			return stageMaster.FindAll((Stage arg) => rewardList.FirstOrDefault((Reward reward) => arg.drop_reward1_id == reward.id || arg.drop_reward2_id == reward.id || arg.drop_reward3_id == reward.id || arg.clear_reward_id == reward.id) != null);
		}

		public static List<Puzzle> GetPuzzleListFromStage(Stage stage)
		{
			// The stage must not be null; the lookup is by its id.
			return Assets.Scripts.Application.MasterUtil.GetPuzzleListFromStageId(stage.id);
		}
	}
}
