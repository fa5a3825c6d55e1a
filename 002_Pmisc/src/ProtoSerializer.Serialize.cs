/*
 * Serializes one protobuf-net message object by dispatching on an integer key. The override
 * receives the key, the boxed value and the ProtoWriter, casts the value to the type tied to that
 * key, and hands it to the matching strongly typed Write overload, which puts its fields into
 * dest. The keys run without gaps from 0 to 329 and are grouped by namespace in the order Pcommon,
 * Quanonia, Pmisc, Proto and Dorvatro. Within each group the types are in alphabetical order of
 * name, and each nested type comes right after its parent. No state is kept here, so the whole
 * contract is the key-to-type pairing: the key given for a value has to be the one listed for its
 * type.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
	/// <summary>
	/// The protobuf-net TypeModel base calls this with the key it resolved for the value's type.
	/// The method returns nothing. Its only effect is what the chosen Write overload puts into
	/// dest. If value is an object of a type other than the one paired with key, the cast throws
	/// InvalidCastException before any writer runs. For example, key 33 with a Quanonia.CardList
	/// throws, because 33 is Quanonia.Card and CardList is 34.
	/// </summary>
	protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// There is no default branch. A key below 0 or above 329 matches no case, and the method
		// returns normally with dest untouched, so the caller gets no error for such a key.
		switch (key)
		{
		// The Pcommon keys 0 to 3 come first in the table. A new Pcommon type would therefore move
		// every key from 4 upward, which is the whole rest of the table.
		case 0:
			// Every case has the same shape. The cast fixes the static type, so the compiler binds
			// the Write overload for exactly that type. Changing a cast changes which writer runs
			// even if the key stays the same.
			Write((Pcommon.Error)value, dest);
			break;
		case 1:
			Write((Pcommon.Nocontent)value, dest);
			break;
		case 2:
			Write((Pcommon.Resources)value, dest);
			break;
		case 3:
			Write((Pcommon.Resources.ResourceEntry)value, dest);
			break;
		// Keys 4 to 160 cover the Quanonia types. Almost every record type is followed at once by
		// its list type, so a new master pair takes two consecutive keys and pushes every later
		// key up by two.
		case 4:
			Write((Quanonia.ActiveSkill)value, dest);
			break;
		case 5:
			Write((Quanonia.ActiveSkillList)value, dest);
			break;
		case 6:
			Write((Quanonia.AdventureResource)value, dest);
			break;
		case 7:
			Write((Quanonia.AdventureResourceList)value, dest);
			break;
		// AdventureResourceList.ListEntry is nested in the list type at key 7 and takes key 8.
		// That is why the next top-level record, All, lands on 9 instead of 8.
		case 8:
			Write((Quanonia.AdventureResourceList.ListEntry)value, dest);
			break;
		// Quanonia.All comes before its nested AdventureResourceEntry at key 10, the same
		// parent-then-entry order used for Resources at 2 and 3.
		case 9:
			Write((Quanonia.All)value, dest);
			break;
		case 10:
			Write((Quanonia.All.AdventureResourceEntry)value, dest);
			break;
		case 11:
			Write((Quanonia.Ap)value, dest);
			break;
		case 12:
			Write((Quanonia.ApList)value, dest);
			break;
		case 13:
			Write((Quanonia.Appointment)value, dest);
			break;
		case 14:
			Write((Quanonia.AppointmentList)value, dest);
			break;
		case 15:
			Write((Quanonia.AppointmentMessage)value, dest);
			break;
		case 16:
			Write((Quanonia.AppointmentMessageList)value, dest);
			break;
		case 17:
			Write((Quanonia.AwakeningReceipe)value, dest);
			break;
		case 18:
			Write((Quanonia.AwakeningReceipeList)value, dest);
			break;
		case 19:
			Write((Quanonia.Banner)value, dest);
			break;
		case 20:
			Write((Quanonia.BannerList)value, dest);
			break;
		case 21:
			Write((Quanonia.BirthFestival)value, dest);
			break;
		case 22:
			Write((Quanonia.BirthFestivalList)value, dest);
			break;
		case 23:
			Write((Quanonia.BirthPlayer)value, dest);
			break;
		case 24:
			Write((Quanonia.BirthPlayerList)value, dest);
			break;
		case 25:
			Write((Quanonia.Boost)value, dest);
			break;
		case 26:
			Write((Quanonia.BoostList)value, dest);
			break;
		// The pairing gives way to alphabetical order where names share a prefix. Campaign is 27,
		// CampaignChapter 28, CampaignChapterList 29, and only then CampaignList 30, so this list
		// sits three keys after its record.
		case 27:
			Write((Quanonia.Campaign)value, dest);
			break;
		case 28:
			Write((Quanonia.CampaignChapter)value, dest);
			break;
		case 29:
			Write((Quanonia.CampaignChapterList)value, dest);
			break;
		case 30:
			Write((Quanonia.CampaignList)value, dest);
			break;
		case 31:
			Write((Quanonia.CampaignReward)value, dest);
			break;
		case 32:
			Write((Quanonia.CampaignRewardList)value, dest);
			break;
		case 33:
			Write((Quanonia.Card)value, dest);
			break;
		case 34:
			Write((Quanonia.CardList)value, dest);
			break;
		case 35:
			Write((Quanonia.CardMaxLevel)value, dest);
			break;
		case 36:
			Write((Quanonia.CardMaxLevelList)value, dest);
			break;
		case 37:
			Write((Quanonia.CardPictureRelease)value, dest);
			break;
		case 38:
			Write((Quanonia.CardPictureReleaseList)value, dest);
			break;
		case 39:
			Write((Quanonia.CardProperty)value, dest);
			break;
		case 40:
			Write((Quanonia.CardPropertyList)value, dest);
			break;
		// CellInfo has no list type in the table and so takes a single key; Challenge and its list
		// follow at 42 and 43.
		case 41:
			Write((Quanonia.CellInfo)value, dest);
			break;
		case 42:
			Write((Quanonia.Challenge)value, dest);
			break;
		case 43:
			Write((Quanonia.ChallengeList)value, dest);
			break;
		case 44:
			Write((Quanonia.Chapter)value, dest);
			break;
		case 45:
			Write((Quanonia.ChapterList)value, dest);
			break;
		case 46:
			Write((Quanonia.ChapterTerm)value, dest);
			break;
		case 47:
			Write((Quanonia.ChapterTermList)value, dest);
			break;
		case 48:
			Write((Quanonia.Constant)value, dest);
			break;
		case 49:
			Write((Quanonia.ConstantList)value, dest);
			break;
		case 50:
			Write((Quanonia.ContinuationBonus)value, dest);
			break;
		case 51:
			Write((Quanonia.ContinuationBonusList)value, dest);
			break;
		case 52:
			Write((Quanonia.DefaultName)value, dest);
			break;
		case 53:
			Write((Quanonia.DefaultNameList)value, dest);
			break;
		// Encore and EncoreAppear interleave by name: Encore 54, EncoreAppear 55, EncoreAppearList
		// 56, EncoreList 57.
		case 54:
			Write((Quanonia.Encore)value, dest);
			break;
		case 55:
			Write((Quanonia.EncoreAppear)value, dest);
			break;
		case 56:
			Write((Quanonia.EncoreAppearList)value, dest);
			break;
		case 57:
			Write((Quanonia.EncoreList)value, dest);
			break;
		case 58:
			Write((Quanonia.EncoreStage)value, dest);
			break;
		case 59:
			Write((Quanonia.EncoreStageList)value, dest);
			break;
		case 60:
			Write((Quanonia.Feature)value, dest);
			break;
		case 61:
			Write((Quanonia.FeatureEpReward)value, dest);
			break;
		case 62:
			Write((Quanonia.FeatureEpRewardList)value, dest);
			break;
		case 63:
			Write((Quanonia.FeatureHowto)value, dest);
			break;
		case 64:
			Write((Quanonia.FeatureHowtoList)value, dest);
			break;
		case 65:
			Write((Quanonia.FeatureList)value, dest);
			break;
		case 66:
			Write((Quanonia.FeatureRankingReward)value, dest);
			break;
		case 67:
			Write((Quanonia.FeatureRankingRewardList)value, dest);
			break;
		case 68:
			Write((Quanonia.FeatureTalk)value, dest);
			break;
		case 69:
			Write((Quanonia.FeatureTalkList)value, dest);
			break;
		case 70:
			Write((Quanonia.FeatureTutorial)value, dest);
			break;
		case 71:
			Write((Quanonia.FeatureTutorialList)value, dest);
			break;
		case 72:
			Write((Quanonia.Feed)value, dest);
			break;
		case 73:
			Write((Quanonia.FeedList)value, dest);
			break;
		case 74:
			Write((Quanonia.FuncTutorial)value, dest);
			break;
		case 75:
			Write((Quanonia.FuncTutorialList)value, dest);
			break;
		// Gacha at 76 and GachaList at 81 are five keys apart because GachaGroupWeight,
		// GachaLineup and their lists sort between them. GachaLineupList comes before GachaList
		// because after the shared letters the names differ on n against s.
		case 76:
			Write((Quanonia.Gacha)value, dest);
			break;
		case 77:
			Write((Quanonia.GachaGroupWeight)value, dest);
			break;
		case 78:
			Write((Quanonia.GachaGroupWeightList)value, dest);
			break;
		case 79:
			Write((Quanonia.GachaLineup)value, dest);
			break;
		case 80:
			Write((Quanonia.GachaLineupList)value, dest);
			break;
		case 81:
			Write((Quanonia.GachaList)value, dest);
			break;
		case 82:
			Write((Quanonia.GachaOption)value, dest);
			break;
		case 83:
			Write((Quanonia.GachaOptionList)value, dest);
			break;
		case 84:
			Write((Quanonia.GachaPickup)value, dest);
			break;
		case 85:
			Write((Quanonia.GachaPickupList)value, dest);
			break;
		case 86:
			Write((Quanonia.Help)value, dest);
			break;
		case 87:
			Write((Quanonia.HelpList)value, dest);
			break;
		case 88:
			Write((Quanonia.HomeBackground)value, dest);
			break;
		case 89:
			Write((Quanonia.HomeBackgroundList)value, dest);
			break;
		case 90:
			Write((Quanonia.HomeMemberPicture)value, dest);
			break;
		case 91:
			Write((Quanonia.HomeMemberPictureList)value, dest);
			break;
		case 92:
			Write((Quanonia.HomeMessage)value, dest);
			break;
		case 93:
			Write((Quanonia.HomeMessageList)value, dest);
			break;
		case 94:
			Write((Quanonia.Item)value, dest);
			break;
		case 95:
			Write((Quanonia.ItemList)value, dest);
			break;
		case 96:
			Write((Quanonia.ItemVip)value, dest);
			break;
		case 97:
			Write((Quanonia.ItemVipList)value, dest);
			break;
		case 98:
			Write((Quanonia.LevelGrowth)value, dest);
			break;
		case 99:
			Write((Quanonia.LevelGrowthList)value, dest);
			break;
		case 100:
			Write((Quanonia.LoginBonus)value, dest);
			break;
		case 101:
			Write((Quanonia.LoginBonusList)value, dest);
			break;
		case 102:
			Write((Quanonia.LoginBonusSeq)value, dest);
			break;
		case 103:
			Write((Quanonia.LoginBonusSeqList)value, dest);
			break;
		case 104:
			Write((Quanonia.Member)value, dest);
			break;
		case 105:
			Write((Quanonia.MemberList)value, dest);
			break;
		case 106:
			Write((Quanonia.MemberMessage)value, dest);
			break;
		case 107:
			Write((Quanonia.MemberMessageList)value, dest);
			break;
		case 108:
			Write((Quanonia.MemorialPhoto)value, dest);
			break;
		case 109:
			Write((Quanonia.MemorialPhotoList)value, dest);
			break;
		// Mission and MissionTarget at 110 and 111 have no list types, so each takes one key and
		// Multilingual begins at 112.
		case 110:
			Write((Quanonia.Mission)value, dest);
			break;
		case 111:
			Write((Quanonia.MissionTarget)value, dest);
			break;
		case 112:
			Write((Quanonia.Multilingual)value, dest);
			break;
		case 113:
			Write((Quanonia.MultilingualList)value, dest);
			break;
		case 114:
			Write((Quanonia.OfferWall)value, dest);
			break;
		case 115:
			Write((Quanonia.OfferWallList)value, dest);
			break;
		case 116:
			Write((Quanonia.PassiveSkill)value, dest);
			break;
		case 117:
			Write((Quanonia.PassiveSkillList)value, dest);
			break;
		case 118:
			Write((Quanonia.Player)value, dest);
			break;
		case 119:
			Write((Quanonia.PlayerList)value, dest);
			break;
		case 120:
			Write((Quanonia.PopRatio)value, dest);
			break;
		case 121:
			Write((Quanonia.PopRatioList)value, dest);
			break;
		case 122:
			Write((Quanonia.Promotion)value, dest);
			break;
		case 123:
			Write((Quanonia.PromotionList)value, dest);
			break;
		case 124:
			Write((Quanonia.Puzzle)value, dest);
			break;
		case 125:
			Write((Quanonia.PuzzleList)value, dest);
			break;
		case 126:
			Write((Quanonia.Quest)value, dest);
			break;
		case 127:
			Write((Quanonia.QuestList)value, dest);
			break;
		case 128:
			Write((Quanonia.ResourceInitial)value, dest);
			break;
		case 129:
			Write((Quanonia.ResourceInitialList)value, dest);
			break;
		case 130:
			Write((Quanonia.Reward)value, dest);
			break;
		case 131:
			Write((Quanonia.RewardList)value, dest);
			break;
		case 132:
			Write((Quanonia.Round)value, dest);
			break;
		case 133:
			Write((Quanonia.RoundList)value, dest);
			break;
		case 134:
			Write((Quanonia.ScenarioChoices)value, dest);
			break;
		case 135:
			Write((Quanonia.ScenarioChoicesList)value, dest);
			break;
		case 136:
			Write((Quanonia.Season)value, dest);
			break;
		case 137:
			Write((Quanonia.SeasonList)value, dest);
			break;
		// Shop at 138 is separated from ShopList at 141 by ShopFragmentGroup and its list at 139
		// and 140. Stage 142, StageEvent 143 and StageList 144 below follow the same rule, with
		// one single-key type in between.
		case 138:
			Write((Quanonia.Shop)value, dest);
			break;
		case 139:
			Write((Quanonia.ShopFragmentGroup)value, dest);
			break;
		case 140:
			Write((Quanonia.ShopFragmentGroupList)value, dest);
			break;
		case 141:
			Write((Quanonia.ShopList)value, dest);
			break;
		case 142:
			Write((Quanonia.Stage)value, dest);
			break;
		case 143:
			Write((Quanonia.StageEvent)value, dest);
			break;
		case 144:
			Write((Quanonia.StageList)value, dest);
			break;
		case 145:
			Write((Quanonia.Story)value, dest);
			break;
		case 146:
			Write((Quanonia.StoryGroup)value, dest);
			break;
		case 147:
			Write((Quanonia.StoryGroupList)value, dest);
			break;
		case 148:
			Write((Quanonia.StoryList)value, dest);
			break;
		case 149:
			Write((Quanonia.Tips)value, dest);
			break;
		case 150:
			Write((Quanonia.TipsList)value, dest);
			break;
		case 151:
			Write((Quanonia.Tutorial)value, dest);
			break;
		case 152:
			Write((Quanonia.TutorialList)value, dest);
			break;
		case 153:
			Write((Quanonia.UnitGroup)value, dest);
			break;
		case 154:
			Write((Quanonia.UnitGroupList)value, dest);
			break;
		case 155:
			Write((Quanonia.UnitGroupMember)value, dest);
			break;
		case 156:
			Write((Quanonia.UnitGroupMemberList)value, dest);
			break;
		case 157:
			Write((Quanonia.Version)value, dest);
			break;
		case 158:
			Write((Quanonia.VersionList)value, dest);
			break;
		case 159:
			Write((Quanonia.VirtualUser)value, dest);
			break;
		// VirtualUserList at 160 is the last Quanonia key, and the Pmisc block starts at 161 with
		// no gap. Adding or removing a Quanonia type therefore moves every Pmisc, Proto and
		// Dorvatro key.
		case 160:
			Write((Quanonia.VirtualUserList)value, dest);
			break;
		// Keys 161 to 216 cover the Pmisc types. Several names here, such as Challenge, Feature,
		// FuncTutorial and Shop, also exist in Quanonia; they are separate types with separate
		// keys, and the namespace in the cast is what decides which writer runs.
		case 161:
			Write((Pmisc.BbsBookmark)value, dest);
			break;
		case 162:
			Write((Pmisc.BbsBookmarkList)value, dest);
			break;
		// BbsPost at 163 and BbsPostList at 166 enclose BbsPostFree and BbsPostFreeList at 164 and
		// 165. The BbsTopic types at 171 to 174 repeat the same pattern.
		case 163:
			Write((Pmisc.BbsPost)value, dest);
			break;
		case 164:
			Write((Pmisc.BbsPostFree)value, dest);
			break;
		case 165:
			Write((Pmisc.BbsPostFreeList)value, dest);
			break;
		case 166:
			Write((Pmisc.BbsPostList)value, dest);
			break;
		case 167:
			Write((Pmisc.BbsPostMember)value, dest);
			break;
		case 168:
			Write((Pmisc.BbsPostMemberList)value, dest);
			break;
		case 169:
			Write((Pmisc.BbsReply)value, dest);
			break;
		case 170:
			Write((Pmisc.BbsReplyList)value, dest);
			break;
		case 171:
			Write((Pmisc.BbsTopic)value, dest);
			break;
		case 172:
			Write((Pmisc.BbsTopicFree)value, dest);
			break;
		case 173:
			Write((Pmisc.BbsTopicFreeList)value, dest);
			break;
		case 174:
			Write((Pmisc.BbsTopicList)value, dest);
			break;
		case 175:
			Write((Pmisc.BbsTopicMember)value, dest);
			break;
		case 176:
			Write((Pmisc.BbsTopicMemberList)value, dest);
			break;
		case 177:
			Write((Pmisc.BirthFestivalHistory)value, dest);
			break;
		case 178:
			Write((Pmisc.BirthFestivalHistoryList)value, dest);
			break;
		case 179:
			Write((Pmisc.Challenge)value, dest);
			break;
		case 180:
			Write((Pmisc.ChallengeList)value, dest);
			break;
		case 181:
			Write((Pmisc.ChallengeTotalSummary)value, dest);
			break;
		case 182:
			Write((Pmisc.ChallengeTotalSummaryList)value, dest);
			break;
		case 183:
			Write((Pmisc.Feature)value, dest);
			break;
		case 184:
			Write((Pmisc.FeatureList)value, dest);
			break;
		case 185:
			Write((Pmisc.FuncTutorial)value, dest);
			break;
		case 186:
			Write((Pmisc.FuncTutorialList)value, dest);
			break;
		case 187:
			Write((Pmisc.GachaHistory)value, dest);
			break;
		case 188:
			Write((Pmisc.GachaHistoryList)value, dest);
			break;
		case 189:
			Write((Pmisc.GachaReport)value, dest);
			break;
		case 190:
			Write((Pmisc.GachaReportList)value, dest);
			break;
		case 191:
			Write((Pmisc.LoginBonusHistory)value, dest);
			break;
		case 192:
			Write((Pmisc.LoginBonusHistoryList)value, dest);
			break;
		case 193:
			Write((Pmisc.MemberDearpoint)value, dest);
			break;
		case 194:
			Write((Pmisc.MemberDearpointList)value, dest);
			break;
		case 195:
			Write((Pmisc.NewsHistory)value, dest);
			break;
		case 196:
			Write((Pmisc.NewsHistoryList)value, dest);
			break;
		case 197:
			Write((Pmisc.NewsMaster)value, dest);
			break;
		case 198:
			Write((Pmisc.NewsMasterList)value, dest);
			break;
		case 199:
			Write((Pmisc.PaymentLog)value, dest);
			break;
		case 200:
			Write((Pmisc.PaymentLogList)value, dest);
			break;
		case 201:
			Write((Pmisc.Present)value, dest);
			break;
		case 202:
			Write((Pmisc.PresentList)value, dest);
			break;
		case 203:
			Write((Pmisc.Reparation)value, dest);
			break;
		case 204:
			Write((Pmisc.ReparationList)value, dest);
			break;
		case 205:
			Write((Pmisc.ReparationMaster)value, dest);
			break;
		case 206:
			Write((Pmisc.ReparationMasterList)value, dest);
			break;
		case 207:
			Write((Pmisc.Review)value, dest);
			break;
		case 208:
			Write((Pmisc.ReviewList)value, dest);
			break;
		case 209:
			Write((Pmisc.Shop)value, dest);
			break;
		case 210:
			Write((Pmisc.ShopFragmentLock)value, dest);
			break;
		case 211:
			Write((Pmisc.ShopFragmentLockList)value, dest);
			break;
		case 212:
			Write((Pmisc.ShopList)value, dest);
			break;
		case 213:
			Write((Pmisc.ShopStock)value, dest);
			break;
		case 214:
			Write((Pmisc.ShopStockList)value, dest);
			break;
		case 215:
			Write((Pmisc.SuspendHistory)value, dest);
			break;
		// SuspendHistoryList at 216 closes the Pmisc block. Every Pmisc record from 161 on has its
		// list type either right after it or a few keys later, giving 28 pairs and 56 keys in all.
		case 216:
			Write((Pmisc.SuspendHistoryList)value, dest);
			break;
		// Keys 217 to 272 are the Proto types. Here most types stand alone with no list partner,
		// so inserting one in its alphabetical place shifts every later key by one rather than
		// two.
		case 217:
			Write((Proto.AppointmentResult)value, dest);
			break;
		case 218:
			Write((Proto.AwakeResult)value, dest);
			break;
		case 219:
			Write((Proto.Cert)value, dest);
			break;
		case 220:
			Write((Proto.ChallengeDoneCount)value, dest);
			break;
		case 221:
			Write((Proto.ChallengeList)value, dest);
			break;
		case 222:
			Write((Proto.ChallengeListAll)value, dest);
			break;
		case 223:
			Write((Proto.ChallengeReceiveResult)value, dest);
			break;
		case 224:
			Write((Proto.DearpointRanking)value, dest);
			break;
		case 225:
			Write((Proto.DearpointRankingHistory)value, dest);
			break;
		case 226:
			Write((Proto.DearpointRankingHistoryList)value, dest);
			break;
		case 227:
			Write((Proto.EnhancementResult)value, dest);
			break;
		case 228:
			Write((Proto.EpDetail)value, dest);
			break;
		case 229:
			Write((Proto.EpReward)value, dest);
			break;
		// Proto.Error at 230 and Pcommon.Error at 0 are different types with different keys. The
		// same holds for Proto.Nocontent at 242 and Pcommon.Nocontent at 1.
		case 230:
			Write((Proto.Error)value, dest);
			break;
		case 231:
			Write((Proto.EventPuzzleResult)value, dest);
			break;
		case 232:
			Write((Proto.FeatureRanking)value, dest);
			break;
		case 233:
			Write((Proto.FeatureTop)value, dest);
			break;
		case 234:
			Write((Proto.FollowCount)value, dest);
			break;
		case 235:
			Write((Proto.GachaResult)value, dest);
			break;
		case 236:
			Write((Proto.Goods)value, dest);
			break;
		case 237:
			Write((Proto.GoodsCardParam)value, dest);
			break;
		case 238:
			Write((Proto.ImportFileNameList)value, dest);
			break;
		case 239:
			Write((Proto.ListUser)value, dest);
			break;
		case 240:
			Write((Proto.ListUsers)value, dest);
			break;
		case 241:
			Write((Proto.Master)value, dest);
			break;
		case 242:
			Write((Proto.Nocontent)value, dest);
			break;
		case 243:
			Write((Proto.NoticeAll)value, dest);
			break;
		case 244:
			Write((Proto.NoticeLoginBonus)value, dest);
			break;
		case 245:
			Write((Proto.NoticeNews)value, dest);
			break;
		case 246:
			Write((Proto.PresentList)value, dest);
			break;
		case 247:
			Write((Proto.PresentResult)value, dest);
			break;
		case 248:
			Write((Proto.Profile)value, dest);
			break;
		// The nested Profile.DearPointEntry takes 249, right after Profile at 248.
		// StoredData.UnlockStoriesEntry at 270 likewise follows StoredData at 269.
		case 249:
			Write((Proto.Profile.DearPointEntry)value, dest);
			break;
		case 250:
			Write((Proto.PuzzleCard)value, dest);
			break;
		case 251:
			Write((Proto.PuzzleHelper)value, dest);
			break;
		case 252:
			Write((Proto.PuzzleRanking)value, dest);
			break;
		case 253:
			Write((Proto.PuzzleResult)value, dest);
			break;
		case 254:
			Write((Proto.PuzzleStart)value, dest);
			break;
		// These four keys show that the alphabetical order ignores case: Ranking 255, RankingData
		// 256, RankListUser 257, RankUser 258. A case-sensitive order would put RankListUser
		// before Ranking, since capital L sorts ahead of small i.
		case 255:
			Write((Proto.Ranking)value, dest);
			break;
		case 256:
			Write((Proto.RankingData)value, dest);
			break;
		case 257:
			Write((Proto.RankListUser)value, dest);
			break;
		case 258:
			Write((Proto.RankUser)value, dest);
			break;
		// The six ReferentialConstraintViolation types fill keys 259 to 264. Only the Table type
		// has a list, at 263, between Table at 262 and Value at 264.
		case 259:
			Write((Proto.ReferentialConstraintViolationColumn)value, dest);
			break;
		case 260:
			Write((Proto.ReferentialConstraintViolationColumnRefPart)value, dest);
			break;
		case 261:
			Write((Proto.ReferentialConstraintViolationRefKey)value, dest);
			break;
		case 262:
			Write((Proto.ReferentialConstraintViolationTable)value, dest);
			break;
		case 263:
			Write((Proto.ReferentialConstraintViolationTableList)value, dest);
			break;
		case 264:
			Write((Proto.ReferentialConstraintViolationValue)value, dest);
			break;
		case 265:
			Write((Proto.ResultItemSell)value, dest);
			break;
		case 266:
			Write((Proto.ReviewURLResult)value, dest);
			break;
		case 267:
			Write((Proto.ShopList)value, dest);
			break;
		case 268:
			Write((Proto.ShopResult)value, dest);
			break;
		case 269:
			Write((Proto.StoredData)value, dest);
			break;
		case 270:
			Write((Proto.StoredData.UnlockStoriesEntry)value, dest);
			break;
		case 271:
			Write((Proto.TutorialDone)value, dest);
			break;
		// UnitCard at 272 is the last Proto key, and Dorvatro starts at 273.
		case 272:
			Write((Proto.UnitCard)value, dest);
			break;
		// Keys 273 to 329 cover the Dorvatro types. These are user records, distinct from the Quanonia
		// types of the same name such as Card, Member or Stage.
		case 273:
			Write((Dorvatro.Appointment)value, dest);
			break;
		case 274:
			Write((Dorvatro.AppointmentList)value, dest);
			break;
		case 275:
			Write((Dorvatro.Block)value, dest);
			break;
		case 276:
			Write((Dorvatro.BlockList)value, dest);
			break;
		case 277:
			Write((Dorvatro.Book)value, dest);
			break;
		case 278:
			Write((Dorvatro.BookList)value, dest);
			break;
		case 279:
			Write((Dorvatro.Card)value, dest);
			break;
		case 280:
			Write((Dorvatro.CardList)value, dest);
			break;
		case 281:
			Write((Dorvatro.CardStory)value, dest);
			break;
		case 282:
			Write((Dorvatro.CardStoryList)value, dest);
			break;
		case 283:
			Write((Dorvatro.Chapter)value, dest);
			break;
		case 284:
			Write((Dorvatro.ChapterList)value, dest);
			break;
		// Currency takes a single key with no list type, so Encore and EncoreList follow at 286
		// and 287.
		case 285:
			Write((Dorvatro.Currency)value, dest);
			break;
		case 286:
			Write((Dorvatro.Encore)value, dest);
			break;
		case 287:
			Write((Dorvatro.EncoreList)value, dest);
			break;
		case 288:
			Write((Dorvatro.EncorePuzzle)value, dest);
			break;
		case 289:
			Write((Dorvatro.EncorePuzzleList)value, dest);
			break;
		// EventCollection and EventCollectionItem at 290 and 291 are both single-key types.
		// FcmToken and its list resume the pairing at 292.
		case 290:
			Write((Dorvatro.EventCollection)value, dest);
			break;
		case 291:
			Write((Dorvatro.EventCollectionItem)value, dest);
			break;
		case 292:
			Write((Dorvatro.FcmToken)value, dest);
			break;
		case 293:
			Write((Dorvatro.FcmTokenList)value, dest);
			break;
		case 294:
			Write((Dorvatro.Follow)value, dest);
			break;
		case 295:
			Write((Dorvatro.FollowList)value, dest);
			break;
		case 296:
			Write((Dorvatro.HomeBackground)value, dest);
			break;
		case 297:
			Write((Dorvatro.HomeBackgroundList)value, dest);
			break;
		case 298:
			Write((Dorvatro.Item)value, dest);
			break;
		case 299:
			Write((Dorvatro.ItemList)value, dest);
			break;
		case 300:
			Write((Dorvatro.Member)value, dest);
			break;
		case 301:
			Write((Dorvatro.MemberList)value, dest);
			break;
		case 302:
			Write((Dorvatro.MemberPicture)value, dest);
			break;
		case 303:
			Write((Dorvatro.MemberPictureList)value, dest);
			break;
		case 304:
			Write((Dorvatro.Options)value, dest);
			break;
		case 305:
			Write((Dorvatro.OptionsList)value, dest);
			break;
		case 306:
			Write((Dorvatro.OtherUser)value, dest);
			break;
		case 307:
			Write((Dorvatro.OtherUserList)value, dest);
			break;
		// Dorvatro.Profile at 308 is separate from Proto.Profile at 248. ProfileCard and
		// ProfileUnit at 309 and 310 have no lists, so Puzzle lands on 311.
		case 308:
			Write((Dorvatro.Profile)value, dest);
			break;
		case 309:
			Write((Dorvatro.ProfileCard)value, dest);
			break;
		case 310:
			Write((Dorvatro.ProfileUnit)value, dest);
			break;
		case 311:
			Write((Dorvatro.Puzzle)value, dest);
			break;
		case 312:
			Write((Dorvatro.PuzzleList)value, dest);
			break;
		case 313:
			Write((Dorvatro.Quest)value, dest);
			break;
		case 314:
			Write((Dorvatro.ResponseChallenge)value, dest);
			break;
		case 315:
			Write((Dorvatro.ResponseChallengeList)value, dest);
			break;
		// ResponseSpecialTryAppear and ResponseSpecialTrySuccess sit between ResponseChallengeList
		// and SearchUser because the order is by name, not by kind of record. Quest at 313 and
		// SpecialTryProbabilityUp at 319 are also single keys.
		case 316:
			Write((Dorvatro.ResponseSpecialTryAppear)value, dest);
			break;
		case 317:
			Write((Dorvatro.ResponseSpecialTrySuccess)value, dest);
			break;
		case 318:
			Write((Dorvatro.SearchUser)value, dest);
			break;
		case 319:
			Write((Dorvatro.SpecialTryProbabilityUp)value, dest);
			break;
		case 320:
			Write((Dorvatro.Stage)value, dest);
			break;
		case 321:
			Write((Dorvatro.StageList)value, dest);
			break;
		case 322:
			Write((Dorvatro.Story)value, dest);
			break;
		case 323:
			Write((Dorvatro.StoryList)value, dest);
			break;
		case 324:
			Write((Dorvatro.Unit)value, dest);
			break;
		case 325:
			Write((Dorvatro.UnitList)value, dest);
			break;
		case 326:
			Write((Dorvatro.User)value, dest);
			break;
		case 327:
			Write((Dorvatro.UserList)value, dest);
			break;
		// Vip and VipList at 328 and 329 hold the highest keys in the table. A key past 329 falls
		// out of the switch with nothing written, as does any key that has no case here.
		case 328:
			Write((Dorvatro.Vip)value, dest);
			break;
		case 329:
			Write((Dorvatro.VipList)value, dest);
			break;
		}
	}
}
