/*
 * Provides static lookups over cached master tables for boost campaigns, campaigns, active and
 * passive card skills, card master rows, card properties, level growth and card scores. Most
 * methods scan a list from the MasterCacher singleton on every call. The card master and card
 * property lookups memoise their results in the shared `cache` dictionary, keyed first by type and
 * then by id. Passive skills go through a lazily built MasterPassiveSkillCacher that is guarded by
 * a lock. Many lookups chain: a user card leads to its card master, the master to its property
 * row, and the property to its skill or growth rows.
 */
namespace Assets.Scripts.Application
{
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.GameMain;
    using static Assets.Scripts.Application.Service.UnitService;
    using Quanonia;
    using ProtoBuf;
    using Dorvatro;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UniRx;
    using UnityEngine;
    using Card = Quanonia.Card;
    using Chapter = Quanonia.Chapter;
    using Quest = Quanonia.Quest;

    public partial class MasterUtil
    {
        /// <summary>
        /// Gathers the boosted cards among cardIds for every Boost row of featureId, ranks them,
        /// and keeps at most BoostMaxMemberNum. For each row, the candidates are all card masters
        /// sharing the boosted card's member_id that are also in cardIds.
        /// </summary>
        public static List<BoostCardInfo> GetCurrentBoostCardInfoList(long featureId, List<long> cardIds)
        {
            List<BoostCardInfo> list = new List<BoostCardInfo>();
            using (List<Boost>.Enumerator enumerator = DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Boost>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Boost boost = enumerator.Current;
                    if (boost.feature_id == featureId)
                    {
                        Card cardMaster = GetCardMaster(boost.card_id);
                        // Within one boost row, cards are sorted by value descending and then by
                        // rarity descending. This order decides the priority numbers assigned
                        // below.
                        List<BoostCardInfo> collection = (from c in GetCardListFromMemberID(cardMaster.member_id)
                            where cardIds.Contains(c.id)
                            select new BoostCardInfo(c, boost) into c
                            orderby c.value descending, c.card.rarity descending
                            select c).ToList<BoostCardInfo>();
                        // Starting from long.MaxValue makes the first card take priority 0, unless
                        // its value is long.MaxValue itself.
                        long previousValue = long.MaxValue;
                        int priority = 0;
                        foreach (BoostCardInfo info in collection)
                        {
                            // Priority counts a card's position within a run of equal values. For
                            // example, values 30, 30, 20 get priorities 0, 1, 0.
                            if (info.value == previousValue)
                            {
                                priority++;
                            }
                            else
                            {
                                priority = 0;
                            }
                            info.priority = priority;
                            previousValue = info.value;
                        }
                        list.AddRange(collection);
                    }
                }
            }
            // The first sort puts, at each value, every row's top card (priority 0) ahead of its
            // second cards. Take then trims ties in favour of each row's best card. The survivors
            // are re-sorted by value and member_id for display.
            return (from x in list.OrderByDescending<BoostCardInfo, long>(x => x.value).ThenBy<BoostCardInfo, int>(x => x.priority).Take<BoostCardInfo>(BoostMaxMemberNum).ToList<BoostCardInfo>() orderby x.value descending, x.card.member_id
                select x).ToList<BoostCardInfo>();
        }

        /// <summary>
        /// Returns 0 when no feature is current or no Boost row pairs the current feature with
        /// card_id. Otherwise it returns the first matching row's value.
        /// </summary>
        public static long GetCurrentBoostValueByCardId(long card_id)
        {
            Feature currentFeature = GetCurrentFeature();
            if (currentFeature == null)
            {
                return 0L;
            }
            Boost boost = DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Boost>().Find(delegate (Boost obj) {
                return (obj.feature_id == currentFeature.id) && (obj.card_id == card_id);
            });
            return ((boost != null) ? boost.value : 0L);
        }

        public static List<Campaign> GetCampaignCurrentList()
        {
            // Now is read once, so every campaign is tested against the same instant.
            DateTime now = AppTimeUtil.Now;
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Campaign>().Where<Campaign>(delegate (Campaign campaign)
            {
                return AppTimeUtil.IsInDateRange(now, campaign.open_date, campaign.close_date);
            }).ToList<Campaign>();
        }

        /// <summary>
        /// The enum is compared as an int against the campaign's stored type.
        /// </summary>
        public static List<Campaign> GetCampaignCurrentList(CampaignType type)
        {
            return (from campaign in GetCampaignCurrentList()
                where campaign.type == ((int) type)
                select campaign).ToList<Campaign>();
        }

        /// <summary>
        /// Each current chapter of the quest is mapped to the type of a running campaign linked to
        /// it, and the first type that is not None wins. Because the query is lazy, it stops at
        /// that chapter. Otherwise the quest-level check decides.
        /// </summary>
        public static CampaignType GetCampaignTypeFromQuest(long questId)
        {
            CampaignType type = GetChapterCurrentList(questId).Select<Chapter, CampaignType>(delegate (Chapter chapter) {
                return GetCampaignTypeFromChapterImpl(chapter.id);
            }).FirstOrDefault<CampaignType>(delegate (CampaignType t) {
                return t != CampaignType.None;
            });
            if (type != CampaignType.None)
            {
                return type;
            }
            return GetCampaignTypeFromQuestImpl(questId);
        }

        /// <summary>
        /// A campaign linked directly to the chapter takes precedence. Failing that, the chapter's
        /// quest is checked, and an unknown chapter yields None.
        /// </summary>
        public static CampaignType GetCampaignTypeFromChapter(long chapterId)
        {
            CampaignType campaignTypeFromChapterImpl = GetCampaignTypeFromChapterImpl(chapterId);
            if (campaignTypeFromChapterImpl != CampaignType.None)
            {
                return campaignTypeFromChapterImpl;
            }
            Chapter chapter = GetChapter(chapterId);
            if (chapter == null)
            {
                return CampaignType.None;
            }
            return GetCampaignTypeFromQuestImpl(chapter.quest_id);
        }

        /// <summary>
        /// Resolves the stage to its chapter and then follows the chapter path. A stage without a
        /// chapter gives None.
        /// </summary>
        public static CampaignType GetCampaignTypeFromStage(long stageId)
        {
            Chapter chapterFromStage = GetChapterFromStage(stageId);
            if (chapterFromStage == null)
            {
                return CampaignType.None;
            }
            return GetCampaignTypeFromChapter(chapterFromStage.id);
        }

        /// <summary>
        /// Only Gerira quests can have a campaign type here. When Challenge3 and Challenge4
        /// campaigns both run, Challenge3 is returned because it is checked first.
        /// </summary>
        private static CampaignType GetCampaignTypeFromQuestImpl(long questId)
        {
            Quest quest = GetQuest(questId);
            if (quest.type != (long)QuestType.Gerira)
            {
                return CampaignType.None;
            }
            if (GetCampaignCurrentList(CampaignType.Challenge3).Any<Campaign>())
            {
                return CampaignType.Challenge3;
            }
            if (GetCampaignCurrentList(CampaignType.Challenge4).Any<Campaign>())
            {
                return CampaignType.Challenge4;
            }
            return CampaignType.None;
        }

        private static CampaignType GetCampaignTypeFromChapterImpl(long chapterId)
        {
            // campaignIds is a deferred query, so it is re-run over the CampaignChapter rows for
            // each current campaign tested below.
            IEnumerable<long> campaignIds = from cc in DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CampaignChapter>()
                where cc.chapter_id == chapterId
                select cc.campaign_id;
            // When several linked campaigns are running, the first in master order decides the
            // type. Enum.ToObject converts its stored numeric type to CampaignType.
            Campaign campaign = GetCampaignCurrentList().FirstOrDefault<Campaign>(c => campaignIds.Contains<long>(c.id));
            if (campaign == null)
            {
                return CampaignType.None;
            }
            return (CampaignType) Enum.ToObject(typeof(CampaignType), campaign.type);
        }

        /// <summary>
        /// Returns every ActiveSkill row with the property's skill id, one per level defined for
        /// that skill.
        /// </summary>
        public static List<ActiveSkill> GetCardActiveSkillList(CardProperty property)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Where(delegate (ActiveSkill obj) {
                return obj.id == property.active_skill_id;
            }).ToList<ActiveSkill>();
        }

        public static ActiveSkill GetSkillMasterFromCardMaster(Card card)
        {
            CardProperty prop = GetCardPropertyFromCard(card);
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Find(delegate (ActiveSkill obj) {
                return obj.id == prop.active_skill_id;
            });
        }

        /// <summary>
        /// Same filter as GetCardActiveSkillList, but it starts from a user card and returns an
        /// array.
        /// </summary>
        public static ActiveSkill[] GetSkillMastersFromCard(Dorvatro.Card card)
        {
            Card card2 = GetCardMaster(card);
            CardProperty prop = GetCardPropertyFromCard(card2);
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Where(delegate (ActiveSkill obj) {
                return obj.id == prop.active_skill_id;
            }).ToArray<ActiveSkill>();
        }

        public static ActiveSkill GetSkillMaster(CardProperty property)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Find(delegate (ActiveSkill obj) {
                return obj.id == property.active_skill_id;
            });
        }

        /// <summary>
        /// Picks the row for one level of the property's skill. It returns null when that level is
        /// not defined.
        /// </summary>
        public static ActiveSkill GetSkillMaster(CardProperty property, long SkillLevel)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Find(delegate (ActiveSkill obj) {
                return (obj.id == property.active_skill_id) && (obj.level == SkillLevel);
            });
        }

        /// <summary>
        /// Sums the exp of all levels below the given one. For example, with levels 1, 2, 3 costing
        /// 10, 20, 30, passing level 3 gives 10 + 20 = 30.
        /// </summary>
        public static long GetActiveSkillExpFromLevel(CardProperty property, long level)
        {
            return GetCardActiveSkillList(property).Where<ActiveSkill>(s => s.level < level).Sum<ActiveSkill>(s => s.exp);
        }

        /// <summary>
        /// The property comes from the card master's cached row, while the level comes from the
        /// user card's active_skill_level.
        /// </summary>
        public static ActiveSkill GetSkillFromCard(Dorvatro.Card card)
        {
            Card card2 = GetCardMaster(card);
            CardProperty prop = GetCardPropertyFromCard(card2);
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<ActiveSkill>().Find(delegate (ActiveSkill arg) {
                return (arg.id == prop.active_skill_id) && (arg.level == card.active_skill_level);
            });
        }

        /// <summary>
        /// The maximum level is the count of skill rows for the card's skill id.
        /// </summary>
        public static int GetSkillMaxLevel(Dorvatro.Card card)
        {
            return GetCardActiveSkillList(GetCardPropertyFromCard(card)).Count;
        }

        /// <summary>
        /// The two-digit prefix comes from the literal 0x36, and the skill id is zero-padded to
        /// eight digits. For example, id 1234 gives "5400001234".
        /// </summary>
        public static string GetSkillIconFileName(CardProperty property)
        {
            int num = 0x36;
            return (num.ToString("D2") + property.active_skill_id.ToString("D8"));
        }

        /// <summary>
        /// Looks the property up by the user card's card_property_id, not through the card master
        /// as GetSkillFromCard does.
        /// </summary>
        public static string GetSkillIconFileName(Dorvatro.Card card)
        {
            CardProperty cardProperty = GetCardProperty(card);
            return GetSkillIconFileName(cardProperty);
        }

        public static string GetSkillSpriteName(Dorvatro.Card card, LimitType limitType = LimitType.POKECOUNT)
        {
            return GetSkillSpriteName(GetSkillFromCard(card), limitType);
        }

        public static string GetSkillSpriteName(CardProperty property, long skillLevel = 1L, LimitType limitType = LimitType.POKECOUNT)
        {
            return GetSkillSpriteName(GetSkillMaster(property, skillLevel), limitType);
        }

        /// <summary>
        /// Turns a skill row into the arguments of the sprite lookup, and returns an empty string
        /// for a null skill. The colour mask is area_param1 for colour-area Poke skills,
        /// skill_param2 for TransColor and skill_param3 for Charge. The index is 0 for the
        /// POKECOUNT limit and 1 for any other limit.
        /// </summary>
        public static string GetSkillSpriteName(ActiveSkill skill, LimitType limitType = LimitType.POKECOUNT)
        {
            if (skill == null)
            {
                return string.Empty;
            }
            SkillEffectType effectType = (SkillEffectType) Enum.ToObject(typeof(SkillEffectType), skill.skill_type);
            SkillAreaType areaType = (SkillAreaType) Enum.ToObject(typeof(SkillAreaType), skill.area_type);
            long colorTypeParam = 0L;
            int index = 0;
            switch (effectType)
            {
                case SkillEffectType.Poke:
                    if (areaType == SkillAreaType.Color)
                    {
                        colorTypeParam = skill.area_param1;
                    }
                    break;

                case SkillEffectType.AddLimit:
                    index = (int) ((limitType == LimitType.POKECOUNT) ? 0 : 1);
                    break;

                case SkillEffectType.TransColor:
                    colorTypeParam = skill.skill_param2;
                    break;

                case SkillEffectType.Charge:
                    colorTypeParam = skill.skill_param3;
                    break;
            }
            return GetSkillSpriteName(areaType, effectType, colorTypeParam, index);
        }

        /// <summary>
        /// Picks a sprite from SkillSpritDataArray by effect and, for some effects, by area or
        /// colour. Effect types not listed return an empty string.
        /// </summary>
        public static string GetSkillSpriteName(SkillAreaType areaType, SkillEffectType effectType, long colorTypeParam = 0L, int index = 0)
        {
            switch (effectType)
            {
                case SkillEffectType.Poke:
                    if (areaType != SkillAreaType.Color)
                    {
                        return SkillSpritDataArray.FirstOrDefault<SkillSpriteData>(arg => (arg.effectType == effectType) && (arg.areaType == areaType)).sprite;
                    }
                    // colorTypeParam is a bitmask with one bit per colour. For example, mask 5
                    // (binary 101) matches entries whose colour is 0 or 2, and the first in array
                    // order wins. First throws if no entry matches.
                    return SkillSpritDataArray.First<SkillSpriteData>(arg => ((arg.effectType == effectType) && (arg.areaType == areaType)) && (((1 << (int) arg.color) & colorTypeParam) != 0L)).sprite;

                case SkillEffectType.AddLimit:
                    // The index selects among the AddLimit entries in array order: 0 for the first
                    // and 1 for the second.
                    return SkillSpritDataArray.Where<SkillSpriteData>(arg => arg.effectType == effectType).ToArray<SkillSpriteData>()[index].sprite;

                case SkillEffectType.AddScore:
                case SkillEffectType.ChangeAlmighty:
                case SkillEffectType.ChangeSpecial:
                case SkillEffectType.ShuffleAll:
                case SkillEffectType.RemoveObstacle:
                case SkillEffectType.RemoveLock:
                case SkillEffectType.StopAmeba:
                case SkillEffectType.StopCountDown:
                case SkillEffectType.RemoveBlock:
                case SkillEffectType.StopMinusTrap:
                case SkillEffectType.RemoveBarrier:
                    return SkillSpritDataArray.FirstOrDefault<SkillSpriteData>(arg => arg.effectType == effectType).sprite;

                case SkillEffectType.TransColor:
                case SkillEffectType.Charge:
                    return SkillSpritDataArray.First<SkillSpriteData>(arg => (arg.effectType == effectType) && ((1 << (int) arg.color) & colorTypeParam) != 0L).sprite;
            }
            return string.Empty;
        }

        public static Card GetCardMaster(Dorvatro.Card card)
        {
            return GetCardMaster(card.card_id);
        }

        public static Card GetCardMaster(Book book)
        {
            return GetCardMaster(book.card_id);
        }

        /// <summary>
        /// Memoises the lookup per card id in the shared cache. A missing id is stored as null, so
        /// later calls return null without scanning the master again.
        /// </summary>
        public static Card GetCardMaster(long card_id)
        {
            Type key = typeof(Card);
            if (!cache.ContainsKey(key))
            {
                cache.Add(key, new Dictionary<long, IExtensible>());
            }
            if (!cache[key].ContainsKey(card_id))
            {
                cache[key].Add(card_id, DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Card>().Find(delegate (Card obj) {
                    return obj.id == card_id;
                }));
            }
            return (cache[key][card_id] as Card);
        }

        /// <summary>
        /// Returns all card masters of one member in master order. GetCurrentBoostCardInfoList uses
        /// this to find every card of a boosted member.
        /// </summary>
        public static List<Card> GetCardListFromMemberID(long memberID)
        {
            return (from d in DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<Card>().Where(delegate (Card d) {
                return d.member_id == memberID;
            })
                select d).ToList<Card>();
        }

        public static ColorType GetColorTypeFromCard(Dorvatro.Card card)
        {
            // score_attribute is one-based, so attribute 1 is passed to the converter as colour 0.
            return CellController.ConvertColorTypeFromInt(((int) GetCardPropertyFromCard(card).score_attribute) - 1);
        }

        public static ColorType GetColorTypeFromCard(Card card)
        {
            return CellController.ConvertColorTypeFromInt(((int) GetCardPropertyFromCard(card).score_attribute) - 1);
        }

        public static UnitStatus GetUnitStatusFromCard(Dorvatro.Card card)
        {
            return new UnitStatus();
        }

        public static CardProperty GetCardPropertyFromCard(Dorvatro.Card card)
        {
            Card cardMaster = GetCardMaster(card);
            return GetCardPropertyFromCard(cardMaster);
        }

        /// <summary>
        /// Unlike GetCardPropertyFromCard, this is not cached and matches the awakening type as
        /// well as the card id.
        /// </summary>
        public static CardProperty GetCardPropertyFromCardAndAwakeningType(Card card, CardAwakening awake)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CardProperty>().Find(delegate (CardProperty obj) {
                return (obj.card_id == card.id) && (obj.awakening_type == ((int) awake));
            });
        }

        /// <summary>
        /// Caches the first property row found for the card id, whatever its awakening type.
        /// GetCardPropertyFromCardAndAwakeningType selects by type and GetCardProperty(Dorvatro.Card)
        /// by the user card's property id.
        /// </summary>
        public static CardProperty GetCardPropertyFromCard(Card master)
        {
            Type key = typeof(CardProperty);
            if (!cache.ContainsKey(key))
            {
                cache.Add(key, new Dictionary<long, IExtensible>());
            }
            if (!cache[key].ContainsKey(master.id))
            {
                cache[key].Add(master.id, DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CardProperty>().Find(delegate (CardProperty obj) {
                    return obj.card_id == master.id;
                }));
            }
            return (cache[key][master.id] as CardProperty);
        }

        public static CardProperty GetCardProperty(long id)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CardProperty>().Find(delegate (CardProperty obj) {
                return obj.id == id;
            });
        }

        /// <summary>
        /// Not cached. It matches the property row by the user card's own card_property_id.
        /// </summary>
        public static CardProperty GetCardProperty(Dorvatro.Card card)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CardProperty>().Find(delegate (CardProperty obj) {
                return obj.id == card.card_property_id;
            });
        }

        public static List<LevelGrowth> GetCardLevelGrowthList(Card card)
        {
            return GetLevelGrowthList(card.level_growth_id);
        }

        /// <summary>
        /// Growth rows share one level_growth_id and are told apart by level. This returns the
        /// value of the row for the exact level, or 0 when that level has no row.
        /// </summary>
        public static long GetCardExpFromLevel(Card card, long level)
        {
            LevelGrowth growth = (from g in GetLevelGrowthList(card.level_growth_id)
                where g.level == level
                select g).FirstOrDefault<LevelGrowth>();
            return ((growth == null) ? 0L : growth.value);
        }

        public static CardMaxLevel GetCardMaxLevel(Dorvatro.Card card)
        {
            return GetCardMaxLevel(GetCardMaster(card));
        }

        /// <summary>
        /// CardMaxLevel rows are keyed by rarity, so every card of the same rarity shares one row.
        /// </summary>
        public static CardMaxLevel GetCardMaxLevel(Card card)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CardMaxLevel>().Find(delegate (CardMaxLevel obj) {
                return obj.id == card.rarity;
            });
        }

        /// <summary>
        /// Sums the growth values of all levels below the given one, giving the total needed to
        /// reach it, and narrows the long sum to int.
        /// </summary>
        public static int GetTotalExpFromCardMasterAndLevel(Card card, int level)
        {
            long num = GetLevelGrowthList(card.level_growth_id).Where<LevelGrowth>(arg => arg.level < level).Sum<LevelGrowth>(arg => arg.value);
            return (int) num;
        }

        /// <summary>
        /// Starts from init_max_lv and adds each limit-break increment that is positive and whose
        /// rank has been reached, plus the awakening bonus when it is nonzero and isAwaking is set.
        /// For example, init 50, increments 5 each, rank 2 and awakening 10 give 50 + 5 + 5 + 10 =
        /// 70.
        /// </summary>
        public static long CalcCardMaxLevel(CardMaxLevel cardMaxLevel, long limitbreak_rank, bool isAwaking)
        {
            long init_max_lv = cardMaxLevel.init_max_lv;
            Action<long, long> action = delegate (long addLevel, long rank) {
                if ((addLevel > 0L) && (limitbreak_rank >= rank))
                {
                    init_max_lv += addLevel;
                }
            };
            action(cardMaxLevel.limitbreak_rank1, 1L);
            action(cardMaxLevel.limitbreak_rank2, 2L);
            action(cardMaxLevel.limitbreak_rank3, 3L);
            action(cardMaxLevel.limitbreak_rank4, 4L);
            if ((cardMaxLevel.awakening != 0) && isAwaking)
            {
                init_max_lv += cardMaxLevel.awakening;
            }
            return init_max_lv;
        }

        /// <summary>
        /// A card with a nonzero card_property_id gets the awakening bonus whenever its property's
        /// awakening_type is not 1. Then the increment of each rank from 1 up to the card's
        /// limitbreak_rank is added.
        /// </summary>
        public static long GetCardMaxLevel(Dorvatro.Card userCard, Card masterCard)
        {
            CardMaxLevel cardMaxLevel = GetCardMaxLevel(masterCard);
            long maxLevelValue = cardMaxLevel.init_max_lv;
            long maxLimitBreakRank = 0L;
            if (userCard.card_property_id != 0L)
            {
                CardProperty cardProperty = GetCardProperty(userCard);
                if (cardProperty.awakening_type != 1L)
                {
                    maxLevelValue += cardMaxLevel.awakening;
                }
            }
            // The arguments are the card's limit-break rank, the rank being tested (1 to 4) and
            // that rank's level increment from the master.
            Action<long, long, long> action = delegate (long cardRank, long rank, long addLevel) {
                if (rank != 0L)
                {
                    if (cardRank >= rank)
                    {
                        maxLevelValue += addLevel;
                    }
                    maxLimitBreakRank += 1L;
                }
            };
            action(userCard.limitbreak_rank, 1L, cardMaxLevel.limitbreak_rank1);
            action(userCard.limitbreak_rank, 2L, cardMaxLevel.limitbreak_rank2);
            action(userCard.limitbreak_rank, 3L, cardMaxLevel.limitbreak_rank3);
            action(userCard.limitbreak_rank, 4L, cardMaxLevel.limitbreak_rank4);
            return maxLevelValue;
        }

        /// <summary>
        /// Growth ids are shared by several rows, so this returns only the first row with the id.
        /// GetLevelGrowthList returns all of them.
        /// </summary>
        public static LevelGrowth GetLevelGrowth(long id)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<LevelGrowth>().Find(delegate (LevelGrowth obj) {
                return obj.id == id;
            });
        }

        public static List<LevelGrowth> GetLevelGrowthList(long id)
        {
            return (from obj in DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<LevelGrowth>()
                where obj.id == id
                select obj).ToList<LevelGrowth>();
        }

        /// <summary>
        /// Swaps in a fresh cacher under the same lock that GetPassiveSkillCacher uses, so readers
        /// see either the old instance or the new one.
        /// </summary>
        private static void RefreshPassiveSkillCache()
        {
            lock (passiveSkillCacheLock)
            {
                passiveSkillCacher = new MasterPassiveSkillCacher();
            }
        }

        /// <summary>
        /// Wraps RefreshPassiveSkillCache in an observable through Observable.ExecuteAsync.
        /// </summary>
        private static IObservable<UniRx.Unit> RefreshPassiveSkillCacheAsync()
        {
            return Observable.ExecuteAsync(new Action(MasterUtil.RefreshPassiveSkillCache), true);
        }

        /// <summary>
        /// Builds the cacher on first use inside the lock, so concurrent first callers share one
        /// instance.
        /// </summary>
        private static MasterPassiveSkillCacher GetPassiveSkillCacher()
        {
            lock (passiveSkillCacheLock)
            {
                return (passiveSkillCacher ?? (passiveSkillCacher = new MasterPassiveSkillCacher()));
            }
        }

        public static IEnumerable<PassiveSkill> GetPassiveSkillList(long id)
        {
            return GetPassiveSkillCacher().GetById(id);
        }

        /// <summary>
        /// Walks the growth rows in list order, keeping the level of the last row whose value does
        /// not exceed the card level. It stops at the first row that does. With rows (1, 1), (2,
        /// 20), (3, 40) and card level 25, it selects skill level 2. If the first row already
        /// exceeds the card level, skill level 1 is used. It returns null when the skill has no row
        /// at that level.
        /// </summary>
        public static PassiveSkill GetCardPassiveSkill(long id, long glowthID, long level)
        {
            List<LevelGrowth> levelGrowthList = GetLevelGrowthList(glowthID);
            long num = 1L;
            foreach (LevelGrowth growth in levelGrowthList)
            {
                if (growth.value > level)
                {
                    break;
                }
                num = growth.level;
            }
            foreach (PassiveSkill skill in GetPassiveSkillList(id))
            {
                if (skill.level == num)
                {
                    return skill;
                }
            }
            return null;
        }

        /// <summary>
        /// Each property has two passive skill slots, and an id of 0 marks an empty slot. The
        /// result holds 0 to 2 skills, in slot order.
        /// </summary>
        public static List<PassiveSkill> GetCardPassiveSkillList(Dorvatro.Card card)
        {
            List<PassiveSkill> list = new List<PassiveSkill>();
            CardProperty cardProperty = GetCardProperty(card);
            if (cardProperty.passive_skill_id_no1 != 0L)
            {
                PassiveSkill item = GetCardPassiveSkill(cardProperty.passive_skill_id_no1, cardProperty.passive_skill_growth_id_no1, card.level);
                if (item != null)
                {
                    list.Add(item);
                }
            }
            if (cardProperty.passive_skill_id_no2 != 0L)
            {
                PassiveSkill skill2 = GetCardPassiveSkill(cardProperty.passive_skill_id_no2, cardProperty.passive_skill_growth_id_no2, card.level);
                if (skill2 != null)
                {
                    list.Add(skill2);
                }
            }
            return list;
        }

        /// <summary>
        /// CardPictureRelease rows are keyed by rarity, like CardMaxLevel.
        /// </summary>
        public static CardPictureRelease GetCardPictureRelease(Card card)
        {
            return DesignPattern.Singleton<MasterCacher>.Instance.GetMaster<CardPictureRelease>().Find(delegate (CardPictureRelease obj) {
                return obj.id == card.rarity;
            });
        }

        public static CardPictureRelease GetCardPictureRelease(Dorvatro.Card card)
        {
            Card cardMaster = GetCardMaster(card);
            return GetCardPictureRelease(cardMaster);
        }

        /// <summary>
        /// The user card's level is passed as a float to the score curve.
        /// </summary>
        public static long GetScoreFromUserCard(Dorvatro.Card card)
        {
            Card master = GetCardMaster(card);
            return GetScoreFromParams(master, card.level);
        }

        /// <summary>
        /// Fits score = scale * level^c + offset through (1, min_score) and (max level, max_score),
        /// where c is socre_coefficient and Pow(1, c) is 1. For example, min 100, max 1000, c 1 and
        /// max level 10 give scale 900 / 9 = 100 and offset 0, so level 5 scores 500. The result is
        /// truncated to long.
        /// </summary>
        public static long GetScoreFromParams(Card master, float level)
        {
            long maxLevelFromCardMaster = GetMaxLevelFromCardMaster(master);
            CardProperty cardPropertyFromCard = GetCardPropertyFromCard(master);
            float scale = ((float) (cardPropertyFromCard.max_score - cardPropertyFromCard.min_score)) / (Mathf.Pow((float) maxLevelFromCardMaster, (float) cardPropertyFromCard.socre_coefficient) - Mathf.Pow(1f, (float) cardPropertyFromCard.socre_coefficient));
            float offset = ((float) cardPropertyFromCard.min_score) - (scale * Mathf.Pow(1f, (float) cardPropertyFromCard.socre_coefficient));
            float score = (scale * Mathf.Pow(level, (float) cardPropertyFromCard.socre_coefficient)) + offset;
            return (long) score;
        }
    }
}
