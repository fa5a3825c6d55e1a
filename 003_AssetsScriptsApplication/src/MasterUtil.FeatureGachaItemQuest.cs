/*
 * Static lookups over master tables held by MasterCacher, each reading a cached list with
 * GetMaster and filtering it with LINQ or List.FindAll. Feature methods turn a feature's four date
 * strings into a FeatureTerm by comparing them with a given time, and the open, session and result
 * predicates are built on that term. GetFeedTextMaster and GetHomeMessageMasterList pick display
 * text by date window, time of day, user level or state and condition type. GetFeedTextMaster also
 * reads and updates the FeedTextDislayHistory singleton, which is the only state these methods
 * change. The gacha, item, quest and chapter helpers resolve ids across tables, and some of them
 * dereference a lookup result without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application {
	public partial class MasterUtil {
		#region feature

		/// <summary>
		/// Computes each feature's term at now and keeps the open ones (Teaser, Session or Result).
		/// It then sorts them by their term's featureTermOrder value and returns the first. OrderBy
		/// is stable, so features with the same term keep master order. The result is null when no
		/// feature is open.
		/// </summary>
		public static Quanonia.Feature GetCurrentFeature(DateTime now) {
			return MasterCacher.Instance.GetMaster<Quanonia.Feature>()
				.Select(m => new { model = m, term = GetFeatureTerm(m, now) })
				.Where(x => IsFeatureOpen(x.term))
				.OrderBy(x => featureTermOrder[x.term])
				.Select(x => x.model)
				.FirstOrDefault();
		}

		/// <summary>
		/// Uses AppTimeUtil.Now as the reference time.
		/// </summary>
		public static Quanonia.Feature GetCurrentFeatureByType(FeatureType type) {
			return GetCurrentFeatureByType(type, AppTimeUtil.Now);
		}
		
		/// <summary>
		/// Same selection as GetCurrentFeature, but first restricted to features whose type
		/// matches.
		/// </summary>
		public static Quanonia.Feature GetCurrentFeatureByType(FeatureType type, DateTime now) {
			return MasterCacher.Instance.GetMaster<Quanonia.Feature>()
				.Select(m => new { model = m, term = GetFeatureTerm(m, now) })
				.Where(x => x.model.type == (int)type)
				.Where(x => IsFeatureOpen(x.term))
				.OrderBy(x => featureTermOrder[x.term])
				.Select(x => x.model)
				.FirstOrDefault();
		}
		
		public static bool IsFeatureOpen(Quanonia.Feature feature, DateTime now) {
			return IsFeatureOpen(GetFeatureTerm(feature, now));
		}

		/// <summary>
		/// Before and After count as closed, and every other term counts as open.
		/// </summary>
		public static bool IsFeatureOpen(FeatureTerm term) {
			switch (term) {
				case FeatureTerm.Teaser:
				case FeatureTerm.Session:
				case FeatureTerm.Result:
					return true;	
			}
			return false;
		}
		
		public static bool IsFeatureSession(Quanonia.Feature feature, DateTime now) {
			return IsFeatureSession(GetFeatureTerm(feature, now));
		}
		
		public static bool IsFeatureSession(FeatureTerm term) {
			return term == FeatureTerm.Session;

		}
		
		public static bool IsFeatureResult(Quanonia.Feature feature, DateTime now) {
			return IsFeatureResult(GetFeatureTerm(feature, now));
		}
		
		public static bool IsFeatureResult(FeatureTerm term) {
			return term == FeatureTerm.Result;
		}
		public static bool IsFeatureSessionOrResult(Quanonia.Feature feature, DateTime now) {
			return IsFeatureSessionOrResult(GetFeatureTerm(feature, now));
		}
		
		public static bool IsFeatureSessionOrResult(FeatureTerm term) {
			switch (term) {
				case FeatureTerm.Session:
				case FeatureTerm.Result:
					return true;	
			}
			return false;
		}

		/// <summary>
		/// Each date is parsed on every call, and a malformed string makes DateTime.Parse throw.
		/// For example, with open 1/1, start 1/5, end 1/10 and close 1/15: 1/3 is Teaser, 1/10 is
		/// still Session because end is inclusive, 1/12 and 1/15 are Result, and 1/16 is After.
		/// </summary>
		public static FeatureTerm GetFeatureTerm(Quanonia.Feature feature, DateTime now) {
			var openDate = DateTime.Parse(feature.open_date);
			var startDate = DateTime.Parse(feature.start_date);
			var endDate = DateTime.Parse(feature.end_date);
			var closeDate = DateTime.Parse(feature.close_date);
			if (now < openDate) {
				return FeatureTerm.Before;
			}
			if (openDate <= now && now < startDate) {
				return FeatureTerm.Teaser;
			}
			// Both bounds of the session are inclusive, so a time exactly at endDate is Session,
			// not Result.
			if (startDate <= now && now <= endDate) {
				return FeatureTerm.Session;
			}
			if (endDate < now && now <= closeDate) {
				return FeatureTerm.Result;
			}
			return FeatureTerm.After;
		}
		


		public static string GetFeatureSceneName(Quanonia.Feature feature) {
			return GetFeatureSceneName((FeatureType)feature.type);
		}
		
		/// <summary>
		/// The scene name is the enum member's name in lower case, so it changes if the enum member
		/// is renamed.
		/// </summary>
		public static string GetFeatureSceneName(FeatureType type) {
			return type.ToString().ToLower();
		}

		/// <summary>
		/// Compares against the unlock_level_event constant, passing 0 as the fallback value.
		/// </summary>
		public static bool IsFeatureUnlocked(long level) {
			return level >= GetConstantValue<long>(ConstantKeyString.unlock_level_event, 0);
		}

		public static bool IsFeatureRealRewardInSession() {
			return false;
		}

		/// <summary>
		/// Sorted by type and then by the upper value within each type.
		/// </summary>
		public static List<Quanonia.FeatureRankingReward> GetFeatureRankingRewards(long featureId) {
			return MasterCacher.Instance.GetMaster<Quanonia.FeatureRankingReward>()
				.Where(m => m.feature_id == featureId)
				.OrderBy(m => m.type).ThenBy(m => m.upper)
				.ToList();
		}

		public static List<Quanonia.FeatureTalk> GetFeatureTalksFromChapterId(long featureId, long chapterId) {
			return MasterCacher.Instance.GetMaster<Quanonia.FeatureTalk>().FindAll(m => m.feature_id == featureId && m.chapter_id == chapterId);
		}

		public static List<Quanonia.FeatureTutorial> GetFeatureTutorialList(long featureId) {
			return MasterCacher.Instance.GetMaster<Quanonia.FeatureTutorial>().FindAll(m => m.feature_id == featureId);
		}

		/// <summary>
		/// Keeps feed rows for this target that pass every filter below, then narrows them by
		/// display history and order, picks one at random and records it in the history.
		/// </summary>
		public static string GetFeedTextMaster(FeedTarget target) {
			DateTime now = AppTimeUtil.Now;
			long targetValue = (int)target;
			// int.Parse throws if the feedPresentNum constant is not numeric.
			int prezentNo = int.Parse(GetConstantValue(ConstantKeyString.feedPresentNum));
			List<Quanonia.Feed> results = MasterCacher.Instance.GetMaster<Quanonia.Feed>().FindAll(
				obj => {
					if (obj.target != targetValue) return false;

					// Both date bounds are exclusive, so a row is rejected at exactly its open or
					// close instant.
					if (DateTime.Parse(obj.open_date) >=  now || DateTime.Parse(obj.close_date) <= now) {
						return false;
					}
				
					// Equal open and close times mean no time-of-day limit. Otherwise the current
					// time must lie strictly between them, e.g. 09:00–18:00 accepts 12:00 but
					// rejects 09:00 exactly.
					if ( obj.open_time != obj.close_time ) {
						if( TimeSpan.Parse(obj.open_time).TotalSeconds >= now.TimeOfDay.TotalSeconds  
							|| TimeSpan.Parse(obj.close_time).TotalSeconds <= now.TimeOfDay.TotalSeconds  ) {
							return false;
						}
					} 

					// The level range (inclusive on both ends) is only checked when a user is
					// loaded.
					if ( Service.UserService.User != null ) {
						if( Service.UserService.User.level > obj.max_level 
							|| Service.UserService.User.level < obj.min_level ) {
							return false;
						}
					}

					// Type values not listed here fall through and are accepted, as Normal is.
					switch ((FeedType)Enum.ToObject(typeof(FeedType), obj.type)) {			
						case FeedType.Normal: break;
						case FeedType.Present: 
							if ( Service.UserService.StoredData.present_count < prezentNo ) {
								return false;
							}
							break;
						case FeedType.DaylyChallenge: return false;
						case FeedType.TotalChallenge: return false;
					}

					return true;
				});

			// When nothing matches, the last message previously recorded for this target is shown
			// again.
			if (results == null || results.Count < 1) {
				return DesignPattern.Singleton<FeedTextDislayHistory>.Instance.GetLastMessage(target);
			}

			//check String Id
			var tmpResults = results.FindAll(obj => DesignPattern.Singleton<FeedTextDislayHistory>.Instance.CheckId(obj.id));
			// Rows accepted by the history's CheckId are preferred. If none qualify, the history
			// is reset and the full match list is used.
			if (tmpResults != null && tmpResults.Count > 0) {
				results = tmpResults;
			} else {
				DesignPattern.Singleton<FeedTextDislayHistory>.Instance.Reset();
			}
			
			// Keeps only the rows with the highest order. For orders [2,5,5,1], tmpOrder moves
			// from int.MinValue to 2, then 5 clears the list, the second 5 joins it, and 1 is
			// skipped, leaving the two rows with order 5.
			if (results.Count > 1) {
				long tmpOrder = int.MinValue;
				 List<Quanonia.Feed> tmps = new  List<Quanonia.Feed>();

				foreach (Quanonia.Feed f in results) {
					if (f.order < tmpOrder) continue;
					if (tmpOrder < f.order) {
						tmpOrder = f.order;
						tmps.Clear();
					}
					tmps.Add(f);
				}
				if ( tmps.Count > 0 ) {
					results = tmps;
				}
			}

			// The int overload of Random.Range excludes the upper bound, so i lies in 0..Count-1.
			int i = UnityEngine.Random.Range(0, results.Count);
			DesignPattern.Singleton<FeedTextDislayHistory>.Instance.Add(results[i].id);
			DesignPattern.Singleton<FeedTextDislayHistory>.Instance.SetLastMessage(target, results[i].message);

			return results[i].message;
		}
		#endregion
		
		#region funcTutorial

		public static List<Quanonia.FuncTutorial> GetFuncTutorialList() {
			return MasterCacher.Instance.GetMaster<Quanonia.FuncTutorial>();
		}

		/// <summary>
		/// Matches on the enum member's name.
		/// </summary>
		public static Quanonia.FuncTutorial GetFuncTutorialByTitle(FuncTutorialTitle title) {
			return GetFuncTutorialByTitle(title.ToString());
		}

		public static Quanonia.FuncTutorial GetFuncTutorialByTitle(string title) {
			// Returns null when no row has this title.
			return GetFuncTutorialList().Find(m => m.title == title);
		}

		#endregion

		#region gacha

		/// <summary>
		/// Returns null if the id is not in the gacha master.
		/// </summary>
		public static Quanonia.Gacha GetGachaFromId(long id) {
			return MasterCacher.Instance.GetMaster<Quanonia.Gacha>().FirstOrDefault(m => m.id == id);
		}

		public static List<Quanonia.Gacha> GetGachaList() {
			return MasterCacher.Instance.GetMaster<Quanonia.Gacha>();
		}

		/// <summary>
		/// Several option rows can share one id, so all of them are returned.
		/// </summary>
		public static List<Quanonia.GachaOption> GetGachaOptionsFromId(long optId) {
			return MasterCacher.Instance.GetMaster<Quanonia.GachaOption>().Where(m => m.id == optId).ToList();
		}
		
		public static Quanonia.Item GetGachaTicket(Quanonia.Gacha gacha) {
			// Gacha Ticket がないガチャは nil になるので、エラーや警告は出さない
			if (gacha.ticket_id == 0) {
				return null;
			}

			var item = GetItemFromId(gacha.ticket_id);
			// A missing item also yields null, but only an item of the wrong type is logged.
			if (item != null && item.type != (long)ItemType.GachaTicket) {
				Debug.LogErrorFormat("type {0} is not a gacha ticket type", item.type); return null;
			}

			return item;
		}

		/// <summary>
		/// Weights are ordered by group_id and the ids are dropped. Index i therefore belongs to
		/// the i-th smallest group id of this gacha.
		/// </summary>
		public static List<long> GetGachaGroupWeights(long gachaId) {
			return MasterCacher.Instance.GetMaster<Quanonia.GachaGroupWeight>()
				.Where(m => m.gacha_id == gachaId)
				.OrderBy(m => m.group_id)
				.Select(m => m.weight)
				.ToList();
		}

		public static List<Quanonia.GachaLineup> GetGachaLineups(long lineupId) {
			return MasterCacher.Instance.GetMaster<Quanonia.GachaLineup>().FindAll(m => m.lineup_id == lineupId);
		}

		/// <summary>
		/// The result is the minimum card rarity among lineup rows in any of groupIds.
		/// DefaultIfEmpty makes it 0 when no row matches.
		/// </summary>
		public static long GetGachaLineupMinRarity(long lineupId, long[] groupIds) {
			return MasterCacher.Instance.GetMaster<Quanonia.GachaLineup>()
				.Where(lineup => lineup.lineup_id == lineupId && groupIds.Contains(lineup.group_id))
				.Select(lineup => GetCardMaster(lineup.card_id).rarity)
				.DefaultIfEmpty() // Normally it will not be empty. Just in case.
				.Min(rarity => rarity);

		}

		/// <summary>
		/// Sorted by descending priority before filtering. The stable sort keeps master order among
		/// equal priorities.
		/// </summary>
		public static List<Quanonia.GachaPickup> GetGachaPickups(long gachaId) {
			return MasterCacher.Instance.GetMaster<Quanonia.GachaPickup>()
				.OrderByDescending(m => m.priority)
				.Where(m => m.gacha_id == gachaId)
				.ToList();
		}

		#endregion

		#region help
		public static List<Quanonia.Help> GetHelpList() {
			return MasterCacher.Instance.GetMaster<Quanonia.Help>();
		}

		public static List<Quanonia.Help> GetHelpParents(HelpType type) {
			return GetHelpParents((long)type);
		}

		/// <summary>
		/// Top-level entries have parent_id 0 and must also pass Platform.Contains for their
		/// platform value.
		/// </summary>
		public static List<Quanonia.Help> GetHelpParents(long type) {
			return GetHelpList().FindAll(x => x.parent_id == 0 && x.type == type && Platform.Contains(x.platform));
		}

        /// <summary>
        /// Children are the rows whose parent_id is the given help id, filtered by the same
        /// platform check.
        /// </summary>
        public static List<Quanonia.Help> GetHelpChildren(long id) {
			return GetHelpList().FindAll(x => x.parent_id == id && Platform.Contains(x.platform));
		}
		#endregion
		
		#region HomeMessage
		
		public static List<Quanonia.HomeMessage> GetHomeMessageMasterList(long target, long now, bool leave)
		{
			// Dereferences UserService.User for the birthday, so a user must be loaded before this
			// overload is called.
			return GetHomeMessageMasterList( target, now,  leave, AppTimeUtil.Now, AppTimeUtil.IsBirthDay( Assets.Scripts.Application.Service.UserService.User.birthday));
		}
		
		/// <summary>
		/// Rows must match target, lie strictly inside their open/close dates and meet their
		/// condition type. When more than one row passes, rows whose id equals now are dropped, so
		/// that id is returned only when it is the sole match.
		/// </summary>
		public static List<Quanonia.HomeMessage> GetHomeMessageMasterList(long target, long now, bool leave, DateTime datetime, bool isBirthDaty)
		{
			DateTime date = datetime;
			
			List<Quanonia.HomeMessage> resultList = MasterCacher.Instance.GetMaster<Quanonia.HomeMessage>().FindAll(
				obj => {
					if (obj.target_id != target) return false;

					if (DateTime.Parse(obj.open_date) >= date || DateTime.Parse(obj.close_date) <= date) {
						return false;
					}
					
					
					switch ((HomeMessageCondtionType)Enum.ToObject(typeof(HomeMessageCondtionType), obj.cond_type)) {
						case HomeMessageCondtionType.Day: 
							DateTime condStart = DateTime.Parse( obj.cond_start_date );
							DateTime condEnd = DateTime.Parse( obj.cond_end_date );
							// Year is ignored: month*100+day turns 3/15 into 315, which lies
							// within a 3/1–3/31 condition (301..331).
							int today = date.Month * 100 + date.Day;
							if( condStart.Month * 100 + condStart.Day <= today && today <= condEnd.Month * 100 + condEnd.Day ) {
								return true;
							}
						break;
						case HomeMessageCondtionType.Time: 
							// Both time bounds are exclusive.
							if( TimeSpan.Parse( obj.cond_start_time ).TotalSeconds < date.TimeOfDay.TotalSeconds ) {
								if( TimeSpan.Parse( obj.cond_end_time ).TotalSeconds > date.TimeOfDay.TotalSeconds ) {
									return true;
								}
							}
						break;
						case HomeMessageCondtionType.UserBirthDay: 
							//誕生日かの判定
							if( isBirthDaty ) {
								return true;
							}
						break;
						case HomeMessageCondtionType.DearPoint: 
							//推しメンバーの親愛度を上限で取得
							Dorvatro.Member member = Service.UserService.GetMember(Service.UserService.User.oshimen_id);
							// The oshimen's dearpoint must be at least cond1 and below cond2.
							if (member != null && member.dearpoint >= obj.cond1 &&  member.dearpoint < obj.cond2) {
								return true;
							}
						break;
						case HomeMessageCondtionType.Prezent: 
							//プレゼント数が一定数溜まっているか
							if ( Service.UserService.StoredData.present_count >=  (int)obj.cond1 &&  Service.UserService.StoredData.present_count <  (int)obj.cond2) {
								return true;
							}
						break;
						case HomeMessageCondtionType.leavingTime: 
							//放置中のメッセージ表示
							if ( leave ) {
								return true;
							}
						break;
						case HomeMessageCondtionType.AllWays:
						// AllWays and any unrecognised condition value always match. The other
						// cases reach return false when their test fails.
						default: return true;
					}

					return false;
				});

			return resultList.Count > 1 ? resultList.FindAll(obj => obj.id != now ) : resultList;
		}
		
		#endregion
		
		#region item

		public static List<Quanonia.Item> GetItemList(ItemType type) {
			return MasterCacher.Instance.GetMaster<Quanonia.Item>().Where(d => d.type == (int)type).ToList();
		}

		public static Quanonia.Item GetItemFromId(long itemId) {
			return MasterCacher.Instance.GetMaster<Quanonia.Item>().FirstOrDefault(item => item.id == itemId);
		}
		
		public static Quanonia.Item GetItem(Dorvatro.Item item) {
			return GetItemFromId(item.item_id);
		}
		
		public static string GetItemIconFileName(Quanonia.Item item) {
			return GetItemIconFileName(item.id);
		}
		
		// !Caution! This method is for ItemType only.
		// If another resource type like a gameObject is to be passed to this method, you should change it to generic validation logic.
		public static string GetItemIconFileName(long masterItemID) {
			// The prefix is fixed, and D8 zero-pads the id, so id 123 gives "5200000123". Ids with
			// more than eight digits are not truncated.
			var iconFileName = 52.ToString("D2") + masterItemID.ToString("D8");
			return iconFileName;
		}

		public static string GetIconFileNameByPrefix(ResourceIDPrefix type, long id) {
			// Same layout as above, with the prefix taken from the enum's integer value.
			var iconFileName = ((int)type).ToString("D2") + id.ToString("D8");
			return iconFileName;
		}

		//FeatureIdから対応のアイテムを取得
		public static Quanonia.Item GetItemFromFeatureId(long featureId, ItemType type) {
			// Returns the first item of that type tied to the feature, or null if there is none.
			return GetItemList(type).FirstOrDefault(item => item.feature_id == featureId);
		}

		public static List<Quanonia.Item> GetAwakeningDiamondShopItemList() {

			List<Quanonia.Item> itemList = new List<Quanonia.Item>();

			// Walks diamond shop contents in order and keeps items reached through Item-type
			// rewards whose item type is Evolution. Missing rewards or items are skipped, and an
			// item sold by several entries appears several times.
			IEnumerable<Quanonia.Shop> contents = GetAllDiamondShopContents();

			foreach (var i in contents) {
				Quanonia.Reward r = GetRewardFromId(i.reward_id);

				if (r == null) continue;
				
				if ( r.type != (long)RewardType.Item ) continue;
				
				Quanonia.Item item = GetItemFromId( r.reward_id );

				if( item == null ) continue;

				if ( item.type != (long)ItemType.Evolution) continue;
				
				itemList.Add( item );
			}

			return itemList;
		}
		#endregion

		#region quest

		public static List<Quanonia.Quest> GetQuestList() {
			return MasterCacher.Instance.GetMaster<Quanonia.Quest>();
		}

		public static Quanonia.Quest GetQuest(long questId) {
			return GetQuestList().FirstOrDefault(quest => quest.id == questId);
		}

		public static Quanonia.Quest GetQuest(QuestType type) {
			return GetQuestList().FirstOrDefault(quest => quest.type == (int)type);
		}

		public static Quanonia.Quest GetQuestFromChapter(long chapterId) {
			// The chapter must exist, since GetChapter's result is dereferenced without a check.
			return GetQuest(GetChapter(chapterId).quest_id);
		}

		public static Quanonia.Quest GetQuestByFeatureId(long featureId) {
			return GetQuestList().FirstOrDefault(quest => quest.feature_id == featureId );
		}

		public static List<Quanonia.Quest> GetQuestCurrentList() {
			return GetQuestList().Where(quest => {
				// An unlock_stage_id of 0 means there is no stage prerequisite.
				if (quest.unlock_stage_id != 0 && !Service.LiveLessonService.IsStageCleard(quest.unlock_stage_id)) {
					return false;
				}
				// The publish window is checked against AppTimeUtil.Now through
				// DateTimeUtil.CheckPublish.
				if (!DateTimeUtil.CheckPublish(quest.open_date, quest.close_date, quest.open_time, quest.close_time, AppTimeUtil.Now)) {
					return false;
				}
				return true;
			}).ToList();
		}

		public static long GetQuestUnlockLevel(long questId) {
			var quest = GetQuest(questId);
			// An unknown quest id reports level 0.
			if (quest == null) return 0;
			
			return GetQuestUnlockLevel((QuestType)quest.type);
		}
		
		public static long GetQuestUnlockLevel(QuestType questType) {
			long unlockLevel = 0;
			// MainStory and any type not listed here need level 0. The others read level constants
			// with 0 as the fallback.
			switch (questType) {
				case QuestType.MainStory: unlockLevel = 0; break;
				case QuestType.Daily: unlockLevel = GetConstantValue<long>("unlock_level_quest_daily", 0); break;
				case QuestType.Gerira: unlockLevel = GetConstantValue<long>("unlock_level_quest_gerira", 0); break;
				case QuestType.Event: unlockLevel = GetConstantValue<long>("unlock_level_event", 0); break;
			}
			return unlockLevel;
		}

		public static QuestListType GetQuestListType(long questId) {
			var quest = GetQuest(questId);
			// An unknown quest is treated as HideLock.
			if (quest == null) return QuestListType.HideLock;

			return (QuestListType)quest.list_type;
		}
		#endregion

		#region chapter

		public static List<Quanonia.Chapter> GetChapterList() {
			return MasterCacher.Instance.GetMaster<Quanonia.Chapter>();
		}

		public static List<Quanonia.Chapter> GetChapterList(long questId) {
			return GetChapterList().Where(chapter => chapter.quest_id == questId).ToList();
		}

		public static Quanonia.Chapter GetChapter(long chapterId) {
			return GetChapterList().FirstOrDefault(chapter => chapter.id == chapterId);
		}

		public static Quanonia.Chapter GetChapterFromStage(long stageId) {
			// Dereferences GetStage's result directly, so the stage id must exist.
			return GetChapter(GetStage(stageId).chapter_id);
		}

		public static List<Quanonia.Chapter> GetChapterCurrentPublishList(long questId) {
			// The list type is read once. In HideLock mode unselectable chapters are hidden, and
			// otherwise they stay listed even though they cannot be selected.
			var listType = GetQuestListType(questId);

			return GetChapterList().Where(chapter => {
				if (chapter.quest_id != questId) return false;
				if (!IsChapterPublish(chapter)) return false;
				if (listType == QuestListType.HideLock && !IsChapterSelectable(chapter)) return false;
				return true;
			}).ToList();
		}
		
		/// <summary>
		/// 押下可能な
		/// </summary>
		public static List<Quanonia.Chapter> GetChapterCurrentList(long questId) {
			// Narrows the published list to selectable chapters whatever the quest's list type.
			return GetChapterCurrentPublishList(questId).Where(IsChapterSelectable).ToList();
		}
		#endregion

		#region chapterTerm
		public static List<Quanonia.ChapterTerm> GetChapterTermList() {
			return MasterCacher.Instance.GetMaster<Quanonia.ChapterTerm>();
		}

		public static List<Quanonia.ChapterTerm> GetChapterTermList(long chapterId) {
			// Returns every term row for the chapter, in master order.
			return GetChapterTermList().Where(chapterTerm => chapterTerm.chapter_id == chapterId).ToList();
		}
		#endregion
	}

}
