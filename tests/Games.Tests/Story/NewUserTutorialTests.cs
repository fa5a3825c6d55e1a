using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameResult;
using Assets.Scripts.Application.GameResult.State;
using Assets.Scripts.Application.Loading;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.FirstOshiselect;
using Assets.Scripts.Application.Menu.Gacha;
using Assets.Scripts.Application.Menu.Gacha.Layout;
using Assets.Scripts.Application.Menu.GachaCommon.Dialog;
using Assets.Scripts.Application.Menu.GachaResult;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.TopPage;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Tutorial.Input;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus;
using Games.Tests.Puzzle;
using Stubs;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;
using Tutorial1 = Assets.Scripts.Application.GameMain.Tutorial.Tutorial1;
using Tutorial2 = Assets.Scripts.Application.GameMain.Tutorial.Tutorial2;

namespace Games.Tests.Story
{
    // A new user's tutorial as Sequence chains it, from the download on: each scene's objects placed
    // as its scene file holds them when it loads, each story read to its end, each guide's talk
    // tapped through and the button it points at pressed where it points, each guided swipe made,
    // to home (and its first function tutorial) with the user open on the server; then the tutorial branch that a returning user in
    // the tutorial is sent to, resuming at the step the server holds.
    public class NewUserTutorialTests
    {
        /// <summary>Another player, whom the tutorial's puzzles take as their guest.</summary>
        static readonly Proto.ListUser Guest = new Proto.ListUser { uid = 77, level = 9, name = "", comment = "",
            leader = new Dorvatro.Card { id = 9, uid = 77, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 5, resource_idx = 1 } };

        /// <summary>The stories the tutorial plays: the prologue, its three stories, and the album puzzle's before and after.</summary>
        static readonly string[] Stories = new[] { "9000001000", "9000000001", "9000000002", "9000000003" }
            .Concat(MasterData.TutorialStoryIds.Select(id => id.ToString())).ToArray();

        static GameState Server { get { return Core.CoreWorld.Server.State; } }

        /// <summary>
        /// Sequence started again with a jump to a tutorial sequence given the tutorial's row, as the
        /// title jumps; the stories' sheets kept where the loader keeps what their bundles bring.
        /// </summary>
        sealed class Run : IDisposable
        {
            readonly PuzzleWorld world;
            readonly IDisposable jump;
            AdventureTests.StoryRoom room;
            GameMainManager puzzle;
            GameResultState result;
            TriggerBase pressed;

            public FirstOshiselectRoot Choice;
            public UIButton LiveLesson;
            public LiveLessonSceneController Lesson;
            public StageBriefingTopController Briefing;
            public GachaResultSceneManager Drawn;

            public Run(PuzzleWorld world, string sequence, Quanonia.Tutorial tutorial)
            {
                this.world = world;
                foreach (var id in Stories)
                {
                    AssetReference.Instance.Add(AsyncLoadingManager.MakeKey(id, id),
                        AdventureTests.Story(id, new[] { "*" + id }, new[] { "", "", "", "", "", "", "", "", "Read " + id + "." }).Scenarios);
                }
                // Open, whatever an earlier close left for the next overlay.
                TutorialManager.Reopen();
                jump = OptionTests.Jump(sequence, Place, scene => scene.SetJumpArg(tutorial));
            }

            // The scenes' objects, as their scene files hold them, placed as each loads.
            void Place(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
            {
                switch (scene.name)
                {
                    case "longloading":
                        new GameObject("loading").AddComponent<LoadingSceneManager>();
                        break;
                    case "adventure":
                        room = new AdventureTests.StoryRoom();
                        // The player stays signed in: a story's puzzle may start meanwhile.
                        room.Dispose();
                        break;
                    case "gamemain2":
                        puzzle = world.Build();
                        break;
                    case "gameresult":
                        result = world.BuildResult();
                        break;
                    case "firstoshiselect":
                        Choice = Screen<FirstOshiselectRoot>();
                        ScreenParts.Set(PuzzleWorld.Private<SceneTransition>(Choice, "sceneTransition"), "sceneName", "firstoshiselect");
                        break;
                    case "gamehome":
                        HomeTests.Place(scene, mode);
                        LiveLesson = Own(OnCanvas(HomeSceneManager.Instance), HomeSceneManager.Instance.GetComponentInChildren<HomeMenuController>(true), "buttonLiveLesson");
                        break;
                    case "gamelivelesson":
                        PlaceLiveLesson();
                        break;
                    case "gachatop":
                        PlaceGacha(scene, mode);
                        break;
                    case "gacharesult":
                        Drawn = Screen<GachaResultSceneManager>();
                        foreach (var field in new[] { "nextButton", "skipButton" })
                            Own(Drawn, Drawn, field);
                        // A card's rarity shown by its five stars.
                        foreach (var rarity in Drawn.GetComponentsInChildren<CardRarity>(true))
                            ScreenParts.Set(rarity, "stars", Enumerable.Range(0, 5).Select(i => new GameObject("star")).ToArray());
                        break;
                    case "gamemember":
                        Screen<MemberSceneManager>();
                        break;
                }
            }

            void PlaceLiveLesson()
            {
                Lesson = OnCanvas(Menus2.LiveLessonTests.PlaceScene());
                Briefing = PuzzleWorld.Private<StageBriefingTopController>(Lesson.DialogWindowController, "stageBriefingTopController");
                // The top page's four buttons, each with a button of its own, the main story's with its timer effect.
                foreach (var field in new[] { "mainStoryButton", "geriraButton", "dailyButton", "eventButton" })
                {
                    var top = ScreenParts.Prefab<TopPageButtonController>("button", ScreenParts.UiButton(field), "image", new GameObject("image").AddComponent<RawImage>(),
                        "titleText", new GameObject("title").AddComponent<Text>(), "subTitleText", new GameObject("subtitle").AddComponent<Text>(),
                        "campaignBannerController", new SceneBuilder().Build<CampaignBannerController>());
                    top.Button.gameObject.AddComponent<Effect.Timer>();
                    top.transform.SetParent(Lesson.TopPageController.transform, false);
                    top.gameObject.SetActive(true);
                    ScreenParts.Set(Lesson.TopPageController, field, top);
                }
                Own(Lesson, Lesson.TopPageController, "latestMainStoryButton");
                // A chapter's button of its own, drawn with its bar's colour and its new mark.
                var chapter = PuzzleWorld.Private<ChapterButtonContainer>(Lesson.ChapterSelectPageController, "chapterButtonContainer").ChapterButtonPrefab;
                Own(chapter, chapter, "button");
                foreach (var field in new[] { "barColorGraphic", "alertNewGraphic" })
                    ScreenParts.Set(chapter, field, new GameObject(field, typeof(RectTransform)).AddComponent<Image>());
                foreach (var field in new[] { "closeButton", "unitOrganizationButton", "unitLeftButton", "unitRightButton", "guestsChangeButton", "rewardsButton", "startButton" })
                    Own(Lesson, Briefing, field);
            }

            void PlaceGacha(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
            {
                GachaTests.Place(scene, mode);
                OnCanvas(GachaTests.placed);
                OnCanvas(UnityEngine.Object.FindObjectOfType<GachaDialogManager>());
                // The carousel of draws drives the controller, which it found as it woke, and shows
                // one page indicator, a toggle.
                var gacha = PuzzleWorld.Private<GachaController>(GachaTests.placed, "gachaController");
                var carousel = PuzzleWorld.Private<Carousel>(gacha, "carousel");
                ScreenParts.Set(carousel, "controllerObj", gacha.gameObject);
                ScreenParts.Set(carousel, "controller", gacha);
                var indicatorType = typeof(Carousel).GetNestedType("Indicator", BindingFlags.NonPublic);
                var indicator = Activator.CreateInstance(indicatorType, true);
                ScreenParts.Set(indicator, "toggle", new GameObject("indicator", typeof(RectTransform)).AddComponent<Toggle>());
                var indicators = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(indicatorType));
                indicators.Add(indicator);
                ScreenParts.Set(carousel, "indicators", indicators);
                // The draw buttons, each of its own.
                var draws = PuzzleWorld.Private<PremiumGachaLayout>(gacha, "premiumGachaLayout");
                foreach (var field in new[] { "singlePaidOnly", "single", "lumpPaidOnly", "lump" })
                {
                    var draw = new SceneBuilder().Build<GachaButton>();
                    draw.transform.SetParent(draws.transform, false);
                    ScreenParts.Set(draws, field, draw);
                }
            }

            /// <summary>A screen's root behaviour built as its scene holds it, on a canvas that pointers reach through the scene's event system.</summary>
            static T Screen<T>() where T : Component
            {
                return OnCanvas(new SceneBuilder().Build<T>());
            }

            static T OnCanvas<T>(T screen) where T : Component
            {
                new GameObject("events").AddComponent<EventSystem>();
                screen.gameObject.AddComponent<Canvas>();
                screen.gameObject.AddComponent<GraphicRaycaster>();
                return screen;
            }

            /// <summary>A button of its own, on the screen's canvas, in the behaviour's field (the builder gives all of one kind one).</summary>
            static UIButton Own(Component screen, Component owner, string field)
            {
                var button = ScreenParts.UiButton(field);
                button.transform.SetParent(screen.transform, false);
                ScreenParts.Set(owner, field, button);
                return button;
            }

            /// <summary>A tab of the common footer, which lies on a canvas of its own.</summary>
            public static UIButton Footer(string tab)
            {
                var footer = MenuResourceManager.Instance.CommonMenuManager.Footer;
                var button = footer.GetType().GetField(tab, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(footer);
                return (UIButton)button.GetType().GetField("Button").GetValue(button);
            }

            public string Why()
            {
                return Player.CurrentSequence() + " " + (puzzle != null ? puzzle.RootState.GetStatePath() : "") + "\n" + string.Join("\n", world.Exceptions.Take(2));
            }

            /// <summary>
            /// The guide followed: its talk tapped on (the overlay's background) until it points at
            /// a button, which is laid where the guide's opening is, as the screen's art lays it out,
            /// and pressed there through the guide.
            /// </summary>
            public void Press(Func<Component> button)
            {
                TriggerBase trigger = null;
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    var tutorial = TutorialManager.Instance;
                    trigger = tutorial == null ? null : tutorial.GetComponentInChildren<TriggerBase>();
                    // The last press's trigger goes once its step ends.
                    if (ReferenceEquals(trigger, pressed)) trigger = null;
                    var background = tutorial == null ? null : PuzzleWorld.Private<Button>(tutorial, "bgButton");
                    if (trigger == null && background != null && background.enabled)
                    {
                        ExecuteEvents.Execute(background.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    }
                    return trigger != null;
                }, 6000), "no guide points: " + Why());
                var opening = trigger.transform.TransformPoint(trigger.RectTransform.rect.center);
                button().transform.position = opening;
                var taken = 0;
                trigger.OnTriggerSuccessAsObservable().Subscribe(_ => taken++);
                ExecuteEvents.Execute(trigger.gameObject, new PointerEventData(EventSystem.current) { position = opening, button = PointerEventData.InputButton.Left }, ExecuteEvents.pointerClickHandler);
                Assert.True(taken == 1, "the press was not taken: " + Why());
                pressed = trigger;
            }

            /// <summary>The story of this sequence read to its end.</summary>
            public void Read(string sequence, string story)
            {
                Assert.True(EngineLoop.RunUntil(() => room?.Engine.MessageWindowManager.CurrentWindow?.Text == "Read " + story + ".", 3600), story + " not read: " + Why());
                Assert.Equal(sequence, Player.CurrentSequence());
                room.Tap();
                room = null;
            }

            /// <summary>The step's done report reached the server.</summary>
            public void Step(MasterUtil.TutorialTitle title)
            {
                Assert.True(EngineLoop.RunUntil(() => { lock (Server) return Server.Data.user.tutorial >= (long)title; }, 3600), title + " not reported: " + Why());
            }

            public void Enter(string sequence)
            {
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == sequence, 3600), sequence + " not entered: " + Why());
            }

            /// <summary>Taps on the play until the state is entered or left: on the board for the first puzzle's dialog, else on the guide's background.</summary>
            void Talk<T>(bool into, bool onBoard)
            {
                for (int i = 0; i < 30 && puzzle.RootState.IsActiveState<T>() != into; i++)
                {
                    if (onBoard)
                    {
                        puzzle.RootState.CallEvent("OnMouseDown");
                    }
                    else
                    {
                        var background = PuzzleWorld.Private<Button>(TutorialManager.Instance, "bgButton");
                        EngineLoop.RunUntil(() => background.enabled || puzzle.RootState.IsActiveState<T>() == into, 600);
                        if (background.enabled) ExecuteEvents.Execute(background.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    }
                    EngineLoop.RunUntil(() => puzzle.RootState.IsActiveState<T>() == into, 30);
                }
                Assert.True(puzzle.RootState.IsActiveState<T>() == into, Why());
            }

            /// <summary>Once the highlight's mask is in, the highlighted cells swiped in their order, until the next state.</summary>
            void Swipe<THighlight, TNext>(params int[] xy)
            {
                Assert.True(EngineLoop.RunUntil(() => puzzle.RootState.IsActiveState<THighlight>(), 3600), Why());
                EngineLoop.RunFrames(60);
                world.Swipe(Enumerable.Range(0, xy.Length / 2).Select(i => puzzle.DiscGridController.GetCellByIndex(xy[2 * i], xy[2 * i + 1])).ToArray());
                Assert.True(EngineLoop.RunUntil(() => puzzle.RootState.IsActiveState<TNext>(), 3600), Why());
            }

            /// <summary>The first puzzle: its dialog's lines tapped through, the two guided swipes, to its clear.</summary>
            public void Puzzle01()
            {
                Assert.True(EngineLoop.RunUntil(() => puzzle != null && puzzle.RootState.IsActiveState<Tutorial1.FirstExplainState>(), 3600), Why());
                Talk<Tutorial1.FirstHighlightState>(true, true);
                Swipe<Tutorial1.FirstHighlightState, Tutorial1.SecondExplainState>(2, 5, 3, 5, 4, 5, 5, 5, 6, 5);
                Talk<Tutorial1.SecondHighlightState>(true, true);
                Swipe<Tutorial1.SecondHighlightState, Tutorial1.ThirdExplainState>(5, 5, 6, 6, 6, 5, 6, 4, 5, 3, 4, 2, 3, 1);
                Talk<Tutorial1.ThirdExplainState>(false, true);
                puzzle = null;
            }

            /// <summary>The album puzzle: its guide's lines tapped through, the three guided swipes, to its clear, then its result tapped through.</summary>
            public void Puzzle02()
            {
                Assert.True(EngineLoop.RunUntil(() => puzzle != null && puzzle.RootState.IsActiveState<Tutorial2.ExplainState01>(), 3600), Why());
                Talk<Tutorial2.FirstHighlightState>(true, false);
                Swipe<Tutorial2.FirstHighlightState, Tutorial2.ExplainState02>(2, 5, 3, 5, 4, 5, 5, 5, 6, 5);
                Talk<Tutorial2.HighlightState02>(true, false);
                Swipe<Tutorial2.HighlightState02, Tutorial2.ExplainState03>(3, 6, 2, 6, 2, 5);
                Talk<Tutorial2.HighlightState03>(true, false);
                Swipe<Tutorial2.HighlightState03, Tutorial2.ExplainState04>(5, 3, 4, 3, 3, 3, 3, 2, 3, 1, 4, 1, 5, 1);
                Talk<Tutorial2.ExplainState04>(false, false);
                puzzle = null;
                // The result, each of its states tapped on, its level up's OK and its rewards' background.
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    if (result != null)
                    {
                        UnityEngine.Object.FindObjectsOfType<LevelUpDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"))?.OnClickOK();
                        UnityEngine.Object.FindObjectsOfType<ClearRewardDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"))?.OnClickBG();
                        result.CallEvent("OnMouseDown");
                    }
                    return Player.CurrentSequence() == "adventure";
                }, 6000), Why());
            }

            public void Dispose()
            {
                jump.Dispose();
            }
        }

        [Fact]
        public void ANewUserGoesThroughTheTutorialFromItsDownloadToHomeAndIsOpen()
        {
            using (var world = new PuzzleWorld(s =>
            {
                s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.Term);
                s.OtherUsers.Add(Guest);
            }))
            using (var run = new Run(world, "tutorialdownload", MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.Download)))
            {
                run.Read("tutorialprologue", "9000001000");
                run.Step(MasterUtil.TutorialTitle.Prologue);
                run.Read("tutorialadv01", "9000000001");
                run.Puzzle01();
                run.Step(MasterUtil.TutorialTitle.Puzzle01);
                run.Read("tutorialadv02", "9000000002");
                run.Press(() => PuzzleWorld.Private<Button>(PuzzleWorld.Private<MemberSelectPane>(run.Choice, "memberSelector"), "buttonToDecide"));
                run.Step(MasterUtil.TutorialTitle.Oshimen);
                run.Read("tutorialadv03", "9000000003");
                run.Press(() => run.LiveLesson);
                run.Step(MasterUtil.TutorialTitle.Home01);
                // The live lesson's walk: its main story, its first chapter, the stage the chibi
                // character stands on, that stage's start.
                run.Press(() => run.Lesson.TopPageController.MainStoryButton.Button);
                run.Press(() => PuzzleWorld.Private<UIButton>(run.Lesson.ChapterSelectPageController.GetComponentsInChildren<ChapterButtonController>().First(), "button"));
                run.Press(() => run.Lesson.StageSelectPageController.ChibiCharacterEventTrigger);
                run.Press(() => run.Briefing.StartButton);
                run.Read("adventure", MasterData.TutorialStoryIds[0].ToString());
                run.Puzzle02();
                run.Step(MasterUtil.TutorialTitle.Puzzle02);
                run.Read("adventure", MasterData.TutorialStoryIds[1].ToString());
                run.Enter("tutoriallivelesson02");
                run.Press(() => Run.Footer("gacha"));
                run.Step(MasterUtil.TutorialTitle.LiveLesson02);
                // The gacha's guide: the free draw, then its confirmation's OK.
                run.Press(() => PuzzleWorld.Private<UIButton>(PuzzleWorld.Private<GachaButton>(PuzzleWorld.Private<PremiumGachaLayout>(PuzzleWorld.Private<GachaController>(GachaTests.placed, "gachaController"), "premiumGachaLayout"), "single"), "button"));
                run.Press(() => UnityEngine.Object.FindObjectsOfType<GachaConfirmDialog>().Single(d => d != GachaTests.confirmTemplate).transform.Find("ok"));
                run.Enter("tutorialgacharesult");
                // The draw's effect, which plays a while once the screen has faded in, skipped.
                Assert.True(EngineLoop.RunUntil(() => run.Drawn != null && PuzzleWorld.Private<UIButton>(run.Drawn, "skipButton").gameObject.activeSelf, 3600), run.Why());
                EngineLoop.RunFrames(120);
                PuzzleWorld.Private<UIButton>(run.Drawn, "skipButton").onClick.Invoke();
                run.Press(() => Run.Footer("member"));
                run.Enter("tutorialmember");
                run.Press(() => Run.Footer("home"));
                run.Step(MasterUtil.TutorialTitle.MemberTop);
                run.Press(() => run.LiveLesson);
                run.Step(MasterUtil.TutorialTitle.Home02);
                run.Press(() => run.Lesson.TopPageController.EventButton.Button);
                // Home, which gives way to the first function tutorial, the appointment's.
                run.Enter("functutorialappointment");
                Assert.True(EngineLoop.RunUntil(HomeTests.Started, 900));

                lock (Server)
                {
                    Assert.Equal(GameState.UserOpen, Server.Data.user.status);
                    Assert.Equal((long)MasterUtil.TutorialTitle.LiveLesson03, Server.Data.user.tutorial);
                    Assert.Equal(2, Server.Data.stage.Count(s => MasterData.TutorialStageIds.Contains(s.stage_id) && s.status == 2));
                    Assert.Equal(MasterData.MemberId, Server.Data.user.oshimen_id);
                }
            }
        }

        [Fact]
        public void TheTutorialBranchResumesAtTheStepTheServerHolds()
        {
            // Back before the album puzzle: its stage, the first of tutorial_stage_ids, started with
            // the first guest offered, and the story before it played.
            using (var world = new PuzzleWorld(s =>
            {
                s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.LiveLesson01);
                s.OtherUsers.Add(Guest);
            }))
            using (var run = new Run(world, "tutorialbranch", MasterUtil.GetNextTutorial((long)MasterUtil.TutorialTitle.LiveLesson01)))
            {
                // Read while the stage starts.
                Assert.True(EngineLoop.RunUntil(() => { lock (Server) return Server.Data.puzzle != null; }, 3600), run.Why());
                run.Read("adventure", MasterData.TutorialStoryIds[0].ToString());
                lock (Server) Assert.Equal((MasterData.TutorialStageIds[1], Guest.uid), (Server.Data.puzzle.stage_id, Server.Data.puzzle.helper_uid));
            }
            // Back at any other step: that step's own scene.
            using (var world = new PuzzleWorld(s => s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.Home01)))
            using (var run = new Run(world, "tutorialbranch", MasterUtil.GetNextTutorial((long)MasterUtil.TutorialTitle.Home01)))
            {
                run.Enter("tutoriallivelesson01");
            }
        }
    }
}
