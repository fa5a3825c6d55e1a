using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Loading;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.FirstOshiselect;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop;
using Assets.Scripts.Application.Menu.LiveLesson.TopPage;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.Menu.Profile;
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
    // tapped through and the button it points at pressed where it points, each guided swipe made.
    public class NewUserTutorialTests
    {
        /// <summary>Another player, whom the tutorial's puzzles take as their guest.</summary>
        static readonly Proto.ListUser Guest = new Proto.ListUser { uid = 77, level = 9, name = "", comment = "",
            leader = new Dorvatro.Card { id = 9, uid = 77, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 5, resource_idx = 1 } };

        /// <summary>The stories the tutorial plays: the prologue, its three stories, and the album puzzle's before and after.</summary>
        static readonly string[] Stories = new[] { "9000001000", "9000000001", "9000000002", "9000000003" }
            .Concat(MasterData.TutorialStoryIds.Select(id => id.ToString())).ToArray();

        sealed class Run : IDisposable
        {
            public readonly PuzzleWorld World;
            AdventureTests.StoryRoom room;
            GameMainManager puzzle;

            readonly List<string> missing = new List<string>();

            public Run(PuzzleWorld world)
            {
                World = world;
                UnityEngine.Application.logMessageReceived += (m, st, t) => { if (m.EndsWith("=not found") || t == LogType.Error) missing.Add(m); };
                foreach (var id in Stories)
                {
                    AssetReference.Instance.Add(AsyncLoadingManager.MakeKey(id, id),
                        AdventureTests.Story(id, new[] { "*" + id }, new[] { "", "", "", "", "", "", "", "", "Read " + id + "." }).Scenarios);
                }
                SceneManager.sceneLoaded += Place;
                Assets.Scripts.Application.Web.HttpClient.Error += (client, e) => missing.Add("HTTP " + e.Request.url);
            }

            Dictionary<FieldInfo, object> common;
            Assets.Scripts.Application.GameResult.State.GameResultState result;
            Assets.Scripts.Application.Menu.GachaResult.GachaResultSceneManager drawn;
            /// <summary>The draw's result's skip button, once it shows.</summary>
            public UIButton Skip { get { return drawn == null ? null : PuzzleWorld.Private<UIButton>(drawn, "skipButton"); } }
            FirstOshiselectRoot choice;
            public FirstOshiselectRoot Choice { get { return choice; } }
            UIButton liveLesson;
            LiveLessonSceneController lesson;
            public LiveLessonSceneController Lesson { get { return lesson; } }
            StageBriefingTopController briefing;
            public StageBriefingTopController Briefing { get { return briefing; } }
            public UIButton LiveLesson { get { return liveLesson; } }

            void Place(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
            {
                // The common items that the play scene's builder made afresh went with it.
                foreach (var item in common ?? new Dictionary<FieldInfo, object>()) item.Key.SetValue(MenuResourceManager.Instance, item.Value);
                common = null;
                switch (scene.name)
                {
                    case "longloading":
                        new GameObject("loading").AddComponent<LoadingSceneManager>();
                        break;
                    case "adventure":
                        room = new AdventureTests.StoryRoom();
                        break;
                    case "gamemain2":
                        common = typeof(MenuResourceManager).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                            .Where(f => f.Name.Replace(">k__BackingField", "").EndsWith("Org")).ToDictionary(f => f, f => f.GetValue(MenuResourceManager.Instance));
                        puzzle = World.Build();
                        break;
                    case "gamehome":
                        HomeTests.Place(scene, mode);
                        liveLesson = Own(OnCanvas(HomeSceneManager.Instance), HomeSceneManager.Instance.GetComponentInChildren<HomeMenuController>(true), "buttonLiveLesson");
                        break;
                    case "gamelivelesson":
                        lesson = OnCanvas(new SceneBuilder().Build<LiveLessonSceneController>());
                        lesson.gameObject.AddComponent<LiveLessonSceneManager>();
                        briefing = PuzzleWorld.Private<StageBriefingTopController>(lesson.DialogWindowController, "stageBriefingTopController");
                        // Its pages and the briefing, hidden until their content shows.
                        foreach (var page in new Component[] { lesson.TopPageController, lesson.ChapterSelectPageController, lesson.StageSelectPageController, briefing })
                            page.gameObject.SetActive(false);
                        // The top page's four buttons, each with its own button, the main story's with its timer effect.
                        foreach (var field in new[] { "mainStoryButton", "geriraButton", "dailyButton", "eventButton" })
                        {
                            var top = ScreenParts.Prefab<TopPageButtonController>("button", ScreenParts.UiButton(field), "image", new GameObject("image").AddComponent<RawImage>(),
                                "titleText", new GameObject("title").AddComponent<Text>(), "subTitleText", new GameObject("subtitle").AddComponent<Text>(),
                                "campaignBannerController", new SceneBuilder().Build<CampaignBannerController>());
                            top.Button.gameObject.AddComponent<Effect.Timer>();
                            top.transform.SetParent(lesson.TopPageController.transform, false);
                            top.gameObject.SetActive(true);
                            ScreenParts.Set(lesson.TopPageController, field, top);
                        }
                        Own(lesson, lesson.TopPageController, "latestMainStoryButton");
                        // A chapter's button of its own, drawn with its bar's colour and its new mark.
                        var chapter = PuzzleWorld.Private<ChapterButtonContainer>(lesson.ChapterSelectPageController, "chapterButtonContainer").ChapterButtonPrefab;
                        Own(chapter, chapter, "button");
                        foreach (var field in new[] { "barColorGraphic", "alertNewGraphic" })
                            ScreenParts.Set(chapter, field, new GameObject(field, typeof(RectTransform)).AddComponent<Image>());
                        Own(lesson, briefing, "startButton");
                        // The map's parts, a prefab of each kind with its own button.
                        var parts = new object[12];
                        var kinds = new[] { "startParts", "goalParts", "normalParts", "storyParts", "lockParts", "secretLockParts" };
                        for (var i = 0; i < kinds.Length; i++)
                        {
                            var part = new SceneBuilder().Build<Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.StageButtonController>();
                            part.gameObject.SetActive(false);
                            part.name = kinds[i];
                            parts[2 * i] = kinds[i];
                            parts[2 * i + 1] = part;
                        }
                        var map = ScreenParts.Prefab<Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.MapPartsContainer>(parts);
                        map.gameObject.SetActive(true);
                        ScreenParts.Set(lesson.StageSelectPageController, "mapPartsContainer", map);
                        foreach (var field in new[] { "closeButton", "unitOrganizationButton", "unitLeftButton", "unitRightButton", "guestsChangeButton", "rewardsButton" })
                            Own(lesson, briefing, field);
                        // The stage page shows no background of art.
                        ScreenParts.Set(lesson.StageSelectPageController, "bgLoaders", new List<Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG.BGLoader>());
                        // The chibi character on the map, drawn by an image that takes the player's tap.
                        lesson.StageSelectPageController.ChibiCharacterEventTrigger.gameObject.AddComponent<Image>();
                        break;
                    case "gachatop":
                        GachaTests.Place(scene, mode);
                        OnCanvas(GachaTests.placed);
                        // The draw buttons, each of its own; the carousel of draws drives the controller, which
                        // it found as it woke.
                        var gacha = PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.GachaController>(GachaTests.placed, "gachaController");
                        var carousel = PuzzleWorld.Private<Carousel>(gacha, "carousel");
                        ScreenParts.Set(carousel, "controllerObj", gacha.gameObject);
                        ScreenParts.Set(carousel, "controller", gacha);
                        // Its one page indicator, a toggle.
                        var indicatorType = typeof(Carousel).GetNestedType("Indicator", BindingFlags.NonPublic);
                        var indicator = Activator.CreateInstance(indicatorType, true);
                        ScreenParts.Set(indicator, "toggle", new GameObject("indicator", typeof(RectTransform)).AddComponent<Toggle>());
                        var indicators = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(indicatorType));
                        indicators.Add(indicator);
                        ScreenParts.Set(carousel, "indicators", indicators);
                        var draws = PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.Layout.PremiumGachaLayout>(gacha, "premiumGachaLayout");
                        foreach (var field in new[] { "singlePaidOnly", "single", "lumpPaidOnly", "lump" })
                        {
                            var draw = new SceneBuilder().Build<Assets.Scripts.Application.Menu.Gacha.GachaButton>();
                            draw.transform.SetParent(draws.transform, false);
                            ScreenParts.Set(draws, field, draw);
                        }
                        OnCanvas(UnityEngine.Object.FindObjectOfType<Assets.Scripts.Application.Menu.GachaCommon.Dialog.GachaDialogManager>());
                        break;
                    case "gacharesult":
                        drawn = Screen<Assets.Scripts.Application.Menu.GachaResult.GachaResultSceneManager>();
                        foreach (var field in new[] { "nextButton", "skipButton" })
                            Own(drawn, drawn, field);
                        // A card's rarity shown by its five stars.
                        foreach (var rarity in drawn.GetComponentsInChildren<Assets.Scripts.Application.Menu.GachaResult.CardRarity>(true))
                            ScreenParts.Set(rarity, "stars", Enumerable.Range(0, 5).Select(i => new GameObject("star")).ToArray());
                        break;
                    case "gamemember":
                        Screen<Assets.Scripts.Application.Menu.Member.MemberSceneManager>();
                        break;
                    case "gameresult":
                        result = World.BuildResult();
                        break;
                    case "firstoshiselect":
                        choice = Screen<FirstOshiselectRoot>();
                        ScreenParts.Set(PuzzleWorld.Private<SceneTransition>(choice, "sceneTransition"), "sceneName", "firstoshiselect");
                        break;
                }
            }

            /// <summary>A screen's root behaviour built as its scene holds it, on a canvas that pointers reach through the scene's event system.</summary>
            static T Screen<T>() where T : Component
            {
                return OnCanvas(new SceneBuilder().Build<T>());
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
                if (footer.GetComponent<GraphicRaycaster>() == null)
                {
                    footer.gameObject.AddComponent<Canvas>();
                    footer.gameObject.AddComponent<GraphicRaycaster>();
                }
                var button = footer.GetType().GetField(tab, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(footer);
                return (UIButton)button.GetType().GetField("Button").GetValue(button);
            }

            static T OnCanvas<T>(T screen) where T : Component
            {
                new GameObject("events").AddComponent<EventSystem>();
                screen.gameObject.AddComponent<Canvas>();
                screen.gameObject.AddComponent<GraphicRaycaster>();
                return screen;
            }

            /// <summary>
            /// The guide followed: its talk tapped on (the overlay's background) until it points at
            /// a button, which is laid where the guide's opening is, as the screen's art lays it out,
            /// and pressed there through the guide.
            /// </summary>
            Assets.Scripts.Application.Tutorial.Input.TriggerBase pressed;

            public void Press(Func<Component> button)
            {
                Assets.Scripts.Application.Tutorial.Input.TriggerBase trigger = null;
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    var tutorial = TutorialManager.Instance;
                    trigger = tutorial == null ? null : tutorial.GetComponentInChildren<Assets.Scripts.Application.Tutorial.Input.TriggerBase>();
                    // The last press's trigger goes once its step ends.
                    if (ReferenceEquals(trigger, pressed)) trigger = null;
                    var background = tutorial == null ? null : PuzzleWorld.Private<UnityEngine.UI.Button>(tutorial, "bgButton");
                    if (trigger == null && background != null && background.enabled)
                    {
                        ExecuteEvents.Execute(background.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    }
                    return trigger != null;
                }, 6000), Why());
                var opening = trigger.transform.TransformPoint(trigger.RectTransform.rect.center);
                var target = button();
                target.transform.position = opening;
                missing.Add("target " + target.name + " active " + target.gameObject.activeInHierarchy + " root " + target.transform.root.name + " pos " + target.transform.position + " graphic " + (target.GetComponent<Graphic>() != null ? target.GetComponent<Graphic>().isActiveAndEnabled.ToString() : "none") + " canvas " + (target.GetComponentInParent<Canvas>() != null));
                var clicks = 0; var succeeded = 0;
                trigger.OnTriggerSuccessAsObservable().Subscribe(_ => succeeded++);
                (target as Button)?.onClick.AddListener(() => clicks++);
                ExecuteEvents.Execute(trigger.gameObject, new PointerEventData(EventSystem.current) { position = opening, button = PointerEventData.InputButton.Left }, ExecuteEvents.pointerClickHandler);
                 missing.Add("pressed " + target.name + " " + clicks + " ok " + succeeded + " closed " + PuzzleWorld.Private<bool>(TutorialManager.Instance, "closed"));
                Assert.True(succeeded == 1, "the press was not taken: " + Why());
                pressed = trigger;
            }

            public string Why()
            {
                var t = TutorialManager.Instance;
                var guide = t == null ? "no guide" : "guide trigger " + (t.GetComponentInChildren<Assets.Scripts.Application.Tutorial.Input.TriggerBase>() != null) + " bg " + PuzzleWorld.Private<UnityEngine.UI.Button>(t, "bgButton").enabled + " mask " + t.Mask.gameObject.activeSelf + " nav " + t.Navigator.gameObject.activeSelf + " closed " + PuzzleWorld.Private<bool>(t, "closed") + " soft " + typeof(TutorialManager).GetField("softreset", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var tr = t == null ? null : t.GetComponentInChildren<Assets.Scripts.Application.Tutorial.Input.TriggerBase>();
                if (tr != null && EventSystem.current != null)
                {
                    var hits = new List<RaycastResult>();
                    EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current) { position = tr.transform.position }, hits);
                    guide += " at " + tr.transform.position + " hits " + string.Join("/", hits.Select(h => h.gameObject.name)) + " raycasters " + string.Join("/", UnityEngine.Object.FindObjectsOfType<GraphicRaycaster>().Select(r => r.name));
                }
                if (briefing != null && briefing.SceneModel != null)
                {
                    var guests = briefing.SceneModel.GetGuestListContainer(LiveLessonSceneModel.BriefingType.Puzzle);
                    guide += " guests " + (guests == null ? "none" : (guests.List?.Count + " guest " + guests.Guest?.uid));
                }
                guide += " dl " + (Assets.Scripts.Application.Menu.Common.DLIndicatorManager.Instance == null ? "none" : Assets.Scripts.Application.Menu.Common.DLIndicatorManager.Instance.IsFinish().ToString()) + " requests " + string.Join("/", AsyncLoadingManager.Instance.GetRequestedAssetNames());
                if (LiveLessonSceneManager.Instance != null) guide += " lessondone " + LiveLessonSceneManager.Instance.IsDone;
                var showing = Sequence.Instance == null ? null : (Assets.Scripts.Application.Scene.Base)typeof(Sequence).GetMethod("GetScene", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, null);
                if (showing != null) guide += " scene " + showing.GetType().Name + " next " + showing.GetState() + " " + showing.GetNextSequenceName();
 if (GachaTests.placed != null)
                {
                    var scene = GachaTests.placed.GetScene<Assets.Scripts.Application.Scene.Gacha>();
                    var single = PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.GachaButton>(PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.Layout.PremiumGachaLayout>(PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.GachaController>(GachaTests.placed, "gachaController"), "premiumGachaLayout"), "single");
                    var element = PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.Model.GachaElement>(single, "element");
                    var car = PuzzleWorld.Private<Carousel>(PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.GachaController>(GachaTests.placed, "gachaController"), "carousel");
                    guide += " carousel " + PuzzleWorld.Private<int>(car, "maxIndex") + " ctl " + (PuzzleWorld.Private<object>(car, "controller") != null) + " nodes " + PuzzleWorld.Private<List<RectTransform>>(car, "nodeRects")?.Count + " single " + single.GetInstanceID() + "/" + single.gameObject.activeSelf;
                    guide += " gachas " + scene?.GachaList().Count + " element " + (element == null ? "null" : element.pay + " " + element.price + " " + element.CanPurchase()) + " confirms " + UnityEngine.Object.FindObjectsOfType<Assets.Scripts.Application.Menu.GachaCommon.Dialog.GachaConfirmDialog>().Length;
                }
 var foot = MenuResourceManager.Instance.CommonMenuManager.Footer;
                guide += " footer " + foot.gameObject.activeInHierarchy + " member " + Footer("member").gameObject.activeInHierarchy + " " + Footer("member").transform.position + " enabled " + Footer("member").enabled + " img " + Footer("member").GetComponent<Image>()?.isActiveAndEnabled;
                lock (Core.CoreWorld.Server.State) guide += " puzzle " + Core.CoreWorld.Server.State.Data.puzzle?.stage_id;
                return guide + " " + Player.CurrentSequence() + " " + (puzzle != null ? puzzle.RootState.GetStatePath() : "") + "\n" + string.Join("\n----\n", World.Exceptions.Where(e => !e.Contains("GetConstantValue")).Take(2)) + string.Join(",", missing.Distinct());
            }

            /// <summary>Sequence started again on the data loaded, with a jump to the sequence given its argument, as the title jumps.</summary>
            public void Start<T>(string sequence, T arg)
            {
                var common = MenuResourceManager.Instance;
                Assert.True(EngineLoop.RunUntil(() => common.tutorialOrg != null && AsyncLoadingManager.Instance.IsExistResidentLoadedData(common.CommonResourcePath, "PuzzleAtlas"), 600));
                UnityEngine.Object.DestroyImmediate(Sequence.Instance.gameObject);
                AsyncLoadingManager.Instance.ClearAllRequest();
                // Boot starts the loader's one run of requests again.
                AsyncLoadingManager.Instance.StopAllCoroutines();
                Player.LoadFirstScene();
                EngineLoop.RunFrame();
                var showing = (Assets.Scripts.Application.Scene.Base)typeof(Sequence).GetMethod("GetScene", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, null);
                showing.SetState(Assets.Scripts.Application.Scene.Base.State.Jump, sequence);
                showing.SetJumpArg(arg);
                World.Exceptions.Clear();
            }

            /// <summary>Taps on the play's dialog (the first puzzle's guide) until the state is entered or left.</summary>
            void TalkIn<T>(bool into = true)
            {
                for (int i = 0; i < 30 && puzzle.RootState.IsActiveState<T>() != into; i++)
                {
                    puzzle.RootState.CallEvent("OnMouseDown");
                    EngineLoop.RunUntil(() => puzzle.RootState.IsActiveState<T>() == into, 30);
                }
                Assert.True(puzzle.RootState.IsActiveState<T>() == into, Why());
            }

            /// <summary>Taps on the guide's background (the tutorial overlay's) until the state is entered or left.</summary>
            void TalkOn<T>(bool into = true)
            {
                var background = PuzzleWorld.Private<UnityEngine.UI.Button>(TutorialManager.Instance, "bgButton");
                for (int i = 0; i < 30 && puzzle.RootState.IsActiveState<T>() != into; i++)
                {
                    EngineLoop.RunUntil(() => background.enabled || puzzle.RootState.IsActiveState<T>() == into, 600);
                    if (background.enabled) ExecuteEvents.Execute(background.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    EngineLoop.RunUntil(() => !background.enabled || puzzle.RootState.IsActiveState<T>() == into, 60);
                }
                Assert.True(puzzle.RootState.IsActiveState<T>() == into, Why());
            }

            /// <summary>Once the highlight's mask is in, the highlighted cells swiped in their order, until the next state.</summary>
            void Swipe<THighlight, TNext>(params int[] xy)
            {
                Assert.True(EngineLoop.RunUntil(() => puzzle != null && puzzle.RootState.IsActiveState<THighlight>(), 3600), Why());
                EngineLoop.RunFrames(60);
                World.Swipe(Enumerable.Range(0, xy.Length / 2).Select(i => puzzle.DiscGridController.GetCellByIndex(xy[2 * i], xy[2 * i + 1])).ToArray());
                Assert.True(EngineLoop.RunUntil(() => puzzle.RootState.IsActiveState<TNext>(), 3600), Why());
            }

            /// <summary>The album puzzle: its guide's lines tapped through, the three guided swipes, to its clear.</summary>
            public void Puzzle02()
            {
                Assert.True(EngineLoop.RunUntil(() => puzzle != null && puzzle.RootState.IsActiveState<Tutorial2.ExplainState01>(), 3600), Why());
                TalkOn<Tutorial2.FirstHighlightState>();
                Swipe<Tutorial2.FirstHighlightState, Tutorial2.ExplainState02>(2, 5, 3, 5, 4, 5, 5, 5, 6, 5);
                TalkOn<Tutorial2.HighlightState02>();
                Swipe<Tutorial2.HighlightState02, Tutorial2.ExplainState03>(3, 6, 2, 6, 2, 5);
                TalkOn<Tutorial2.HighlightState03>();
                Swipe<Tutorial2.HighlightState03, Tutorial2.ExplainState04>(5, 3, 4, 3, 3, 3, 3, 2, 3, 1, 4, 1, 5, 1);
                TalkOn<Tutorial2.ExplainState04>(false);
                puzzle = null;
            }

            /// <summary>The result tapped on through each of its states, its dialogs' OK and background, until the sequence goes on.</summary>
            public void Result()
            {
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    if (result != null)
                    {
                        UnityEngine.Object.FindObjectsOfType<Assets.Scripts.Application.GameResult.LevelUpDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"))?.OnClickOK();
                        UnityEngine.Object.FindObjectsOfType<Assets.Scripts.Application.GameResult.ClearRewardDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"))?.OnClickBG();
                        result.CallEvent("OnMouseDown");
                    }
                    return Player.CurrentSequence() == "adventure";
                }, 6000), Why());
                result = null;
            }

            /// <summary>The first puzzle: its dialog's lines tapped through, the two guided swipes, to its clear.</summary>
            public void Puzzle01()
            {
                Assert.True(EngineLoop.RunUntil(() => puzzle != null && puzzle.RootState.IsActiveState<Tutorial1.FirstExplainState>(), 3600), Why());
                TalkIn<Tutorial1.FirstHighlightState>();
                Swipe<Tutorial1.FirstHighlightState, Tutorial1.SecondExplainState>(2, 5, 3, 5, 4, 5, 5, 5, 6, 5);
                TalkIn<Tutorial1.SecondHighlightState>();
                Swipe<Tutorial1.SecondHighlightState, Tutorial1.ThirdExplainState>(5, 5, 6, 6, 6, 5, 6, 4, 5, 3, 4, 2, 3, 1);
                TalkIn<Tutorial1.ThirdExplainState>(false);
                puzzle = null;
            }

            public void Step(MasterUtil.TutorialTitle title)
            {
                Assert.True(EngineLoop.RunUntil(() => { lock (Core.CoreWorld.Server.State) return Core.CoreWorld.Server.State.Data.user.tutorial >= (long)title; }, 3600), title + " not reported: " + Why());
            }

            /// <summary>The story of this sequence read to its end.</summary>
            public void Read(string sequence, string story)
            {
                Assert.True(EngineLoop.RunUntil(() => room?.Engine.MessageWindowManager.CurrentWindow?.Text == "Read " + story + ".", 3600), story + " not read: " + Why());
                Assert.Equal(sequence, Player.CurrentSequence());
                // The player, kept out of the story's scene, is back for the way on.
                room.Dispose();
                room.Tap();
                room = null;
            }

            public void Dispose()
            {
                SceneManager.sceneLoaded -= Place;
                room?.Dispose();
            }
        }

        [Fact]
        public void ANewUserGoesThroughTheTutorialFromTheDownloadToHomeOpen()
        {
            using (var world = new PuzzleWorld(s =>
            {
                s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.Term);
                s.OtherUsers.Add(Guest);
            }))
            using (var run = new Run(world))
            {
                run.Start("tutorialdownload", MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.Download));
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
                // The live lesson's walk: its main story, its first chapter, the stage the chibi character stands on, that stage's start.
                run.Press(() => run.Lesson.TopPageController.MainStoryButton.Button);
                run.Press(() => PuzzleWorld.Private<UIButton>(run.Lesson.ChapterSelectPageController.GetComponentsInChildren<ChapterButtonController>().First(), "button"));
                run.Press(() => run.Lesson.StageSelectPageController.ChibiCharacterEventTrigger);
                run.Press(() => run.Briefing.StartButton);
                run.Read("adventure", MasterData.TutorialStoryIds[0].ToString());
                run.Puzzle02();
                run.Result();
                run.Step(MasterUtil.TutorialTitle.Puzzle02);
                run.Read("adventure", MasterData.TutorialStoryIds[1].ToString());
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "tutoriallivelesson02", 3600), run.Why());
                run.Press(() => Run.Footer("gacha"));
                run.Step(MasterUtil.TutorialTitle.LiveLesson02);
                // The gacha's guide: a draw, then its confirmation's OK.
                run.Press(() => PuzzleWorld.Private<UIButton>(PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.GachaButton>(PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.Layout.PremiumGachaLayout>(PuzzleWorld.Private<Assets.Scripts.Application.Menu.Gacha.GachaController>(GachaTests.placed, "gachaController"), "premiumGachaLayout"), "single"), "button"));
                run.Press(() => UnityEngine.Object.FindObjectsOfType<Assets.Scripts.Application.Menu.GachaCommon.Dialog.GachaConfirmDialog>().Single(d => d != GachaTests.confirmTemplate).transform.Find("ok"));
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "tutorialgacharesult", 3600), run.Why());
                // The draw's result, its effect skipped: the guide then points at the footer's member tab.
                Assert.True(EngineLoop.RunUntil(() => run.Skip != null && run.Skip.gameObject.activeSelf, 3600), run.Why());
                // Its effect plays a while, the screen faded in, before the player skips it.
                EngineLoop.RunFrames(120);
                run.Skip.onClick.Invoke();
                run.Press(() => Run.Footer("member"));
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "tutorialmember", 3600), run.Why());
                run.Press(() => Run.Footer("home"));
                run.Step(MasterUtil.TutorialTitle.MemberTop);
                run.Press(() => run.LiveLesson);
                run.Step(MasterUtil.TutorialTitle.Home02);
                run.Press(() => run.Lesson.TopPageController.EventButton.Button);
                run.Step(MasterUtil.TutorialTitle.LiveLesson03);
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "home", 3600), run.Why());
            }
        }
    }
}
