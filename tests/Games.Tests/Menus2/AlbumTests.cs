using System;
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Album;
using Assets.Scripts.Application.Menu.Album.DB;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.MovieTheater;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Core;
using Games.Tests.Menus;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Menus2
{
    // The album and the library listing what the user owns, as their screens build them from the
    // master and the user's data: a member's stories opened by her dear points, her cards got or
    // not by the user's collection, the main story's chapters opened by the stories played; a sold
    // card of the collection bought back for its fragments; a locked group story opened for a key,
    // or, with none held, tapped on the album for the key's offer, a key bought there and used;
    // a movie story played from a member's story list, downloaded before the movie theater plays
    // it, then back to the list; the album on the stand-in's own data; a member's dear point
    // history of the seasons begun, from her details.
    public class AlbumTests
    {
        /// <summary>
        /// Near is the member's movie story the user has, Far a story she has not reached, Unowned
        /// a card not collected, and the last three a chapter and its two stages.
        /// </summary>
        const long Near = MasterData.MemberMovieStoryId, Far = 7202, Unowned = 7301, Chapter = 7151, Played = 7161, Unplayed = 7162;

        static void Collection(GameState state)
        {
            var master = state.Master;
            // Far needs 500 dear points against the member's 200, so it stays locked while Near is
            // open.
            master.story.Add(new Quanonia.Story { id = Far, story_type = (long)MasterUtil.StoryType.Member, target_id = MasterData.MemberId, media_type = 1, dear_point = 500, publish_date = MenusWorld.Past });
            // Its 30 fragments set the buy-back price: 30 × 2 = 60, so 100 fragments become 40.
            master.card.Add(new Quanonia.Card { id = Unowned, member_id = MasterData.MemberId, rarity = 1, fragment = 30, open_date = MenusWorld.Past });
            master.card_property.Add(new Quanonia.CardProperty { id = Unowned, card_id = Unowned, awakening_type = 1 });
            master.chapter.Add(new Quanonia.Chapter { id = Chapter, quest_id = MasterData.MainStoryQuestId, unlock_chapter_ids = "0", bar_color = "", publish_date = MenusWorld.Past, close_date = MenusWorld.Future });
            // Two stages of the chapter: one whose before-story has been played, one untouched.
            master.stage.Add(new Quanonia.Stage { id = Played, chapter_id = Chapter });
            master.stage.Add(new Quanonia.Stage { id = Unplayed, chapter_id = Chapter });
            master.story.Add(new Quanonia.Story { id = 7171, story_type = (long)MasterUtil.StoryType.PuzzleBefore, target_id = Played, publish_date = MenusWorld.Past });
            master.story.Add(new Quanonia.Story { id = 7172, story_type = (long)MasterUtil.StoryType.PuzzleAfter, target_id = Played, publish_date = MenusWorld.Past });
            master.story.Add(new Quanonia.Story { id = 7173, story_type = (long)MasterUtil.StoryType.PuzzleBefore, target_id = Unplayed, publish_date = MenusWorld.Past });

            var data = state.Data;
            data.member.Single().dearpoint = 200;
            // Near is held with status 1. Story 7171, the played stage's before-story, is held
            // with status 2; this opens the stage and that story, leaving its after-story and the
            // other stage locked.
            data.story.Add(new Dorvatro.Story { uid = data.user.uid, story_id = Near, status = 1 });
            data.story.Add(new Dorvatro.Story { uid = data.user.uid, story_id = 7171, status = 2 });
            // Two sales of the user's own card, which a buy-back of another card must leave at 2.
            data.book.Single().sell = 2;
            data.user.fragment = 100;
        }

        [Fact]
        public void TheAlbumListsTheMembersStoriesAndCardsAndTheMainStoryAsTheUserHasThem()
        {
            using (new MenusWorld(Collection))
            {
                var members = new AlbumDBMember();
                members.Initialize();
                var member = members.GetMemberData(MasterData.MemberId);
                Assert.True(member.isOshimen);
                Assert.Equal(200, member.dearpointTotal);
                // Near is open and new, and Far is locked.
                Assert.Equal(new[] { (Near, false, true), (Far, true, false) }, member.memberStoryList.Select(s => (s.masterStoryID, s.isLock, s.isNewBadge)));
                Assert.Equal((0L, 1L, 1L, 1L), (member.storyCollectNum, member.storyTotalNum, member.movieCollectNum, member.movieTotalNum));
                var owned = members.GetMemeberCardData(MasterData.MemberId, MasterData.CardId);
                Assert.True(owned.isGet);
                // Only the default picture of a card got is open.
                Assert.Equal(new[] { (CardResourceIndex.Defalut, true), (CardResourceIndex.Kirameki, false), (CardResourceIndex.Tokimeki, false), (CardResourceIndex.Thumbnail1, false) },
                    owned.cardPhotoList.Select(p => (p.cardResourceIndex, p.isOpen)));
                Assert.False(members.GetMemeberCardData(MasterData.MemberId, Unowned).isGet);

                var main = new AlbumDBMainStory();
                main.Initialize();
                var chapter = main.ChapterList.Single(c => c.masterChapterID == Chapter);
                Assert.False(chapter.isLock);
                Assert.Same(chapter, main.GetYoungChapterData());
                var played = chapter.stageList.Single(s => s.masterStageID == Played);
                Assert.Equal((false, false, true), (played.isStageLock, played.isStoryBeforeLock, played.isStoryAfterLock));
                Assert.True(chapter.stageList.Single(s => s.masterStageID == Unplayed).isStageLock);
            }
        }

        [Fact]
        public void ASoldCardIsBoughtBackForItsFragmentsOnceForEachSale()
        {
            using (new MenusWorld(state =>
            {
                Collection(state);
                // One sale of Unowned gives it one buy-back, after which sell − buy_back is 0.
                state.Data.book.Add(new Dorvatro.Book { uid = state.Data.user.uid, card_id = Unowned, level = 1, sell = 1 });
            }))
            {
                // Taken before the buy-back, which should add exactly one card.
                var cards = CardService.CardList.Count;
                MenusWorld.Run(BookService.RequestBuyback(Unowned));

                var book = BookService.GetBookCardFromCardId(Unowned);
                Assert.Equal(0, book.sell - book.buy_back);
                Assert.Equal(100 - 30 * 2, UserService.User.fragment);
                Assert.Equal(cards + 1, CardService.CardList.Count);
                Assert.Contains(CardService.CardList, c => c.card_id == Unowned);
                Assert.Equal(2, BookService.GetBookCardFromCardId(MasterData.CardId).sell);

                // Nothing more to buy back: refused.
                Assert.Equal(400, MenusWorld.Refused(BookService.RequestBuyback(Unowned)).code);
                Assert.Equal(40, UserService.User.fragment);
            }
        }

        [Fact]
        public void ALockedGroupStoryIsOpenedForOneStoryKey()
        {
            const long Group = MasterData.StoryGroupId, GroupStory = MasterData.GroupStoryId, Key = MasterData.StoryKeyItemId;
            using (new MenusWorld(state =>
            {
                // Two keys: opening the story spends one and leaves 1.
                state.Data.item.Add(new Dorvatro.Item { uid = state.Data.user.uid, item_id = Key, quantity = 2 });
                // Status 0 keeps the group story locked.
                state.Data.story.Add(new Dorvatro.Story { uid = state.Data.user.uid, story_id = GroupStory, status = 0 });
            }))
            {
                // Built afresh on each call so that it reads the data as it stands after each
                // request.
                Func<AlbumDBGroup.GroupStoryData> story = () =>
                {
                    var groups = new AlbumDBGroup();
                    groups.Initialize();
                    return groups.GetGroupListData(Group).storyList.Single();
                };
                Assert.True(story().isLock);

                MenusWorld.Run(StoryService.RequestPostStoryGroupOpen(GroupStory));
                Assert.Equal((false, true), (story().isLock, story().isNew));
                Assert.Equal(1, AlbumUtil.GetItemNumGroupStoryOpen());

                // Open now: a second opening is refused, and takes no key.
                Assert.Equal(400, MenusWorld.Refused(StoryService.RequestPostStoryGroupOpen(GroupStory)).code);
                // The server's state is read under its lock, as the other reads of it are.
                lock (CoreWorld.Server.State) Assert.Equal(1, CoreWorld.Server.State.Data.item.Single(i => i.item_id == Key).quantity);
            }
        }

        static AlbumSceneManager album;
        static MovieTheaterSceneManager theater;

        // The album's and the movie theater's objects, as their scene files hold them, placed as they
        // load.
        static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            // This runs for every scene that loads. Only the album and the movie theater get
            // objects here.
            if (scene.name == "gamealbum")
            {
                album = new SceneBuilder().Apart<UIButton>().Carrying<WindowDearPointLogGroup>("prefabWindowDearPointLogGroup").Carrying<WindowUseStoryKey>("prefabWindowUseStoryKey")
                    .Carrying<ItemIconNodeController>("prefabItemIconNode").Carrying<GroupStorySelectListNodeController>("prefabGroupStorySelectListNode").Build<AlbumSceneManager>();
                // The card thumbnails' textures, as many as the scene makes.
                ScreenParts.Set(album, "textureMakerTexNum", 5);
                // A member's story list: its rows made from a row of its own, three at a time.
                var row = new SceneBuilder().Build<MemberStoryViewListNodeController>();
                // Inactive, so the template row is neither shown nor counted. The rows made from
                // it are the active ones.
                row.gameObject.SetActive(false);
                var list = PuzzleWorld.Private<ScrollList>(PuzzleWorld.Private<ScrollListController>(album.GetComponentInChildren<AlbumTabGroupController>(true), "controllerMemberStoryList"), "scrollList");
                ScreenParts.Set(list, "nodePrefab", (RectTransform)row.transform);
                // Rows made three at a time.
                list.instantateNodeCount = 3;
                // The dear point details' window: its history list of its own, its rows made from a row of their own.
                var window = PuzzleWorld.Private<GameObject>(PuzzleWorld.Private<AlbumDialogManager>(album, "dialogManager"), "prefabWindowDearPointLogGroup");
                var history = new SceneBuilder().Build<ScrollListController>();
                history.transform.SetParent(window.transform, false);
                var historyRow = new SceneBuilder().Build<DearPointLogListNodeController>();
                // Inactive for the same reason: HistoryRows counts only rows active in the
                // hierarchy.
                historyRow.gameObject.SetActive(false);
                var historyList = PuzzleWorld.Private<ScrollList>(history, "scrollList");
                ScreenParts.Set(historyList, "nodePrefab", (RectTransform)historyRow.transform);
                historyList.instantateNodeCount = 3;
                ScreenParts.Set(window.GetComponent<WindowDearPointLogGroup>(), "controllerRankingList", history);
            }
            if (scene.name == "movietheater") theater = new SceneBuilder().Build<MovieTheaterSceneManager>();
        }

        [Fact]
        public void TheAlbumOpensOnTheStandInsOwnDataWithTheMembersCardAndItsPictures()
        {
            using (new MenusWorld())
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                using (OptionTests.Jump("album", Place))
                {
                    // DBMember is set only once the album has read its data.
                    Assert.True(EngineLoop.RunUntil(() => album != null && album.DBMember != null, 900));
                    album.ChangeStateMemberStoryDetailsWindow(MasterData.MemberId);
                    Assert.True(EngineLoop.RunUntil(() => album.GetStateID() == (int)AlbumSceneManager.State.MemberStoryTabMemberStory, 300));
                    var card = album.DBMember.GetMemeberCardData(MasterData.MemberId, MasterData.CardId);
                    Assert.True(card.isGet);
                    Assert.Equal(new[] { true, false, false, false }, card.cardPhotoList.Select(p => p.isOpen));
                    // The card tab pressed: the tab strip lights the card tab as its list opens.
                    var tabs = album.GetComponentInChildren<AlbumTabGroupController>(true);
                    tabs.OnClickCardTab();
                    // Tab index 1 is the card tab.
                    Assert.Equal(1, PuzzleWorld.Private<UITab>(tabs, "tab").TabIndex);
                    Assert.True(EngineLoop.RunUntil(() => album.GetStateID() == (int)AlbumSceneManager.State.MemberStoryTabCardList, 300));
                }
            }
        }

        /// <summary>Taps a button of the story key's window once it shows the part holding it, with the key's icon loaded from the stand-in's files.</summary>
        static void TapKeyWindow(string part, string button)
        {
            WindowUseStoryKey window = null;
            // The part's name is given as the failure message, so a timeout names the window part
            // that never showed.
            Assert.True(EngineLoop.RunUntil(() => (window = UnityEngine.Object.FindObjectsOfType<WindowUseStoryKey>().FirstOrDefault(w => PuzzleWorld.Private<GameObject>(w, part).activeSelf)) != null, 900), part);
            // The loading icon is destroyed once the key's icon has loaded, and a destroyed object
            // compares equal to null.
            Assert.True(EngineLoop.RunUntil(() => PuzzleWorld.Private<GameObject>(window, "objectLoadIcon") == null, 900));
            PuzzleWorld.Private<UIButton>(window, button).onClick.Invoke();
        }

        [Fact]
        public void ALockedGroupStoryTappedWithNoKeyOffersTheKeyForCoinsThenOpensTheStoryWithIt()
        {
            const long GroupStory = MasterData.GroupStoryId;
            using (var world = new MenusWorld(state =>
            {
                state.Data.story.Add(new Dorvatro.Story { uid = state.Data.user.uid, story_id = GroupStory, status = 0 });
                // 30 coins: the key's price leaves the 20 checked after buying it.
                state.Data.currency = new Dorvatro.Currency { free_coin = 30, total_coin = 30 };
            }))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                using (ScreenParts.Dialogs())
                using (OptionTests.Jump("album", Place))
                {
                    Assert.True(EngineLoop.RunUntil(() => album != null && album.DBGroup != null, 900));
                    album.ChangeStateGroupStorySelectStory(album.DBGroup.GetList().Single());
                    GroupStorySelectListNodeController row = null;
                    Assert.True(EngineLoop.RunUntil(() => (row = album.GetComponentsInChildren<GroupStorySelectListNodeController>().FirstOrDefault()) != null, 900));
                    // With no key held, the lock button offers the key for coins instead of
                    // opening the story.
                    PuzzleWorld.Private<UIButton>(row, "buttonLockItem").onClick.Invoke();

                    // Bought, the result acknowledged, then the story unlocked: each part of the
                    // window shows only after the one before.
                    TapKeyWindow("objectPurchaseWindowBase", "buttonPurchaseBuy");
                    Assert.True(EngineLoop.RunUntil(() => AlbumUtil.GetItemNumGroupStoryOpen() == 1, 900));
                    Assert.Equal(20, UserService.StoredData.currency.total_coin);
                    TapKeyWindow("objectResultWindowBase", "buttonResultOK");
                    TapKeyWindow("objectWindowBase", "buttonWindowBaseUnlock");
                    // Status 1 on the server marks the story opened.
                    Assert.True(EngineLoop.RunUntil(() => { lock (world.Server.State) return world.Server.State.Data.story.Single(s => s.story_id == GroupStory).status == 1; }, 900));
                    // Back on the group's stories, the story open and the key spent.
                    Assert.True(EngineLoop.RunUntil(() => album.GetStateID() == (int)AlbumSceneManager.State.GroupStorySelectStory, 900));
                    Assert.Equal((0L, false), (AlbumUtil.GetItemNumGroupStoryOpen(), album.DBGroup.GetList().Single().storyList.Single().isLock));
                }
            }
        }

        static DearPointLogListNodeController[] HistoryRows()
        {
            // Ordered from top to bottom by height, the order the rows show.
            return UnityEngine.Object.FindObjectsOfType<DearPointLogListNodeController>().Where(n => n.gameObject.activeInHierarchy).OrderByDescending(n => n.transform.localPosition.y).ToArray();
        }

        [Fact]
        public void AMembersDearPointHistoryListsTheSeasonsBegunWithTheUsersPointsAndRanks()
        {
            const long Now = MasterData.SeasonId, Before = 7802, Later = 7803, Rival = 200002;
            using (new MenusWorld(state =>
            {
                // The master's season now, one before it and one to come.
                state.Master.season.Add(new Quanonia.Season { id = Before, label = "before", open_date = "1999-01-01 00:00:00", close_date = "1999-12-31 23:59:59", start_display = MenusWorld.Past, end_display = MenusWorld.Future });
                state.Master.season.Add(new Quanonia.Season { id = Later, label = "later", open_date = "2098-01-01 00:00:00", close_date = MenusWorld.Future, start_display = MenusWorld.Past, end_display = MenusWorld.Future });
                state.OtherUsers.Add(new Proto.ListUser { uid = Rival, name = "Rival", comment = "" });
                state.Data.member_dearpoint.Add(new Pmisc.MemberDearpoint { uid = state.Data.user.uid, member_id = MasterData.MemberId, season_id = Now, dearpoint = 300 });
                state.Data.member_dearpoint.Add(new Pmisc.MemberDearpoint { uid = state.Data.user.uid, member_id = MasterData.MemberId, season_id = Before, dearpoint = 100 });
                // The rival's 900 beats the user's 100 in the season before, so the user ranks 2
                // there and 1 in the current season.
                state.Dearpoints.Add(new Pmisc.MemberDearpoint { uid = Rival, member_id = MasterData.MemberId, season_id = Before, dearpoint = 900 });
            }))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                using (ScreenParts.Dialogs())
                using (OptionTests.Jump("album", Place))
                {
                    Assert.True(EngineLoop.RunUntil(() => album != null && album.DBMember != null, 900));
                    album.ChangeStateMemberStoryDetailsWindow(MasterData.MemberId);
                    // The member's dear point details, as its button opens them.
                    album.ChangeState(AlbumSceneManager.State.MemberStoryDearPoint);
                    // Two rows: the current season and the one before it.
                    Assert.True(EngineLoop.RunUntil(() => HistoryRows().Length == 2, 900));
                    Assert.Equal(new[] { ("", "300", "1"), ("before", "100", "2") },
                        HistoryRows().Select(r => (PuzzleWorld.Private<Text>(r, "textSeason").text, PuzzleWorld.Private<Text>(r, "textDearPoint").text, PuzzleWorld.Private<Text>(r, "textRank").text)));
                }
            }
        }

        [Fact]
        public void AMovieStoryPlayedFromTheAlbumIsDownloadedFirstThenWatchedAndTheAlbumComesBack()
        {
            const long Movie = MasterData.MemberMovieStoryId;
            // The movie's file is named by the story's id.
            var file = Movie + ".usm";
            using (var world = new MenusWorld(Collection))
            {
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                using (OptionTests.Jump("album", Place))
                {
                    Assert.True(EngineLoop.RunUntil(() => album != null && album.DBMember != null, 900));
                    album.ChangeStateMemberStoryDetailsWindow(MasterData.MemberId);
                    MemberStoryViewListNodeController row = null;
                    Assert.True(EngineLoop.RunUntil(() => (row = album.GetComponentsInChildren<MemberStoryViewListNodeController>().FirstOrDefault(n => PuzzleWorld.Private<AlbumDBMember.MemberStoryData>(n, "nodeData")?.masterStoryID == Movie)) != null, 900));
                    PuzzleWorld.Private<UIButton>(row, "buttonPlay").onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "movietheater", 1800));
                    Assert.True(Storage.Instance.IsDownloaded(file));
                    // Cleared so that the wait sees the album placed again when it comes back from
                    // the theater.
                    album = null;
                    Assert.True(EngineLoop.RunUntil(() => album != null && album.GetStateID() == (int)AlbumSceneManager.State.MemberStoryTabMemberStory, 1800));
                    Assert.Equal("album", Player.CurrentSequence());
                    // The theater played the downloaded file and no other.
                    Assert.EndsWith(Storage.Instance.Get(file), PuzzleWorld.Private<CriManaMovieControllerForUI>(theater, "movieController").player.FilePath);
                    // Status 2 on the server marks the movie story watched.
                    Assert.True(EngineLoop.RunUntil(() => { lock (world.Server.State) return world.Server.State.Data.story.Single(s => s.story_id == Movie).status == 2; }, 600));
                }
            }
        }
    }
}
