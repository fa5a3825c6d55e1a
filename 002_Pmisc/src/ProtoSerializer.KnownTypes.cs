/*
 * Builds a static table that gives each listed message type its own integer key, for a class that
 * derives from protobuf-net's TypeModel. The static constructor fills the table with 330 types
 * from five namespaces, keyed 0 to 329 with no gaps. The public constructor adds nothing, so every
 * instance shares this one table. A static constructor runs before the first instance is created
 * and before any static member is used, so the table is already full by the time a ProtoSerializer
 * instance exists.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Sets no state of its own and implicitly calls the TypeModel base constructor. Every key an
    /// instance can see comes from the static table, which is filled before this body runs.
    /// </summary>
    public ProtoSerializer()
    {
    }
    /// <summary>
    /// Runs once per application domain. If any Add throws, for example because a type is listed
    /// twice, the error surfaces as a TypeInitializationException. The class then stays unusable
    /// for the rest of the domain's life, because a failed static constructor is not retried.
    /// </summary>
    static ProtoSerializer()
    {
        // The capacity of 330 equals the number of entries added below, so the dictionary never
        // has to grow while it is being filled. It is only a starting size, not a limit: a 331st
        // Add would still succeed and would simply make the dictionary resize.
        knownTypes = new Dictionary<System.Type, int>(330);
        // Dictionary.Add rejects a type that is already present, but it does nothing to stop two
        // different types from getting the same number. A repeated integer anywhere in this list
        // would go unnoticed here, so each new entry needs a value not used elsewhere.
        knownTypes.Add(typeof(Pcommon.Error), 0);
        knownTypes.Add(typeof(Pcommon.Nocontent), 1);
        knownTypes.Add(typeof(Pcommon.Resources), 2);
        // Nested types get the key right after the type that contains them. Here Resources is 2
        // and Resources.ResourceEntry is 3. The same pattern gives AdventureResourceList.ListEntry
        // 8, All.AdventureResourceEntry 10, Proto.Profile.DearPointEntry 249 and
        // Proto.StoredData.UnlockStoriesEntry 270.
        knownTypes.Add(typeof(Pcommon.Resources.ResourceEntry), 3);
        // Entries are grouped by namespace: Pcommon 0–3, Quanonia 4–160, Pmisc 161–216, Proto
        // 217–272, Dorvatro 273–329. Within a namespace they run mostly alphabetically, so a name's
        // place in the sort decides its key.
        knownTypes.Add(typeof(Quanonia.ActiveSkill), 4);
        // Most types are paired with a type that has the same name plus a List suffix. The list
        // type takes the very next key only when no other name sorts between the two, as with
        // ActiveSkill 4 and ActiveSkillList 5.
        knownTypes.Add(typeof(Quanonia.ActiveSkillList), 5);
        knownTypes.Add(typeof(Quanonia.AdventureResource), 6);
        knownTypes.Add(typeof(Quanonia.AdventureResourceList), 7);
        knownTypes.Add(typeof(Quanonia.AdventureResourceList.ListEntry), 8);
        // All sorts after AdventureResourceList, so it comes after that type's nested ListEntry
        // (8) and takes 9. Its own nested entry type then follows at 10.
        knownTypes.Add(typeof(Quanonia.All), 9);
        knownTypes.Add(typeof(Quanonia.All.AdventureResourceEntry), 10);
        knownTypes.Add(typeof(Quanonia.Ap), 11);
        knownTypes.Add(typeof(Quanonia.ApList), 12);
        knownTypes.Add(typeof(Quanonia.Appointment), 13);
        knownTypes.Add(typeof(Quanonia.AppointmentList), 14);
        knownTypes.Add(typeof(Quanonia.AppointmentMessage), 15);
        knownTypes.Add(typeof(Quanonia.AppointmentMessageList), 16);
        knownTypes.Add(typeof(Quanonia.AwakeningReceipe), 17);
        knownTypes.Add(typeof(Quanonia.AwakeningReceipeList), 18);
        knownTypes.Add(typeof(Quanonia.Banner), 19);
        knownTypes.Add(typeof(Quanonia.BannerList), 20);
        knownTypes.Add(typeof(Quanonia.BirthFestival), 21);
        knownTypes.Add(typeof(Quanonia.BirthFestivalList), 22);
        knownTypes.Add(typeof(Quanonia.BirthPlayer), 23);
        knownTypes.Add(typeof(Quanonia.BirthPlayerList), 24);
        knownTypes.Add(typeof(Quanonia.Boost), 25);
        knownTypes.Add(typeof(Quanonia.BoostList), 26);
        // Campaign shows a pair split by other names: Campaign 27, then CampaignChapter 28 and
        // CampaignChapterList 29, and only then CampaignList 30, because "CampaignC" sorts before
        // "CampaignL".
        knownTypes.Add(typeof(Quanonia.Campaign), 27);
        knownTypes.Add(typeof(Quanonia.CampaignChapter), 28);
        knownTypes.Add(typeof(Quanonia.CampaignChapterList), 29);
        knownTypes.Add(typeof(Quanonia.CampaignList), 30);
        knownTypes.Add(typeof(Quanonia.CampaignReward), 31);
        knownTypes.Add(typeof(Quanonia.CampaignRewardList), 32);
        // Card exists in two namespaces. Quanonia.Card is 33 with CardList 34, while Dorvatro.Card
        // is 279 with CardList 280.
        knownTypes.Add(typeof(Quanonia.Card), 33);
        knownTypes.Add(typeof(Quanonia.CardList), 34);
        knownTypes.Add(typeof(Quanonia.CardMaxLevel), 35);
        knownTypes.Add(typeof(Quanonia.CardMaxLevelList), 36);
        knownTypes.Add(typeof(Quanonia.CardPictureRelease), 37);
        knownTypes.Add(typeof(Quanonia.CardPictureReleaseList), 38);
        knownTypes.Add(typeof(Quanonia.CardProperty), 39);
        knownTypes.Add(typeof(Quanonia.CardPropertyList), 40);
        knownTypes.Add(typeof(Quanonia.CellInfo), 41);
        // Names that repeat across namespaces are different types with separate keys. For example,
        // Quanonia.Challenge is 42, Pmisc.Challenge is 179 and Dorvatro has none. Lookups use the full
        // type, so picking the wrong namespace gives a different key rather than an error.
        knownTypes.Add(typeof(Quanonia.Challenge), 42);
        knownTypes.Add(typeof(Quanonia.ChallengeList), 43);
        knownTypes.Add(typeof(Quanonia.Chapter), 44);
        knownTypes.Add(typeof(Quanonia.ChapterList), 45);
        knownTypes.Add(typeof(Quanonia.ChapterTerm), 46);
        knownTypes.Add(typeof(Quanonia.ChapterTermList), 47);
        knownTypes.Add(typeof(Quanonia.Constant), 48);
        knownTypes.Add(typeof(Quanonia.ConstantList), 49);
        knownTypes.Add(typeof(Quanonia.ContinuationBonus), 50);
        knownTypes.Add(typeof(Quanonia.ContinuationBonusList), 51);
        knownTypes.Add(typeof(Quanonia.DefaultName), 52);
        knownTypes.Add(typeof(Quanonia.DefaultNameList), 53);
        knownTypes.Add(typeof(Quanonia.Encore), 54);
        knownTypes.Add(typeof(Quanonia.EncoreAppear), 55);
        knownTypes.Add(typeof(Quanonia.EncoreAppearList), 56);
        knownTypes.Add(typeof(Quanonia.EncoreList), 57);
        // The same splitting happens here. Gacha is 76, but GachaList only reaches 81, after
        // GachaGroupWeight and GachaLineup and their lists, which sort before "GachaList".
        knownTypes.Add(typeof(Quanonia.EncoreStage), 58);
        knownTypes.Add(typeof(Quanonia.EncoreStageList), 59);
        knownTypes.Add(typeof(Quanonia.Feature), 60);
        knownTypes.Add(typeof(Quanonia.FeatureEpReward), 61);
        knownTypes.Add(typeof(Quanonia.FeatureEpRewardList), 62);
        knownTypes.Add(typeof(Quanonia.FeatureHowto), 63);
        knownTypes.Add(typeof(Quanonia.FeatureHowtoList), 64);
        knownTypes.Add(typeof(Quanonia.FeatureList), 65);
        knownTypes.Add(typeof(Quanonia.FeatureRankingReward), 66);
        knownTypes.Add(typeof(Quanonia.FeatureRankingRewardList), 67);
        knownTypes.Add(typeof(Quanonia.FeatureTalk), 68);
        knownTypes.Add(typeof(Quanonia.FeatureTalkList), 69);
        knownTypes.Add(typeof(Quanonia.FeatureTutorial), 70);
        knownTypes.Add(typeof(Quanonia.FeatureTutorialList), 71);
        knownTypes.Add(typeof(Quanonia.Feed), 72);
        knownTypes.Add(typeof(Quanonia.FeedList), 73);
        knownTypes.Add(typeof(Quanonia.FuncTutorial), 74);
        knownTypes.Add(typeof(Quanonia.FuncTutorialList), 75);
        knownTypes.Add(typeof(Quanonia.Gacha), 76);
        knownTypes.Add(typeof(Quanonia.GachaGroupWeight), 77);
        knownTypes.Add(typeof(Quanonia.GachaGroupWeightList), 78);
        knownTypes.Add(typeof(Quanonia.GachaLineup), 79);
        knownTypes.Add(typeof(Quanonia.GachaLineupList), 80);
        knownTypes.Add(typeof(Quanonia.GachaList), 81);
        knownTypes.Add(typeof(Quanonia.GachaOption), 82);
        knownTypes.Add(typeof(Quanonia.GachaOptionList), 83);
        knownTypes.Add(typeof(Quanonia.GachaPickup), 84);
        knownTypes.Add(typeof(Quanonia.GachaPickupList), 85);
        knownTypes.Add(typeof(Quanonia.Help), 86);
        knownTypes.Add(typeof(Quanonia.HelpList), 87);
        knownTypes.Add(typeof(Quanonia.HomeBackground), 88);
        knownTypes.Add(typeof(Quanonia.HomeBackgroundList), 89);
        knownTypes.Add(typeof(Quanonia.HomeMemberPicture), 90);
        knownTypes.Add(typeof(Quanonia.HomeMemberPictureList), 91);
        // Mission and MissionTarget have no list types in this table. Multilingual therefore
        // follows directly at 112.
        knownTypes.Add(typeof(Quanonia.HomeMessage), 92);
        knownTypes.Add(typeof(Quanonia.HomeMessageList), 93);
        knownTypes.Add(typeof(Quanonia.Item), 94);
        knownTypes.Add(typeof(Quanonia.ItemList), 95);
        knownTypes.Add(typeof(Quanonia.ItemVip), 96);
        knownTypes.Add(typeof(Quanonia.ItemVipList), 97);
        knownTypes.Add(typeof(Quanonia.LevelGrowth), 98);
        knownTypes.Add(typeof(Quanonia.LevelGrowthList), 99);
        knownTypes.Add(typeof(Quanonia.LoginBonus), 100);
        knownTypes.Add(typeof(Quanonia.LoginBonusList), 101);
        knownTypes.Add(typeof(Quanonia.LoginBonusSeq), 102);
        knownTypes.Add(typeof(Quanonia.LoginBonusSeqList), 103);
        knownTypes.Add(typeof(Quanonia.Member), 104);
        knownTypes.Add(typeof(Quanonia.MemberList), 105);
        knownTypes.Add(typeof(Quanonia.MemberMessage), 106);
        knownTypes.Add(typeof(Quanonia.MemberMessageList), 107);
        knownTypes.Add(typeof(Quanonia.MemorialPhoto), 108);
        knownTypes.Add(typeof(Quanonia.MemorialPhotoList), 109);
        knownTypes.Add(typeof(Quanonia.Mission), 110);
        knownTypes.Add(typeof(Quanonia.MissionTarget), 111);
        knownTypes.Add(typeof(Quanonia.Multilingual), 112);
        knownTypes.Add(typeof(Quanonia.MultilingualList), 113);
        knownTypes.Add(typeof(Quanonia.OfferWall), 114);
        knownTypes.Add(typeof(Quanonia.OfferWallList), 115);
        knownTypes.Add(typeof(Quanonia.PassiveSkill), 116);
        knownTypes.Add(typeof(Quanonia.PassiveSkillList), 117);
        knownTypes.Add(typeof(Quanonia.Player), 118);
        knownTypes.Add(typeof(Quanonia.PlayerList), 119);
        // Shop and its list repeat across namespaces: Quanonia.Shop 138 and Pmisc.Shop 209.
        // ShopList appears three times, as Quanonia 141, Pmisc 212 and Proto 267, and each is a
        // separate key.
        knownTypes.Add(typeof(Quanonia.PopRatio), 120);
        knownTypes.Add(typeof(Quanonia.PopRatioList), 121);
        knownTypes.Add(typeof(Quanonia.Promotion), 122);
        knownTypes.Add(typeof(Quanonia.PromotionList), 123);
        knownTypes.Add(typeof(Quanonia.Puzzle), 124);
        // StageEvent has no list type of its own, so StageList comes right after it at 144.
        knownTypes.Add(typeof(Quanonia.PuzzleList), 125);
        knownTypes.Add(typeof(Quanonia.Quest), 126);
        knownTypes.Add(typeof(Quanonia.QuestList), 127);
        knownTypes.Add(typeof(Quanonia.ResourceInitial), 128);
        knownTypes.Add(typeof(Quanonia.ResourceInitialList), 129);
        knownTypes.Add(typeof(Quanonia.Reward), 130);
        knownTypes.Add(typeof(Quanonia.RewardList), 131);
        knownTypes.Add(typeof(Quanonia.Round), 132);
        knownTypes.Add(typeof(Quanonia.RoundList), 133);
        knownTypes.Add(typeof(Quanonia.ScenarioChoices), 134);
        knownTypes.Add(typeof(Quanonia.ScenarioChoicesList), 135);
        knownTypes.Add(typeof(Quanonia.Season), 136);
        knownTypes.Add(typeof(Quanonia.SeasonList), 137);
        knownTypes.Add(typeof(Quanonia.Shop), 138);
        knownTypes.Add(typeof(Quanonia.ShopFragmentGroup), 139);
        knownTypes.Add(typeof(Quanonia.ShopFragmentGroupList), 140);
        knownTypes.Add(typeof(Quanonia.ShopList), 141);
        // This is the last Quanonia entry. The namespace spans keys 4 through 160, which is 157
        // types, the largest block in the table.
        knownTypes.Add(typeof(Quanonia.Stage), 142);
        knownTypes.Add(typeof(Quanonia.StageEvent), 143);
        knownTypes.Add(typeof(Quanonia.StageList), 144);
        knownTypes.Add(typeof(Quanonia.Story), 145);
        knownTypes.Add(typeof(Quanonia.StoryGroup), 146);
        knownTypes.Add(typeof(Quanonia.StoryGroupList), 147);
        knownTypes.Add(typeof(Quanonia.StoryList), 148);
        knownTypes.Add(typeof(Quanonia.Tips), 149);
        knownTypes.Add(typeof(Quanonia.TipsList), 150);
        knownTypes.Add(typeof(Quanonia.Tutorial), 151);
        knownTypes.Add(typeof(Quanonia.TutorialList), 152);
        knownTypes.Add(typeof(Quanonia.UnitGroup), 153);
        knownTypes.Add(typeof(Quanonia.UnitGroupList), 154);
        knownTypes.Add(typeof(Quanonia.UnitGroupMember), 155);
        knownTypes.Add(typeof(Quanonia.UnitGroupMemberList), 156);
        knownTypes.Add(typeof(Quanonia.Version), 157);
        knownTypes.Add(typeof(Quanonia.VersionList), 158);
        knownTypes.Add(typeof(Quanonia.VirtualUser), 159);
        knownTypes.Add(typeof(Quanonia.VirtualUserList), 160);
        // Pmisc begins at 161, one past the last Quanonia key, and runs to 216, which is 56 types.
        // Nearly every type here is paired with its list type.
        knownTypes.Add(typeof(Pmisc.BbsBookmark), 161);
        knownTypes.Add(typeof(Pmisc.BbsBookmarkList), 162);
        knownTypes.Add(typeof(Pmisc.BbsPost), 163);
        knownTypes.Add(typeof(Pmisc.BbsPostFree), 164);
        knownTypes.Add(typeof(Pmisc.BbsPostFreeList), 165);
        knownTypes.Add(typeof(Pmisc.BbsPostList), 166);
        knownTypes.Add(typeof(Pmisc.BbsPostMember), 167);
        knownTypes.Add(typeof(Pmisc.BbsPostMemberList), 168);
        knownTypes.Add(typeof(Pmisc.BbsReply), 169);
        knownTypes.Add(typeof(Pmisc.BbsReplyList), 170);
        knownTypes.Add(typeof(Pmisc.BbsTopic), 171);
        knownTypes.Add(typeof(Pmisc.BbsTopicFree), 172);
        knownTypes.Add(typeof(Pmisc.BbsTopicFreeList), 173);
        knownTypes.Add(typeof(Pmisc.BbsTopicList), 174);
        knownTypes.Add(typeof(Pmisc.BbsTopicMember), 175);
        knownTypes.Add(typeof(Pmisc.BbsTopicMemberList), 176);
        knownTypes.Add(typeof(Pmisc.BirthFestivalHistory), 177);
        knownTypes.Add(typeof(Pmisc.BirthFestivalHistoryList), 178);
        knownTypes.Add(typeof(Pmisc.Challenge), 179);
        knownTypes.Add(typeof(Pmisc.ChallengeList), 180);
        knownTypes.Add(typeof(Pmisc.ChallengeTotalSummary), 181);
        knownTypes.Add(typeof(Pmisc.ChallengeTotalSummaryList), 182);
        // Pmisc.PresentList (202) and Proto.PresentList (246) share a simple name but are distinct
        // entries. A lookup with one will not find the other's key.
        knownTypes.Add(typeof(Pmisc.Feature), 183);
        knownTypes.Add(typeof(Pmisc.FeatureList), 184);
        knownTypes.Add(typeof(Pmisc.FuncTutorial), 185);
        knownTypes.Add(typeof(Pmisc.FuncTutorialList), 186);
        knownTypes.Add(typeof(Pmisc.GachaHistory), 187);
        knownTypes.Add(typeof(Pmisc.GachaHistoryList), 188);
        knownTypes.Add(typeof(Pmisc.GachaReport), 189);
        knownTypes.Add(typeof(Pmisc.GachaReportList), 190);
        knownTypes.Add(typeof(Pmisc.LoginBonusHistory), 191);
        knownTypes.Add(typeof(Pmisc.LoginBonusHistoryList), 192);
        knownTypes.Add(typeof(Pmisc.MemberDearpoint), 193);
        knownTypes.Add(typeof(Pmisc.MemberDearpointList), 194);
        knownTypes.Add(typeof(Pmisc.NewsHistory), 195);
        knownTypes.Add(typeof(Pmisc.NewsHistoryList), 196);
        knownTypes.Add(typeof(Pmisc.NewsMaster), 197);
        knownTypes.Add(typeof(Pmisc.NewsMasterList), 198);
        knownTypes.Add(typeof(Pmisc.PaymentLog), 199);
        knownTypes.Add(typeof(Pmisc.PaymentLogList), 200);
        knownTypes.Add(typeof(Pmisc.Present), 201);
        knownTypes.Add(typeof(Pmisc.PresentList), 202);
        knownTypes.Add(typeof(Pmisc.Reparation), 203);
        knownTypes.Add(typeof(Pmisc.ReparationList), 204);
        knownTypes.Add(typeof(Pmisc.ReparationMaster), 205);
        knownTypes.Add(typeof(Pmisc.ReparationMasterList), 206);
        knownTypes.Add(typeof(Pmisc.Review), 207);
        knownTypes.Add(typeof(Pmisc.ReviewList), 208);
        knownTypes.Add(typeof(Pmisc.Shop), 209);
        knownTypes.Add(typeof(Pmisc.ShopFragmentLock), 210);
        knownTypes.Add(typeof(Pmisc.ShopFragmentLockList), 211);
        knownTypes.Add(typeof(Pmisc.ShopList), 212);
        knownTypes.Add(typeof(Pmisc.ShopStock), 213);
        knownTypes.Add(typeof(Pmisc.ShopStockList), 214);
        knownTypes.Add(typeof(Pmisc.SuspendHistory), 215);
        knownTypes.Add(typeof(Pmisc.SuspendHistoryList), 216);
        // Proto begins at 217 and ends at 272, which is 56 types. Unlike the namespaces before it,
        // most Proto types stand alone without a List companion. ChallengeList,
        // DearpointRankingHistoryList and ReferentialConstraintViolationTableList are among the
        // few list types in this block.
        knownTypes.Add(typeof(Proto.AppointmentResult), 217);
        knownTypes.Add(typeof(Proto.AwakeResult), 218);
        knownTypes.Add(typeof(Proto.Cert), 219);
        knownTypes.Add(typeof(Proto.ChallengeDoneCount), 220);
        knownTypes.Add(typeof(Proto.ChallengeList), 221);
        knownTypes.Add(typeof(Proto.ChallengeListAll), 222);
        knownTypes.Add(typeof(Proto.ChallengeReceiveResult), 223);
        knownTypes.Add(typeof(Proto.DearpointRanking), 224);
        knownTypes.Add(typeof(Proto.DearpointRankingHistory), 225);
        knownTypes.Add(typeof(Proto.DearpointRankingHistoryList), 226);
        knownTypes.Add(typeof(Proto.EnhancementResult), 227);
        knownTypes.Add(typeof(Proto.EpDetail), 228);
        knownTypes.Add(typeof(Proto.EpReward), 229);
        // Proto.Error (230) is a different type from Pcommon.Error (0), even though both have the
        // same simple name.
        knownTypes.Add(typeof(Proto.Error), 230);
        knownTypes.Add(typeof(Proto.EventPuzzleResult), 231);
        knownTypes.Add(typeof(Proto.FeatureRanking), 232);
        knownTypes.Add(typeof(Proto.FeatureTop), 233);
        knownTypes.Add(typeof(Proto.FollowCount), 234);
        knownTypes.Add(typeof(Proto.GachaResult), 235);
        knownTypes.Add(typeof(Proto.Goods), 236);
        knownTypes.Add(typeof(Proto.GoodsCardParam), 237);
        knownTypes.Add(typeof(Proto.ImportFileNameList), 238);
        knownTypes.Add(typeof(Proto.ListUser), 239);
        knownTypes.Add(typeof(Proto.ListUsers), 240);
        knownTypes.Add(typeof(Proto.Master), 241);
        // Proto.Nocontent (242) is likewise separate from Pcommon.Nocontent (1).
        knownTypes.Add(typeof(Proto.Nocontent), 242);
        knownTypes.Add(typeof(Proto.NoticeAll), 243);
        knownTypes.Add(typeof(Proto.NoticeLoginBonus), 244);
        knownTypes.Add(typeof(Proto.NoticeNews), 245);
        knownTypes.Add(typeof(Proto.PresentList), 246);
        knownTypes.Add(typeof(Proto.PresentResult), 247);
        knownTypes.Add(typeof(Proto.Profile), 248);
        knownTypes.Add(typeof(Proto.Profile.DearPointEntry), 249);
        knownTypes.Add(typeof(Proto.PuzzleCard), 250);
        knownTypes.Add(typeof(Proto.PuzzleHelper), 251);
        knownTypes.Add(typeof(Proto.PuzzleRanking), 252);
        knownTypes.Add(typeof(Proto.PuzzleResult), 253);
        knownTypes.Add(typeof(Proto.PuzzleStart), 254);
        knownTypes.Add(typeof(Proto.Ranking), 255);
        knownTypes.Add(typeof(Proto.RankingData), 256);
        // RankListUser (257) comes after RankingData (256). That order matches a case-insensitive
        // comparison, where "rankl" sorts after "ranki". A case-sensitive comparison would place
        // the capital L first.
        knownTypes.Add(typeof(Proto.RankListUser), 257);
        knownTypes.Add(typeof(Proto.RankUser), 258);
        knownTypes.Add(typeof(Proto.ReferentialConstraintViolationColumn), 259);
        knownTypes.Add(typeof(Proto.ReferentialConstraintViolationColumnRefPart), 260);
        knownTypes.Add(typeof(Proto.ReferentialConstraintViolationRefKey), 261);
        knownTypes.Add(typeof(Proto.ReferentialConstraintViolationTable), 262);
        knownTypes.Add(typeof(Proto.ReferentialConstraintViolationTableList), 263);
        knownTypes.Add(typeof(Proto.ReferentialConstraintViolationValue), 264);
        knownTypes.Add(typeof(Proto.ResultItemSell), 265);
        knownTypes.Add(typeof(Proto.ReviewURLResult), 266);
        knownTypes.Add(typeof(Proto.ShopList), 267);
        knownTypes.Add(typeof(Proto.ShopResult), 268);
        knownTypes.Add(typeof(Proto.StoredData), 269);
        // The nested UnlockStoriesEntry takes 270, right after StoredData at 269, before
        // TutorialDone moves on to 271.
        knownTypes.Add(typeof(Proto.StoredData.UnlockStoriesEntry), 270);
        knownTypes.Add(typeof(Proto.TutorialDone), 271);
        knownTypes.Add(typeof(Proto.UnitCard), 272);
        // Dorvatro starts at 273, the next free key after Proto. Ranges are not reserved, so adding a
        // type to an earlier namespace pushes this whole block up by one.
        knownTypes.Add(typeof(Dorvatro.Appointment), 273);
        // Dorvatro.Appointment (273) and its list (274) are separate from Quanonia.Appointment
        // (13) and Quanonia.AppointmentList (14).
        knownTypes.Add(typeof(Dorvatro.AppointmentList), 274);
        knownTypes.Add(typeof(Dorvatro.Block), 275);
        knownTypes.Add(typeof(Dorvatro.BlockList), 276);
        knownTypes.Add(typeof(Dorvatro.Book), 277);
        knownTypes.Add(typeof(Dorvatro.BookList), 278);
        knownTypes.Add(typeof(Dorvatro.Card), 279);
        knownTypes.Add(typeof(Dorvatro.CardList), 280);
        knownTypes.Add(typeof(Dorvatro.CardStory), 281);
        knownTypes.Add(typeof(Dorvatro.CardStoryList), 282);
        knownTypes.Add(typeof(Dorvatro.Chapter), 283);
        knownTypes.Add(typeof(Dorvatro.ChapterList), 284);
        // Currency has no list type, so Encore follows it directly at 286.
        knownTypes.Add(typeof(Dorvatro.Currency), 285);
        knownTypes.Add(typeof(Dorvatro.Encore), 286);
        knownTypes.Add(typeof(Dorvatro.EncoreList), 287);
        knownTypes.Add(typeof(Dorvatro.EncorePuzzle), 288);
        knownTypes.Add(typeof(Dorvatro.EncorePuzzleList), 289);
        // EventCollection and EventCollectionItem (290 and 291) form a pair without a List suffix.
        // They are followed by FcmToken at 292.
        knownTypes.Add(typeof(Dorvatro.EventCollection), 290);
        knownTypes.Add(typeof(Dorvatro.EventCollectionItem), 291);
        knownTypes.Add(typeof(Dorvatro.FcmToken), 292);
        knownTypes.Add(typeof(Dorvatro.FcmTokenList), 293);
        knownTypes.Add(typeof(Dorvatro.Follow), 294);
        knownTypes.Add(typeof(Dorvatro.FollowList), 295);
        knownTypes.Add(typeof(Dorvatro.HomeBackground), 296);
        knownTypes.Add(typeof(Dorvatro.HomeBackgroundList), 297);
        knownTypes.Add(typeof(Dorvatro.Item), 298);
        knownTypes.Add(typeof(Dorvatro.ItemList), 299);
        knownTypes.Add(typeof(Dorvatro.Member), 300);
        knownTypes.Add(typeof(Dorvatro.MemberList), 301);
        knownTypes.Add(typeof(Dorvatro.MemberPicture), 302);
        knownTypes.Add(typeof(Dorvatro.MemberPictureList), 303);
        knownTypes.Add(typeof(Dorvatro.Options), 304);
        knownTypes.Add(typeof(Dorvatro.OptionsList), 305);
        knownTypes.Add(typeof(Dorvatro.OtherUser), 306);
        knownTypes.Add(typeof(Dorvatro.OtherUserList), 307);
        knownTypes.Add(typeof(Dorvatro.Profile), 308);
        knownTypes.Add(typeof(Dorvatro.ProfileCard), 309);
        knownTypes.Add(typeof(Dorvatro.ProfileUnit), 310);
        knownTypes.Add(typeof(Dorvatro.Puzzle), 311);
        knownTypes.Add(typeof(Dorvatro.PuzzleList), 312);
        knownTypes.Add(typeof(Dorvatro.Quest), 313);
        knownTypes.Add(typeof(Dorvatro.ResponseChallenge), 314);
        knownTypes.Add(typeof(Dorvatro.ResponseChallengeList), 315);
        // ResponseSpecialTryAppear and ResponseSpecialTrySuccess (316 and 317) have no list types,
        // unlike ResponseChallenge, which is paired with ResponseChallengeList.
        knownTypes.Add(typeof(Dorvatro.ResponseSpecialTryAppear), 316);
        knownTypes.Add(typeof(Dorvatro.ResponseSpecialTrySuccess), 317);
        knownTypes.Add(typeof(Dorvatro.SearchUser), 318);
        knownTypes.Add(typeof(Dorvatro.SpecialTryProbabilityUp), 319);
        knownTypes.Add(typeof(Dorvatro.Stage), 320);
        knownTypes.Add(typeof(Dorvatro.StageList), 321);
        knownTypes.Add(typeof(Dorvatro.Story), 322);
        knownTypes.Add(typeof(Dorvatro.StoryList), 323);
        knownTypes.Add(typeof(Dorvatro.Unit), 324);
        knownTypes.Add(typeof(Dorvatro.UnitList), 325);
        knownTypes.Add(typeof(Dorvatro.User), 326);
        knownTypes.Add(typeof(Dorvatro.UserList), 327);
        // Dorvatro spans keys 273 through 329, which is 57 types. Together with Pcommon's 4,
        // Quanonia's 157, Pmisc's 56 and Proto's 56, that makes 330 entries.
        knownTypes.Add(typeof(Dorvatro.Vip), 328);
        // Dorvatro.VipList has the highest key, 329, which makes the table size 330. This must match
        // the capacity given when the dictionary is created.
        knownTypes.Add(typeof(Dorvatro.VipList), 329);
    }
}
