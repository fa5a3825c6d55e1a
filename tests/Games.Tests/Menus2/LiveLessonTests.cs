/*
 * Seeds one main-story quest with two chapters and five stages through Lessons. The first tests
 * check the pages' models directly, and the later ones jump into the live lesson scene with its
 * objects built by PlaceScene or Place. Map rebuilds the stage page's chain of buttons, so unlock
 * order, distances and the goal's state can be asserted without a scene. The scene tests share the
 * static briefing, start and ranking fields, which Place's load callback fills and StartWithAGuest
 * and the assertions read. Server-side effects are checked by reading the world's server state
 * under its lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.GuestListTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.RewardsTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityPlayer;
using Xunit;
using Parts = Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.StageButtonModel.PartsType;
using Route = Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.StageButtonModel.RouteType;

namespace Games.Tests.Menus2
{
    // A live lesson's chapter and stage chosen as its pages join the master and the user's progress:
    // the main story's chapters (the second unlocked by clearing the first), the first chapter's map
    // of stages (each unlocked by the one before, a secret one by every stage at rank A, and opened on
    // the server as the stage page shows), a stage's briefing with the active unit, the guests the
    // server offers and the stage's rewards; the
    // briefing's start, in the live lesson sequence, leaves it for the puzzle, and an encore's, with
    // the guests offered for it, for the encore's puzzle; a stage's ranking button shows the stage's
    // best scores, everyone's and those of the players followed.
    public class LiveLessonTests
    {
        /// <summary>
        /// Quest holds chapters First and Second. First's stages chain Cleared, Next and Locked,
        /// and Secret branches off Cleared.
        /// </summary>
        const long Quest = 7100, First = 7101, Second = 7102, Cleared = 7111, Next = 7112, Locked = 7113, Secret = 7114;
        /// <summary>
        /// Reward is Cleared's first-clear reward of three Item; Guest is the uid of the one player
        /// offered as a helper.
        /// </summary>
        const long Reward = 7900, Item = 7500, Guest = 200002;

        /// <summary>
        /// The master rows and user progress every test starts from: Cleared is done and Next is
        /// begun, with the rest untouched. Two other players are added, and only Guest has a leader
        /// card and the follower flag.
        /// </summary>
        static void Lessons(GameState state)
        {
            var master = state.Master;
            master.quest.Add(new Quanonia.Quest { id = Quest, name = "Main", type = (long)MasterUtil.QuestType.MainStory, list_type = (long)MasterUtil.QuestListType.ShowLock,
                open_date = MenusWorld.Past, close_date = MenusWorld.Future, open_time = "00:00:00", close_time = "00:00:00" });
            foreach (var chapter in new[] { First, Second })
            {
                // First's unlock list is "0", so nothing is needed. Second's is First's id, so
                // Second stays locked until First's chapter row is cleared.
                master.chapter.Add(new Quanonia.Chapter { id = chapter, quest_id = Quest, name = "Chapter " + chapter, bar_color = "", unlock_chapter_ids = chapter == First ? "0" : First.ToString(),
                    publish_date = MenusWorld.Past, open_date = MenusWorld.Past, close_date = MenusWorld.Future,
                    sunday = 1, monday = 1, tuesday = 1, wednesday = 1, thursday = 1, friday = 1, saturday = 1 });
            }
            // Cleared has no unlock_stage_id, so Map links it straight after the start button.
            master.stage.Add(new Quanonia.Stage { id = Cleared, chapter_id = First, name = "Lesson 1", rank_score_d = 1000, firstclear_reward_id = Reward });
            master.stage.Add(new Quanonia.Stage { id = Next, chapter_id = First, name = "Lesson 2", unlock_stage_id = Cleared, rank_score_d = 2000 });
            master.stage.Add(new Quanonia.Stage { id = Locked, chapter_id = First, name = "Lesson 3", unlock_stage_id = Next, rank_score_d = 3000 });
            // Secret follows Cleared on the map but also needs every stage at rank A or better,
            // which decides between its SecretLock and Normal parts.
            master.stage.Add(new Quanonia.Stage { id = Secret, chapter_id = First, name = "Secret", type = 1, unlock_stage_id = Cleared,
                secret_unlock_type = (long)MasterUtil.StageSecretUnlockType.AllStage, secret_unlock_condition = (long)LiveLessonService.Rank.A });
            master.stage.Add(new Quanonia.Stage { id = 7121, chapter_id = Second, name = "Lesson 4" });
            master.puzzle.Add(new Quanonia.Puzzle { id = 7131 });
            // Next is the only stage with a round, and its briefing is the one the puzzle and
            // ranking tests open.
            master.round.Add(new Quanonia.Round { id = 7131, stage_id = Next, puzzle_id = 7131 });
            master.item.Add(new Quanonia.Item { id = Item, name = "ticket", open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            master.reward.Add(new Quanonia.Reward { id = Reward, type = 1, reward_id = Item, quantity = 3 });

            // Status 2 with rank A and 5000 points is what the map and briefing read as cleared;
            // status 1 on Next gives it the Challenge route.
            state.Data.stage.Add(new Dorvatro.Stage { uid = state.Data.user.uid, stage_id = Cleared, status = 2, rank = (long)LiveLessonService.Rank.A, score = 5000 });
            state.Data.stage.Add(new Dorvatro.Stage { uid = state.Data.user.uid, stage_id = Next, status = 1 });
            // Guest's leader card and follower flag make it the helper the server offers; the
            // second user has no leader and is not among the helpers listed.
            state.OtherUsers.Add(new Proto.ListUser { uid = Guest, level = 12, name = "Guest", comment = "", isFollower = 1,
                leader = new Dorvatro.Card { id = 1, uid = Guest, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 5, resource_idx = 1 } });
            state.OtherUsers.Add(new Proto.ListUser { uid = 200003, level = 3, name = "No leader", comment = "" });
        }

        /// <summary>The map's buttons as the stage page builds them: Start, each stage after the one unlocking it, Goal.</summary>
        static Dictionary<long, StageButtonModel> Map(LiveLessonSceneModel scene, out StageButtonModel start, out StageButtonModel goal)
        {
            // Start is flagged with whether a previous chapter exists, and the goal below with
            // whether a next one does.
            start = StageButtonModel.Create(Parts.Start, 0, 0, null, scene.PrevChapter != null);
            var buttons = new Dictionary<long, StageButtonModel>();
            var last = start;
            foreach (var stage in scene.CurrentStageList)
            {
                // Each stage is linked after the button of its unlock stage if that stage came
                // earlier in the list, otherwise after start. With Lessons' seed, Cleared follows
                // start, Next and Secret follow Cleared, and Locked follows Next.
                last = buttons[stage.id] = StageButtonModel.Create(stage, buttons.TryGetValue(stage.unlock_stage_id, out var prev) ? prev : start);
            }
            // The goal is linked after the last stage in list order, not after a particular unlock
            // chain.
            goal = StageButtonModel.Create(Parts.Goal, 0, 0, last, scene.NextChapter != null);
            return buttons;
        }

        /// <summary>
        /// The live lesson scene's objects, as its scene file holds them: its pages and the briefing
        /// hidden until their content shows; the map's parts, a prefab of each kind with its own
        /// button (the start's and the goal's without the new stage's mark); no background of art;
        /// the chibi character on the map, drawn by an image that takes the player's tap.
        /// </summary>
        internal static LiveLessonSceneController PlaceScene()
        {
            var lesson = new SceneBuilder().Build<LiveLessonSceneController>();
            lesson.gameObject.AddComponent<LiveLessonSceneManager>();
            foreach (var page in new Component[] { lesson.TopPageController, lesson.ChapterSelectPageController, lesson.StageSelectPageController,
                PuzzleWorld.Private<StageBriefingTopController>(lesson.DialogWindowController, "stageBriefingTopController") })
                page.gameObject.SetActive(false);
            // One part per field name of the map container; Prefab is handed each name followed by
            // its part, so the names must match its fields.
            var kinds = new[] { "startParts", "goalParts", "normalParts", "storyParts", "lockParts", "secretLockParts" };
            var map = ScreenParts.Prefab<MapPartsContainer>(kinds.SelectMany(kind =>
            {
                var part = new SceneBuilder().Build<StageButtonController>();
                part.gameObject.SetActive(false);
                part.name = kind;
                // The start and the goal are no stages, marked new or not.
                if (kind == "startParts" || kind == "goalParts") ScreenParts.Set(part, "alertNew", null);
                return new object[] { kind, part };
            }).ToArray());
            map.gameObject.SetActive(true);
            ScreenParts.Set(lesson.StageSelectPageController, "mapPartsContainer", map);
            ScreenParts.Set(lesson.StageSelectPageController, "bgLoaders", new List<Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG.BGLoader>());
            lesson.StageSelectPageController.ChibiCharacterEventTrigger.gameObject.AddComponent<UnityEngine.UI.Image>();
            return lesson;
        }

        [Fact]
        public void AChapterAndStageChosenWithTheirUnlocksBriefingGuestsAndRewards()
        {
            using (new MenusWorld(Lessons))
            {
                // The quest's dates bracket now and its list type shows locked entries, and it is
                // among the current quests.
                Assert.Contains(MasterUtil.GetQuestCurrentList(), q => q.id == Quest);
                // The scene model for First lists only First while First's chapter is uncleared;
                // Second's button is locked because its unlock list names First.
                var scene = LiveLessonSceneModel.Create(MasterUtil.GetChapter(First));
                Assert.Equal(new[] { First }, scene.CurrentChapterList.Select(c => c.id));
                Assert.False(ChapterButtonModel.Create(MasterUtil.GetChapter(First), false).IsLock);
                Assert.True(ChapterButtonModel.Create(MasterUtil.GetChapter(Second), false).IsLock);

                var map = Map(scene, out var start, out var goal);
                // Cleared has the Clear route and Next, begun but not cleared, the Challenge
                // route; Locked waits on Next and cannot be selected.
                Assert.Equal(Parts.Normal, map[Cleared].Parts);
                Assert.Equal(Route.Clear, map[Cleared].Route);
                Assert.Equal(Parts.Normal, map[Next].Parts);
                Assert.Equal(Route.Challenge, map[Next].Route);
                Assert.Equal(Parts.Lock, map[Locked].Parts);
                Assert.Equal(StageButtonModel.StateType.Deselectable, map[Locked].State);
                // Secret is not yet open, since only Cleared holds a rank, yet its button can
                // still be tapped.
                Assert.Equal(Parts.SecretLock, map[Secret].Parts);
                Assert.True(map[Secret].IsClickable);
                // The goal is disabled while the chapter is uncleared; the third test's cleared
                // chapter makes it Selectable.
                Assert.Equal(StageButtonModel.StateType.Disable, goal.State);
                Assert.Same(map[Locked], start.FindModelInNexts(Locked));
                // Distance counts links: start to Cleared, to Next, to Locked makes 3, and
                // FindModelInNexts reaches the same button along them.
                Assert.Equal(3, start.GetDistance(map[Locked]));

                scene.CurrentStage = map[Cleared].Stage;
                // A cleared stage's briefing shows the user's own score and rank. For Next, which
                // has no score yet, the 2000 asserted below equals its rank_score_d.
                var cleared = StageBriefingTopModel.Create(scene.CurrentStage);
                Assert.Equal(5000, cleared.Score);
                Assert.Equal(LiveLessonService.Rank.A, cleared.Rank);
                Assert.Equal("Chapter " + First, cleared.ChapterName);
                Assert.Equal(1, cleared.ActiveUnitIndex);
                Assert.Equal(2000, StageBriefingTopModel.Create(map[Next].Stage).Score);

                // The puzzle briefing's guest container takes the server's helper list. Once a
                // button is made for the one helper at index 0, that button is the selection and
                // the container's Guest is that player.
                var guests = scene.GetGuestListContainer(LiveLessonSceneModel.BriefingType.Puzzle);
                MenusWorld.Run(PuzzleService.RequestGetHelperList((helpers, cached) => guests.List = helpers.helpers));
                var guest = GuestButtonModel.Create(guests, guests.List.Single(), 0);
                Assert.Equal("Guest", guest.Name);
                Assert.Equal(GuestButtonModel.FollowType.Follower, guest.Follow);
                Assert.True(guest.IsSelection);
                Assert.Equal(Guest, guests.Guest.uid);

                // The rewards page describes the stage by its name, and the reward itself comes
                // from Cleared's firstclear_reward_id: one row of three Item.
                var rewards = RewardsTopModel.Create(scene.CurrentStage);
                Assert.Equal("Lesson 1", rewards.StageDescription);
                var reward = MasterUtil.GetRewardsFromId(scene.CurrentStage.firstclear_reward_id).Single();
                Assert.Equal((Item, 3L), (reward.reward_id, reward.quantity));

                // The chapter cleared while its stage is played, the map it returns to opens the goal.
                scene.SaveUnlockStageList();
                // The chapter row goes in after SaveUnlockStageList and before Setup, the order
                // the goal assertion depends on.
                UserService.StoredData.chapter.Add(new Dorvatro.Chapter { uid = UserService.StoredData.user.uid, chapter_id = First, status = 2 });
                scene.Setup();
                Assert.True(scene.IsUnlockStageGoal());
            }
        }

        [Fact]
        public void AChapterWhoseHoursRunPastMidnightIsOpenAfterMidnightUntilItsClose()
        {
            using (new MenusWorld(state =>
            {
                Lessons(state);
                // The stand-in's clock at 1 a.m., within the first chapter's hours of 22:00 to 02:00.
                state.Clock = DateTime.Parse("2030-06-15 01:00:00", System.Globalization.CultureInfo.InvariantCulture) - DateTime.UtcNow.AddHours(9);
                // The term wraps past midnight: 01:00 is after the evening's 22:00 and before the
                // 02:00 close, so the chapter is open and its next change is that close.
                state.Master.chapter_term.Add(new Quanonia.ChapterTerm { id = 1, chapter_id = First, open_time = "22:00:00", close_time = "02:00:00" });
            }))
            {
                var chapter = ChapterButtonModel.Create(MasterUtil.GetChapter(First), false);
                Assert.False(chapter.IsLock);
                Assert.Equal(new DateTime(2030, 6, 15, 2, 0, 0), chapter.NextDateTime);
            }
        }

        [Fact]
        public void TheSecretStageOpensOnceEveryStageIsClearedAtItsRankOnTheServerAsItsPageShowsAndTheNextChapterOnceTheChapterIs()
        {
            using (var world = new MenusWorld(state =>
            {
                Lessons(state);
                // Next and Locked are replaced by cleared rows at rank S with 9000 points, so
                // every stage of First is cleared at A or better; First's chapter row is cleared
                // too.
                foreach (var stage in new[] { Next, Locked })
                {
                    state.Data.stage.RemoveAll(s => s.stage_id == stage);
                    state.Data.stage.Add(new Dorvatro.Stage { uid = state.Data.user.uid, stage_id = stage, status = 2, rank = (long)LiveLessonService.Rank.S, score = 9000 });
                }
                state.Data.chapter.Add(new Dorvatro.Chapter { uid = state.Data.user.uid, chapter_id = First, status = 2 });
            }))
            {
                var scene = LiveLessonSceneModel.Create(MasterUtil.GetChapter(First));
                // With First cleared, Second joins the chapter list and becomes the next chapter,
                // and the goal turns Selectable.
                Assert.Equal(new[] { First, Second }, scene.CurrentChapterList.Select(c => c.id));
                var map = Map(scene, out var start, out var goal);
                // Secret now shows as a normal stage numbered S1.
                Assert.Equal(Parts.Normal, map[Secret].Parts);
                Assert.Equal("S1", map[Secret].SerialNumber);
                Assert.Equal(StageButtonModel.StateType.Selectable, goal.State);
                Assert.Equal(MasterUtil.GetChapter(Second), scene.NextChapter);

                // The chapter's stage page, entered, asks the server to open the secret stage.
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                // When the live lesson scene loads, PlaceScene builds its objects; the jump's
                // argument opens it on First's stage page.
                Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> place = (loaded, mode) => { if (loaded.name == "gamelivelesson") PlaceScene(); };
                using (OptionTests.Jump("livelesson", place, s => s.SetJumpArg(LiveLessonSceneModel.Create(MasterUtil.GetChapter(First)))))
                {
                    var server = world.Server.State;
                    // Polls the server's stage rows, read under the server state's lock, until
                    // Secret appears with status 1.
                    Assert.True(EngineLoop.RunUntil(() => { lock (server) return server.Data.stage.Any(s => s.stage_id == Secret && s.status == 1); }, 900));
                }
            }
        }

        /// <summary>
        /// Filled by Place's load callback and read by StartWithAGuest and the tests; each jump's
        /// load overwrites them.
        /// </summary>
        static DialogControllerBase briefing;
        static UIButton start;
        static ScoreRankingController ranking;

        // The live lesson scene's objects, as its scene file holds them, placed as it loads: a
        // briefing of this kind in the dialog window's field of this name.
        static Action<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> Place<T>(string field) where T : DialogControllerBase
        {
            // A scene-loaded callback that ignores every scene but gamelivelesson.
            return (scene, mode) =>
            {
                if (scene.name != "gamelivelesson") return;
                // The briefing of type T starts hidden, to be shown by the scene's flow; its start
                // button is also kept in start for StartWithAGuest.
                briefing = new SceneBuilder().Build<T>();
                briefing.gameObject.SetActive(false);
                // Its start and ranking buttons, each one of its own; the ranking's dialog, with buttons of
                // its own, its list's content taking the raycasts, its rows' container in the scene.
                ScreenParts.Set(briefing, "startButton", start = ScreenParts.UiButton("start"));
                // Only the stage briefing gets a ranking button; the encore briefing has none
                // here.
                if (briefing is StageBriefingTopController) ScreenParts.Set(briefing, "rankingButton", ScreenParts.UiButton("ranking"));
                // The ranking dialog starts hidden. Its content gets an Image so it takes
                // raycasts, and its prefab container is moved under the dialog.
                ranking = new SceneBuilder().Apart<UIButton>().Build<ScoreRankingController>();
                ranking.gameObject.SetActive(false);
                ranking.ScrollRect.content.gameObject.AddComponent<UnityEngine.UI.Image>();
                ranking.PrefabContainer.transform.SetParent(ranking.transform, false);
                // The dialog window holds the briefing under the given field and the ranking
                // dialog. The scene controller holds the dialog window, with its manager on the
                // same object.
                var dialogs = ScreenParts.Prefab<DialogWindowController>(field, briefing, "scoreRankingController", ranking);
                var lesson = ScreenParts.Prefab<LiveLessonSceneController>("dialogWindowController", dialogs);
                lesson.gameObject.AddComponent<LiveLessonSceneManager>();
                dialogs.gameObject.SetActive(true);
                lesson.gameObject.SetActive(true);
            };
        }

        /// <summary>Once the briefing shows a guest that the server offers, its start pressed, until the sequence is entered.</summary>
        static void StartWithAGuest(LiveLessonSceneModel.BriefingType type, string sequence)
        {
            // Waits until the briefing is shown and the server's helper list has put a guest in
            // this briefing type's container. It then presses start and waits for the player's
            // current sequence to become the one named.
            Assert.True(EngineLoop.RunUntil(() => briefing != null && briefing.isActiveAndEnabled && briefing.SceneModel.GetGuestListContainer(type)?.Guest != null, 900));
            start.onClick.Invoke();
            Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == sequence, 3000));
        }

        [Fact]
        public void AStagesStartFromItsBriefingLeavesTheLessonForThePuzzle()
        {
            using (var world = new MenusWorld(Lessons))
            {
                // The list of files to download, as the title reads it after signing in.
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                using (OptionTests.Jump("livelesson", Place<StageBriefingTopController>("stageBriefingTopController"), scene => scene.SetJumpArg(LiveLessonSceneModel.Create(MasterUtil.GetStage(Next)))))
                {
                    StartWithAGuest(LiveLessonSceneModel.BriefingType.Puzzle, "puzzle");
                    // The server recorded the puzzle as started on Next.
                    lock (world.Server.State) Assert.Equal(Next, world.Server.State.Data.puzzle.stage_id);
                }
            }
        }

        [Fact]
        public void AnEncoresStartFromItsBriefingWithTheGuestsOfferedLeavesTheLessonForTheEncorePuzzle()
        {
            using (var world = new MenusWorld(s =>
            {
                Lessons(s);
                // Puzzle master rows and an encore are added on top of the lesson seed.
                PuzzleMaster.Add(s);
                PuzzleMaster.AddEncore(s);
                // The event's boost item, which the briefing offers.
                s.Master.item.Add(new Quanonia.Item { id = 7501, name = "boost", type = (long)MasterUtil.ItemType.EventEncoreBoost, feature_id = PuzzleMaster.Feature });
            }))
            {
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                // The event's chapter, opening on the encore's briefing as the encore's branch hands it on.
                var lesson = LiveLessonSceneModel.Create(MasterUtil.GetChapter(1));
                // The start mode makes the scene open on the encore briefing.
                lesson.SetStartMode(LiveLessonSceneModel.Mode.EncoreStageBriefingTop);
                using (OptionTests.Jump("livelesson", Place<EncoreStageBriefingTopController>("encoreStageBriefingTopController"), scene => scene.SetJumpArg(lesson)))
                {
                    StartWithAGuest(LiveLessonSceneModel.BriefingType.Encore, "encorepuzzle");
                    var server = world.Server.State;
                    // The server's single encore_puzzle row reaches status 2, with Guest, the
                    // helper the briefing selected, as its helper_uid.
                    Assert.True(EngineLoop.RunUntil(() => { lock (server) return server.Data.encore_puzzle.Single().status == 2; }, 600));
                    lock (server) Assert.Equal(Guest, server.Data.encore_puzzle.Single().helper_uid);
                }
            }
        }

        [Fact]
        public void AStagesRankingFromItsBriefingShowsEveryonesBestScoresThenTheFollowedOnes()
        {
            using (new MenusWorld(state =>
            {
                Lessons(state);
                state.Data.user.nickname = "Me";
                // Guest becomes a player the user follows, so the friends view keeps it and drops
                // the unfollowed player.
                state.OtherUsers[0].follow = new Dorvatro.Follow { uid = state.Data.user.uid, follow_uid = Guest, last_greeting_date = MenusWorld.Past };
                // Scores on Next are 6000 for the player with no leader, 5000 for the user and
                // 4000 for Guest, so they rank 1, 2 and 3.
                state.Data.stage.Single(s => s.stage_id == Next).score = 5000;
                state.StageScores.Add(new Dorvatro.Stage { uid = Guest, stage_id = Next, score = 4000 });
                state.StageScores.Add(new Dorvatro.Stage { uid = 200003, stage_id = Next, score = 6000 });
                // Another stage's score is not this one's.
                state.StageScores.Add(new Dorvatro.Stage { uid = Guest, stage_id = Cleared, score = 9000 });
            }))
            {
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                using (OptionTests.Jump("livelesson", Place<StageBriefingTopController>("stageBriefingTopController"), scene => scene.SetJumpArg(LiveLessonSceneModel.Create(MasterUtil.GetStage(Next)))))
                {
                    Assert.True(EngineLoop.RunUntil(() => briefing != null && briefing.isActiveAndEnabled, 900));
                    ((StageBriefingTopController)briefing).RankingButton.onClick.Invoke();
                    Func<string[]> rows = () => ranking.ScrollRect.content.GetComponentsInChildren<ScoreRankingUserController>()
                        .Select(r => PuzzleWorld.Private<UnityEngine.UI.Text>(r, "rankText").text + " " + PuzzleWorld.Private<UnityEngine.UI.Text>(r, "nameText").text).ToArray();
                    Assert.True(EngineLoop.RunUntil(() => ranking.isActiveAndEnabled && ranking.ScrollRect.content.gameObject.activeSelf, 900));
                    Assert.Equal(new[] { "1 No leader", "2 Me", "3 Guest" }, rows());

                    // The friends view keeps only the user and the followed Guest, ranked again as
                    // 1 and 2.
                    ranking.FriendButton.onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => ranking.ScrollRect.content.gameObject.activeSelf && rows().Length == 2, 900));
                    Assert.Equal(new[] { "1 Me", "2 Guest" }, rows());
                }
            }
        }
    }
}
