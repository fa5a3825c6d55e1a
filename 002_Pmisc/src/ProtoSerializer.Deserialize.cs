/*
 * Turns an integer type key into a call on the matching Read overload, letting this TypeModel
 * rebuild a message of one known type from a ProtoReader. The override receives the key, the
 * existing object and the reader. A single switch casts the object to the type tied to that key
 * and returns whatever that Read returns. Keys run from 0 to 329 in five namespace blocks, and
 * these blocks follow the order Pcommon, Quanonia, Pmisc, Proto, Dorvatro rather than alphabetical
 * order. Any key outside that range yields null, so whatever hands out keys must use exactly the
 * numbering this switch encodes.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;


    public sealed partial class ProtoSerializer : TypeModel
    {
/// <summary>
/// Maps a type number to the Read overload for one message type and hands it the existing object
/// and the reader. Each number stands for exactly one concrete type, so a number and the object
/// passed with it must belong together. The cast in each case throws InvalidCastException when the
/// object is of another type; it does not fall through to the null return. The numbers run without
/// gaps from 0 to 329, grouped by namespace (Pcommon, Quanonia, Pmisc, Proto, Dorvatro) and sorted by
/// name within each group. Adding a type in the middle of that order would shift every later
/// number. Every place that hands out these numbers would then have to change with this switch.
/// </summary>
protected override object Deserialize(int key, object value, ProtoReader source) {
    // Only the key chooses the case, and the runtime type of value is never checked before the
    // cast. Each case casts and returns in one statement, so exactly one Read overload runs per
    // call and no case falls through to the next. The cast is also what binds the call: without it
    // the argument is typed object and cannot select the typed overload.
    switch(key) {
// Pcommon block, keys 0 to 3. Error and Nocontent here share their names with Proto.Error (230)
// and Proto.Nocontent (242), and only the namespace in the cast tells them apart. If keys 0 and
// 230 were swapped, a Proto.Error would be sent to the Pcommon cast.
case 0: return Read((Pcommon.Error)value, source);
case 1: return Read((Pcommon.Nocontent)value, source);
case 2: return Read((Pcommon.Resources)value, source);
// A nested type takes the key right after its enclosing type, so Resources is 2 and
// Resources.ResourceEntry is 3. The same holds for 7 and 8, 248 and 249, and 269 and 270.
case 3: return Read((Pcommon.Resources.ResourceEntry)value, source);
// Quanonia block, keys 4 to 160, which is 157 types. Most entries pair a type with its List type,
// for example ActiveSkill 4 and ActiveSkillList 5, but this pairing comes only from name order.
// Mission 110 and MissionTarget 111 have no List entry, and StageEvent 143 sits between Stage 142
// and StageList 144.
case 4: return Read((Quanonia.ActiveSkill)value, source);
case 5: return Read((Quanonia.ActiveSkillList)value, source);
case 6: return Read((Quanonia.AdventureResource)value, source);
case 7: return Read((Quanonia.AdventureResourceList)value, source);
// ListEntry is nested in AdventureResourceList, not in AdventureResource, so it follows key 7 and
// not key 6.
case 8: return Read((Quanonia.AdventureResourceList.ListEntry)value, source);
case 9: return Read((Quanonia.All)value, source);
// A nested entry of Quanonia.All, numbered right after its parent like the other nested entries.
case 10: return Read((Quanonia.All.AdventureResourceEntry)value, source);
case 11: return Read((Quanonia.Ap)value, source);
case 12: return Read((Quanonia.ApList)value, source);
case 13: return Read((Quanonia.Appointment)value, source);
case 14: return Read((Quanonia.AppointmentList)value, source);
case 15: return Read((Quanonia.AppointmentMessage)value, source);
case 16: return Read((Quanonia.AppointmentMessageList)value, source);
case 17: return Read((Quanonia.AwakeningReceipe)value, source);
case 18: return Read((Quanonia.AwakeningReceipeList)value, source);
case 19: return Read((Quanonia.Banner)value, source);
case 20: return Read((Quanonia.BannerList)value, source);
case 21: return Read((Quanonia.BirthFestival)value, source);
case 22: return Read((Quanonia.BirthFestivalList)value, source);
case 23: return Read((Quanonia.BirthPlayer)value, source);
case 24: return Read((Quanonia.BirthPlayerList)value, source);
case 25: return Read((Quanonia.Boost)value, source);
case 26: return Read((Quanonia.BoostList)value, source);
// In name order, a name comes before longer names that start with it: Campaign 27, CampaignChapter
// 28, CampaignChapterList 29, CampaignList 30. A new Campaign-prefixed type has to be placed by
// that rule, and every key after it moves up by one.
case 27: return Read((Quanonia.Campaign)value, source);
case 28: return Read((Quanonia.CampaignChapter)value, source);
case 29: return Read((Quanonia.CampaignChapterList)value, source);
case 30: return Read((Quanonia.CampaignList)value, source);
case 31: return Read((Quanonia.CampaignReward)value, source);
case 32: return Read((Quanonia.CampaignRewardList)value, source);
// Appointment (13), Card, Chapter (44), Encore (54), HomeBackground (88), Item (94), Member (104),
// Puzzle (124), Quest (126), Stage (142) and Story (145) each have an unrelated Dorvatro type of
// the same name. Those are at 273, 279, 283, 286, 296, 298, 300, 311, 313, 320 and 322.
case 33: return Read((Quanonia.Card)value, source);
case 34: return Read((Quanonia.CardList)value, source);
case 35: return Read((Quanonia.CardMaxLevel)value, source);
case 36: return Read((Quanonia.CardMaxLevelList)value, source);
case 37: return Read((Quanonia.CardPictureRelease)value, source);
case 38: return Read((Quanonia.CardPictureReleaseList)value, source);
case 39: return Read((Quanonia.CardProperty)value, source);
case 40: return Read((Quanonia.CardPropertyList)value, source);
case 41: return Read((Quanonia.CellInfo)value, source);
// Quanonia.Challenge and ChallengeList (42, 43) are different from Pmisc.Challenge and
// ChallengeList (179, 180) and Proto.ChallengeList (221). Each namespace's type keeps its own
// number.
case 42: return Read((Quanonia.Challenge)value, source);
case 43: return Read((Quanonia.ChallengeList)value, source);
case 44: return Read((Quanonia.Chapter)value, source);
case 45: return Read((Quanonia.ChapterList)value, source);
case 46: return Read((Quanonia.ChapterTerm)value, source);
case 47: return Read((Quanonia.ChapterTermList)value, source);
case 48: return Read((Quanonia.Constant)value, source);
case 49: return Read((Quanonia.ConstantList)value, source);
case 50: return Read((Quanonia.ContinuationBonus)value, source);
case 51: return Read((Quanonia.ContinuationBonusList)value, source);
case 52: return Read((Quanonia.DefaultName)value, source);
case 53: return Read((Quanonia.DefaultNameList)value, source);
case 54: return Read((Quanonia.Encore)value, source);
case 55: return Read((Quanonia.EncoreAppear)value, source);
case 56: return Read((Quanonia.EncoreAppearList)value, source);
// EncoreList 57 comes after EncoreAppear 55 and EncoreAppearList 56 because the sort uses full
// names. Types are not grouped with their own list, so a list can be separated from its element
// type by other entries.
case 57: return Read((Quanonia.EncoreList)value, source);
case 58: return Read((Quanonia.EncoreStage)value, source);
case 59: return Read((Quanonia.EncoreStageList)value, source);
case 60: return Read((Quanonia.Feature)value, source);
case 61: return Read((Quanonia.FeatureEpReward)value, source);
case 62: return Read((Quanonia.FeatureEpRewardList)value, source);
case 63: return Read((Quanonia.FeatureHowto)value, source);
case 64: return Read((Quanonia.FeatureHowtoList)value, source);
case 65: return Read((Quanonia.FeatureList)value, source);
case 66: return Read((Quanonia.FeatureRankingReward)value, source);
case 67: return Read((Quanonia.FeatureRankingRewardList)value, source);
case 68: return Read((Quanonia.FeatureTalk)value, source);
case 69: return Read((Quanonia.FeatureTalkList)value, source);
case 70: return Read((Quanonia.FeatureTutorial)value, source);
case 71: return Read((Quanonia.FeatureTutorialList)value, source);
case 72: return Read((Quanonia.Feed)value, source);
case 73: return Read((Quanonia.FeedList)value, source);
case 74: return Read((Quanonia.FuncTutorial)value, source);
case 75: return Read((Quanonia.FuncTutorialList)value, source);
case 76: return Read((Quanonia.Gacha)value, source);
case 77: return Read((Quanonia.GachaGroupWeight)value, source);
case 78: return Read((Quanonia.GachaGroupWeightList)value, source);
case 79: return Read((Quanonia.GachaLineup)value, source);
case 80: return Read((Quanonia.GachaLineupList)value, source);
case 81: return Read((Quanonia.GachaList)value, source);
case 82: return Read((Quanonia.GachaOption)value, source);
case 83: return Read((Quanonia.GachaOptionList)value, source);
case 84: return Read((Quanonia.GachaPickup)value, source);
case 85: return Read((Quanonia.GachaPickupList)value, source);
case 86: return Read((Quanonia.Help)value, source);
case 87: return Read((Quanonia.HelpList)value, source);
case 88: return Read((Quanonia.HomeBackground)value, source);
case 89: return Read((Quanonia.HomeBackgroundList)value, source);
case 90: return Read((Quanonia.HomeMemberPicture)value, source);
case 91: return Read((Quanonia.HomeMemberPictureList)value, source);
case 92: return Read((Quanonia.HomeMessage)value, source);
case 93: return Read((Quanonia.HomeMessageList)value, source);
case 94: return Read((Quanonia.Item)value, source);
case 95: return Read((Quanonia.ItemList)value, source);
case 96: return Read((Quanonia.ItemVip)value, source);
case 97: return Read((Quanonia.ItemVipList)value, source);
case 98: return Read((Quanonia.LevelGrowth)value, source);
case 99: return Read((Quanonia.LevelGrowthList)value, source);
case 100: return Read((Quanonia.LoginBonus)value, source);
case 101: return Read((Quanonia.LoginBonusList)value, source);
case 102: return Read((Quanonia.LoginBonusSeq)value, source);
case 103: return Read((Quanonia.LoginBonusSeqList)value, source);
case 104: return Read((Quanonia.Member)value, source);
case 105: return Read((Quanonia.MemberList)value, source);
case 106: return Read((Quanonia.MemberMessage)value, source);
case 107: return Read((Quanonia.MemberMessageList)value, source);
case 108: return Read((Quanonia.MemorialPhoto)value, source);
case 109: return Read((Quanonia.MemorialPhotoList)value, source);
case 110: return Read((Quanonia.Mission)value, source);
case 111: return Read((Quanonia.MissionTarget)value, source);
case 112: return Read((Quanonia.Multilingual)value, source);
case 113: return Read((Quanonia.MultilingualList)value, source);
case 114: return Read((Quanonia.OfferWall)value, source);
case 115: return Read((Quanonia.OfferWallList)value, source);
case 116: return Read((Quanonia.PassiveSkill)value, source);
case 117: return Read((Quanonia.PassiveSkillList)value, source);
case 118: return Read((Quanonia.Player)value, source);
case 119: return Read((Quanonia.PlayerList)value, source);
case 120: return Read((Quanonia.PopRatio)value, source);
case 121: return Read((Quanonia.PopRatioList)value, source);
case 122: return Read((Quanonia.Promotion)value, source);
case 123: return Read((Quanonia.PromotionList)value, source);
case 124: return Read((Quanonia.Puzzle)value, source);
case 125: return Read((Quanonia.PuzzleList)value, source);
// Quanonia.Quest has QuestList at 127, while Dorvatro.Quest at 313 has none. A Dorvatro QuestList
// would take 314 and push ResponseChallenge and every later key up by one, which would move
// VipList to 330.
case 126: return Read((Quanonia.Quest)value, source);
// Three unrelated ShopList types exist: Quanonia here, Pmisc at 212 and Proto at 267. The cast
// decides which one applies, so the object passed must match the number exactly.
case 127: return Read((Quanonia.QuestList)value, source);
case 128: return Read((Quanonia.ResourceInitial)value, source);
case 129: return Read((Quanonia.ResourceInitialList)value, source);
case 130: return Read((Quanonia.Reward)value, source);
case 131: return Read((Quanonia.RewardList)value, source);
case 132: return Read((Quanonia.Round)value, source);
case 133: return Read((Quanonia.RoundList)value, source);
case 134: return Read((Quanonia.ScenarioChoices)value, source);
case 135: return Read((Quanonia.ScenarioChoicesList)value, source);
case 136: return Read((Quanonia.Season)value, source);
case 137: return Read((Quanonia.SeasonList)value, source);
case 138: return Read((Quanonia.Shop)value, source);
case 139: return Read((Quanonia.ShopFragmentGroup)value, source);
case 140: return Read((Quanonia.ShopFragmentGroupList)value, source);
case 141: return Read((Quanonia.ShopList)value, source);
case 142: return Read((Quanonia.Stage)value, source);
case 143: return Read((Quanonia.StageEvent)value, source);
case 144: return Read((Quanonia.StageList)value, source);
case 145: return Read((Quanonia.Story)value, source);
// Last Quanonia entry. Pmisc types start at the next number, 161.
case 146: return Read((Quanonia.StoryGroup)value, source);
case 147: return Read((Quanonia.StoryGroupList)value, source);
case 148: return Read((Quanonia.StoryList)value, source);
case 149: return Read((Quanonia.Tips)value, source);
case 150: return Read((Quanonia.TipsList)value, source);
case 151: return Read((Quanonia.Tutorial)value, source);
case 152: return Read((Quanonia.TutorialList)value, source);
case 153: return Read((Quanonia.UnitGroup)value, source);
case 154: return Read((Quanonia.UnitGroupList)value, source);
case 155: return Read((Quanonia.UnitGroupMember)value, source);
case 156: return Read((Quanonia.UnitGroupMemberList)value, source);
case 157: return Read((Quanonia.Version)value, source);
case 158: return Read((Quanonia.VersionList)value, source);
case 159: return Read((Quanonia.VirtualUser)value, source);
// Last Quanonia entry. Pmisc follows with no gap, so adding one Quanonia type shifts every Pmisc,
// Proto and Dorvatro key, for example Pmisc.BbsBookmark from 161 to 162.
case 160: return Read((Quanonia.VirtualUserList)value, source);
// Pmisc block, keys 161 to 216, which is 56 types. The fourteen Bbs types, 163 to 176, sort ahead
// of BirthFestivalHistory 177 because "Bbs" comes before "Bir".
case 161: return Read((Pmisc.BbsBookmark)value, source);
case 162: return Read((Pmisc.BbsBookmarkList)value, source);
// BirthFestivalHistory in Pmisc has a different number from Quanonia.BirthFestival (21).
case 163: return Read((Pmisc.BbsPost)value, source);
case 164: return Read((Pmisc.BbsPostFree)value, source);
case 165: return Read((Pmisc.BbsPostFreeList)value, source);
case 166: return Read((Pmisc.BbsPostList)value, source);
case 167: return Read((Pmisc.BbsPostMember)value, source);
case 168: return Read((Pmisc.BbsPostMemberList)value, source);
// Pmisc.Feature and FeatureList repeat names used in Quanonia (60, 65) with different numbers.
case 169: return Read((Pmisc.BbsReply)value, source);
case 170: return Read((Pmisc.BbsReplyList)value, source);
// Pmisc.FuncTutorial repeats a Quanonia name (74) and keeps its own number.
case 171: return Read((Pmisc.BbsTopic)value, source);
case 172: return Read((Pmisc.BbsTopicFree)value, source);
case 173: return Read((Pmisc.BbsTopicFreeList)value, source);
case 174: return Read((Pmisc.BbsTopicList)value, source);
case 175: return Read((Pmisc.BbsTopicMember)value, source);
case 176: return Read((Pmisc.BbsTopicMemberList)value, source);
case 177: return Read((Pmisc.BirthFestivalHistory)value, source);
case 178: return Read((Pmisc.BirthFestivalHistoryList)value, source);
// Pmisc.Challenge 179 and ChallengeList 180 are followed by ChallengeTotalSummary 181 and its list
// 182. ChallengeTotalSummary sorts after ChallengeList because "L" comes before "T".
case 179: return Read((Pmisc.Challenge)value, source);
case 180: return Read((Pmisc.ChallengeList)value, source);
case 181: return Read((Pmisc.ChallengeTotalSummary)value, source);
case 182: return Read((Pmisc.ChallengeTotalSummaryList)value, source);
case 183: return Read((Pmisc.Feature)value, source);
case 184: return Read((Pmisc.FeatureList)value, source);
case 185: return Read((Pmisc.FuncTutorial)value, source);
case 186: return Read((Pmisc.FuncTutorialList)value, source);
case 187: return Read((Pmisc.GachaHistory)value, source);
case 188: return Read((Pmisc.GachaHistoryList)value, source);
case 189: return Read((Pmisc.GachaReport)value, source);
case 190: return Read((Pmisc.GachaReportList)value, source);
case 191: return Read((Pmisc.LoginBonusHistory)value, source);
case 192: return Read((Pmisc.LoginBonusHistoryList)value, source);
case 193: return Read((Pmisc.MemberDearpoint)value, source);
case 194: return Read((Pmisc.MemberDearpointList)value, source);
// Pmisc.Shop has a different number from Quanonia.Shop (138).
case 195: return Read((Pmisc.NewsHistory)value, source);
case 196: return Read((Pmisc.NewsHistoryList)value, source);
case 197: return Read((Pmisc.NewsMaster)value, source);
case 198: return Read((Pmisc.NewsMasterList)value, source);
case 199: return Read((Pmisc.PaymentLog)value, source);
case 200: return Read((Pmisc.PaymentLogList)value, source);
// Pmisc.PresentList 202 and Proto.PresentList 246 share a name. The key alone decides which
// overload receives the object.
case 201: return Read((Pmisc.Present)value, source);
case 202: return Read((Pmisc.PresentList)value, source);
case 203: return Read((Pmisc.Reparation)value, source);
case 204: return Read((Pmisc.ReparationList)value, source);
case 205: return Read((Pmisc.ReparationMaster)value, source);
case 206: return Read((Pmisc.ReparationMasterList)value, source);
case 207: return Read((Pmisc.Review)value, source);
case 208: return Read((Pmisc.ReviewList)value, source);
case 209: return Read((Pmisc.Shop)value, source);
case 210: return Read((Pmisc.ShopFragmentLock)value, source);
case 211: return Read((Pmisc.ShopFragmentLockList)value, source);
case 212: return Read((Pmisc.ShopList)value, source);
case 213: return Read((Pmisc.ShopStock)value, source);
case 214: return Read((Pmisc.ShopStockList)value, source);
// Last Pmisc entry. Proto starts at 217 with no gap, so the Proto and Dorvatro keys depend on the
// exact size of every earlier block.
case 215: return Read((Pmisc.SuspendHistory)value, source);
case 216: return Read((Pmisc.SuspendHistoryList)value, source);
// Proto block, keys 217 to 272, which is 56 types. Few entries here have a List partner right
// after them, so neighbouring keys seldom form type and list pairs the way they mostly do in
// Quanonia.
case 217: return Read((Proto.AppointmentResult)value, source);
case 218: return Read((Proto.AwakeResult)value, source);
case 219: return Read((Proto.Cert)value, source);
case 220: return Read((Proto.ChallengeDoneCount)value, source);
case 221: return Read((Proto.ChallengeList)value, source);
case 222: return Read((Proto.ChallengeListAll)value, source);
case 223: return Read((Proto.ChallengeReceiveResult)value, source);
case 224: return Read((Proto.DearpointRanking)value, source);
case 225: return Read((Proto.DearpointRankingHistory)value, source);
case 226: return Read((Proto.DearpointRankingHistoryList)value, source);
case 227: return Read((Proto.EnhancementResult)value, source);
case 228: return Read((Proto.EpDetail)value, source);
case 229: return Read((Proto.EpReward)value, source);
// Proto.Error sorts after EpDetail 228 and EpReward 229 because "Ep" comes before "Er". It is a
// different type from Pcommon.Error at 0.
case 230: return Read((Proto.Error)value, source);
case 231: return Read((Proto.EventPuzzleResult)value, source);
case 232: return Read((Proto.FeatureRanking)value, source);
case 233: return Read((Proto.FeatureTop)value, source);
case 234: return Read((Proto.FollowCount)value, source);
case 235: return Read((Proto.GachaResult)value, source);
case 236: return Read((Proto.Goods)value, source);
case 237: return Read((Proto.GoodsCardParam)value, source);
case 238: return Read((Proto.ImportFileNameList)value, source);
// ListUser 239 comes before ListUsers 240 by the same prefix rule as Campaign and CampaignList.
case 239: return Read((Proto.ListUser)value, source);
case 240: return Read((Proto.ListUsers)value, source);
case 241: return Read((Proto.Master)value, source);
case 242: return Read((Proto.Nocontent)value, source);
case 243: return Read((Proto.NoticeAll)value, source);
case 244: return Read((Proto.NoticeLoginBonus)value, source);
case 245: return Read((Proto.NoticeNews)value, source);
case 246: return Read((Proto.PresentList)value, source);
case 247: return Read((Proto.PresentResult)value, source);
case 248: return Read((Proto.Profile)value, source);
case 249: return Read((Proto.Profile.DearPointEntry)value, source);
case 250: return Read((Proto.PuzzleCard)value, source);
case 251: return Read((Proto.PuzzleHelper)value, source);
case 252: return Read((Proto.PuzzleRanking)value, source);
case 253: return Read((Proto.PuzzleResult)value, source);
case 254: return Read((Proto.PuzzleStart)value, source);
case 255: return Read((Proto.Ranking)value, source);
case 256: return Read((Proto.RankingData)value, source);
// RankListUser 257 comes before RankUser 258 because "RankL" sorts before "RankU".
case 257: return Read((Proto.RankListUser)value, source);
case 258: return Read((Proto.RankUser)value, source);
// Dorvatro block, from 273 to 329, the last number handled.
case 259: return Read((Proto.ReferentialConstraintViolationColumn)value, source);
case 260: return Read((Proto.ReferentialConstraintViolationColumnRefPart)value, source);
case 261: return Read((Proto.ReferentialConstraintViolationRefKey)value, source);
case 262: return Read((Proto.ReferentialConstraintViolationTable)value, source);
case 263: return Read((Proto.ReferentialConstraintViolationTableList)value, source);
case 264: return Read((Proto.ReferentialConstraintViolationValue)value, source);
case 265: return Read((Proto.ResultItemSell)value, source);
case 266: return Read((Proto.ReviewURLResult)value, source);
case 267: return Read((Proto.ShopList)value, source);
case 268: return Read((Proto.ShopResult)value, source);
case 269: return Read((Proto.StoredData)value, source);
// UnlockStoriesEntry is nested in StoredData, so it takes 270 directly after StoredData 269, and
// TutorialDone follows at 271.
case 270: return Read((Proto.StoredData.UnlockStoriesEntry)value, source);
case 271: return Read((Proto.TutorialDone)value, source);
// Last Proto entry. The Dorvatro block starts at 273 with no gap.
case 272: return Read((Proto.UnitCard)value, source);
// Dorvatro block, keys 273 to 329, which is 57 types. Appointment here and Quanonia.Appointment at
// 13 are unrelated types despite the shared name.
case 273: return Read((Dorvatro.Appointment)value, source);
case 274: return Read((Dorvatro.AppointmentList)value, source);
case 275: return Read((Dorvatro.Block)value, source);
case 276: return Read((Dorvatro.BlockList)value, source);
case 277: return Read((Dorvatro.Book)value, source);
case 278: return Read((Dorvatro.BookList)value, source);
case 279: return Read((Dorvatro.Card)value, source);
case 280: return Read((Dorvatro.CardList)value, source);
case 281: return Read((Dorvatro.CardStory)value, source);
case 282: return Read((Dorvatro.CardStoryList)value, source);
case 283: return Read((Dorvatro.Chapter)value, source);
case 284: return Read((Dorvatro.ChapterList)value, source);
case 285: return Read((Dorvatro.Currency)value, source);
// Dorvatro.Member and MemberList repeat Quanonia names (104, 105) with different numbers.
case 286: return Read((Dorvatro.Encore)value, source);
case 287: return Read((Dorvatro.EncoreList)value, source);
case 288: return Read((Dorvatro.EncorePuzzle)value, source);
case 289: return Read((Dorvatro.EncorePuzzleList)value, source);
case 290: return Read((Dorvatro.EventCollection)value, source);
// EventCollectionItem 291 follows EventCollection 290 by the prefix rule, and neither of them has
// a List entry.
case 291: return Read((Dorvatro.EventCollectionItem)value, source);
case 292: return Read((Dorvatro.FcmToken)value, source);
case 293: return Read((Dorvatro.FcmTokenList)value, source);
case 294: return Read((Dorvatro.Follow)value, source);
case 295: return Read((Dorvatro.FollowList)value, source);
case 296: return Read((Dorvatro.HomeBackground)value, source);
case 297: return Read((Dorvatro.HomeBackgroundList)value, source);
case 298: return Read((Dorvatro.Item)value, source);
case 299: return Read((Dorvatro.ItemList)value, source);
case 300: return Read((Dorvatro.Member)value, source);
case 301: return Read((Dorvatro.MemberList)value, source);
case 302: return Read((Dorvatro.MemberPicture)value, source);
case 303: return Read((Dorvatro.MemberPictureList)value, source);
case 304: return Read((Dorvatro.Options)value, source);
case 305: return Read((Dorvatro.OptionsList)value, source);
// Dorvatro.Stage and StageList are separate from Quanonia.Stage and StageList (142, 144).
case 306: return Read((Dorvatro.OtherUser)value, source);
case 307: return Read((Dorvatro.OtherUserList)value, source);
// Dorvatro.Profile 308 is separate from Proto.Profile 248 and has no nested entry here.
// ProfileCard 309 and ProfileUnit 310 follow it by name.
case 308: return Read((Dorvatro.Profile)value, source);
case 309: return Read((Dorvatro.ProfileCard)value, source);
case 310: return Read((Dorvatro.ProfileUnit)value, source);
case 311: return Read((Dorvatro.Puzzle)value, source);
case 312: return Read((Dorvatro.PuzzleList)value, source);
case 313: return Read((Dorvatro.Quest)value, source);
case 314: return Read((Dorvatro.ResponseChallenge)value, source);
case 315: return Read((Dorvatro.ResponseChallengeList)value, source);
// ResponseSpecialTryAppear 316 and ResponseSpecialTrySuccess 317 sort under R, before SearchUser
// 318. SpecialTryProbabilityUp 319 comes after SearchUser because "Se" precedes "Sp".
case 316: return Read((Dorvatro.ResponseSpecialTryAppear)value, source);
case 317: return Read((Dorvatro.ResponseSpecialTrySuccess)value, source);
case 318: return Read((Dorvatro.SearchUser)value, source);
case 319: return Read((Dorvatro.SpecialTryProbabilityUp)value, source);
case 320: return Read((Dorvatro.Stage)value, source);
case 321: return Read((Dorvatro.StageList)value, source);
case 322: return Read((Dorvatro.Story)value, source);
case 323: return Read((Dorvatro.StoryList)value, source);
case 324: return Read((Dorvatro.Unit)value, source);
case 325: return Read((Dorvatro.UnitList)value, source);
case 326: return Read((Dorvatro.User)value, source);
case 327: return Read((Dorvatro.UserList)value, source);
// Vip 328 and VipList 329 are the last two entries because no Dorvatro type sorts after them.
case 328: return Read((Dorvatro.Vip)value, source);
// Highest number handled. A new type sorted after Dorvatro.VipList would take 330, which needs a new
// case here.
case 329: return Read((Dorvatro.VipList)value, source);
  }
  // Reached only for keys outside 0 to 329, such as -1 or 330. Neither value nor source is touched
  // on this path, and the caller gets null rather than an exception.
  return null;
}
    }
