using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.Loading;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Title;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus;
using Games.Tests.Puzzle;
using I2.Loc;
using Stubs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;
using Authorization = App.Service.SollevikBridge.Authorization;

namespace Games.Tests.Core
{
    // The title as Sequence enters it after boot (GameSplashTitle), its scene's objects placed as
    // the scene loads. A first launch asks for the device's permission, signs the device in through
    // the bridge and, once start is tapped and the terms agreed, loads the resource list, the master
    // data and the user: a new user goes on into the tutorial, and a returning user, launching
    // again, straight home. A take-over code left empty, or one the bridge does not know, gets the
    // game's error dialog and the code is asked for again. An encore left under way is resumed, once
    // confirmed, into its puzzle, or, past its time, closed.
    public class TitleTests : IDisposable
    {
        readonly GameState state = CoreWorld.Server.State;

        public TitleTests()
        {
            SceneManager.sceneLoaded += Place;
        }

        public void Dispose()
        {
            SceneManager.sceneLoaded -= Place;
            lock (state)
            {
                state.Data = GameState.NewUser(GameState.UserOpen, MasterData.LastTutorialStep);
                state.Master = MasterData.Build();
            }
            // The game left where the test ends may hold an input mask that its next step would lift.
            SharedInteractableMask.MaskClear();
        }

        static Button start, cover;
        static Text id;
        static UIButton takeOver, contact;
        static TermsOfServiceDialogController terms;
        static PuzzleResumeDialogController resume;
        static TakeOverInputDialogController input;
        static ConfirmDialogController inputConfirm;

        // The title scene's objects, as its scene file holds them: the manager with its splash,
        // buttons and labels, and its dialogs, each with buttons of its own; and the loading
        // scene's manager, that the download into the tutorial runs on.
        static void Place(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
        {
            if (scene.name == "longloading") new GameObject("loading").AddComponent<LoadingSceneManager>();
            if (scene.name != "gametitle") return;
            terms = ScreenParts.Prefab<TermsOfServiceDialogController>("confirmButton", ScreenParts.UiButton("agree"), "opneTermsButton", ScreenParts.UiButton("read"));
            input = ScreenParts.Prefab<TakeOverInputDialogController>("confirmButton", ScreenParts.UiButton("confirm"), "cancelButton", ScreenParts.UiButton("cancel"),
                "code", new GameObject("code").AddComponent<InputField>(), "mail", new GameObject("mail").AddComponent<InputField>());
            inputConfirm = Confirm();
            resume = ScreenParts.Prefab<PuzzleResumeDialogController>("confirmButton", ScreenParts.UiButton("resume"), "cancelButton", ScreenParts.UiButton("discontinue"));
            var dialogs = ScreenParts.Prefab<DialogController>("blindScreenObj", new GameObject("blind"),
                "casheClearDialogController", Confirm(), "casheClearConfirmDialogController", Confirm(), "takeOverDialogController", Confirm(),
                "takeOverInputDialogController", input, "takeOverInputConfirmDialogController", inputConfirm, "termsOfServiceDialogController", terms,
                "puzzleResumeDialogController", resume, "otherDialogControllers", new DialogControllerBase[0]);
            start = new GameObject("start").AddComponent<Button>();
            cover = new GameObject("cover").AddComponent<Button>();
            takeOver = ScreenParts.UiButton("takeover");
            var idLabel = Label("Title/LabelID");
            id = idLabel.GetComponent<Text>();
            var title = ScreenParts.Prefab<GameTitleManager>(
                "splash", new GameTitleManager.SplashLogo { obj = new GameObject("splash"), bg = new GameObject("bg").AddComponent<Image>(), logo = new GameObject("logo").AddComponent<Image>() },
                "titlle", new GameObject("title"), "_startButton", start, "_coverButton", cover,
                "_cacheClearButton", ScreenParts.UiButton("cacheclear"), "_takeoverButton", takeOver, "_contactUsButton", contact = ScreenParts.UiButton("contact"),
                "_versionLocalize", Label("Title/LabelVersion"), "_idLocalize", idLabel,
                "_labelStartObj", new GameObject("label"), "_halfBlindObj", new GameObject("halfblind"), "dialog", dialogs);
            title.gameObject.SetActive(true);
        }

        static Localize Label(string term)
        {
            var label = ScreenParts.Prefab<Localize>("mTerm", term);
            label.gameObject.AddComponent<Text>();
            label.gameObject.SetActive(true);
            return label;
        }

        static ConfirmDialogController Confirm()
        {
            return ScreenParts.Prefab<ConfirmDialogController>("confirmButton", ScreenParts.UiButton("yes"), "cancelButton", ScreenParts.UiButton("no"));
        }

        /// <summary>
        /// The game launched (on a data folder of its own the first time, else on the last one's),
        /// with no session of the bridge yet, until the title's buttons take taps (the cover over
        /// them taken away).
        /// </summary>
        static void Launch(bool firstTime)
        {
            typeof(Authorization).GetProperty("Session").SetValue(null, null);
            if (firstTime)
            {
                CoreWorld.Start();
            }
            else
            {
                EngineLoop.Reset();
                Player.LoadFirstScene();
            }
            Assert.True(EngineLoop.RunUntil(() => cover != null && !cover.gameObject.activeSelf && start.enabled, 3600));
        }

        static readonly PropertyInfo Locked = typeof(UIButton).GetProperty("isLock", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>Taps the button once it takes taps (its dialog open, the opening animation's lock lifted).</summary>
        static void Tap(Selectable button)
        {
            Assert.True(EngineLoop.RunUntil(() => button.IsActive() && button.IsInteractable() && !(button is UIButton && (bool)Locked.GetValue(button)), 900), button.name + " takes no taps");
            ExecuteEvents.Execute(button.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        /// <summary>Closes the game's error dialog once it shows, and gives its title's term.</summary>
        static string CloseError()
        {
            ConfirmationDialog dialog = null;
            Assert.True(EngineLoop.RunUntil(() => (dialog = UnityEngine.Object.FindObjectOfType<ConfirmationDialog>()) != null, 900));
            var title = PuzzleWorld.Private<Localize>(dialog, "headTitle").Term;
            Tap(dialog.OkButton);
            Assert.True(EngineLoop.RunUntil(() => dialog == null, 120));
            return title;
        }

        [Fact]
        public void ANewUserGoesFromTheTitleIntoTheTutorialAndReturnsStraightHome()
        {
            lock (state) state.Data = GameState.NewUser(GameState.UserInTutorial, 0);
            Launch(true);
            Assert.True(LocalSaveData.Instance.GetSaveData(LocalSaveData.KeyPermissionChecked, false));
            lock (state) Assert.Equal(state.SessionId, Authorization.Session.SessionId);

            Tap(start);
            Tap(PuzzleWorld.Private<UIButton>(terms, "confirmButton"));
            string uid;
            lock (state) uid = state.Data.user.uid.ToString();
            Assert.True(EngineLoop.RunUntil(() => id.text == uid, 3600));
            Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "tutorialprologue", 3600));
            lock (state) Assert.True(state.AgreedApp);
            Assert.NotNull(Storage.Instance.Get("BGM.acb"));

            // Launched again once past the tutorial: an inquiry's mail carries the ID and version
            // the last load saved; no permission or terms asked, home.
            lock (state) state.Data = GameState.NewUser(GameState.UserOpen, MasterData.LastTutorialStep);
            Launch(false);
            Tap(contact);
            var mail = Uri.UnescapeDataString(UnityEngine.Application.OpenedURLs[UnityEngine.Application.OpenedURLs.Count - 1]);
            Assert.EndsWith("?subject=&body=" + uid + " " + LocalSaveData.Instance.GetSaveData(LocalSaveData.Version), mail);
            Tap(start);
            Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "home", 3600));
        }

        [Fact]
        public void ATakeOverCodeLeftEmptyOrUnknownToTheBridgeIsAskedForAgain()
        {
            Launch(true);
            var session = Authorization.Session;
            Tap(takeOver);

            Tap(PuzzleWorld.Private<UIButton>(input, "confirmButton"));
            Assert.Equal("Label_Inheritance_Input_Error_Title", CloseError());

            input.transform.Find("code").GetComponent<InputField>().text = "UNKNOWN";
            input.transform.Find("mail").GetComponent<InputField>().text = "secret";
            Tap(PuzzleWorld.Private<UIButton>(input, "confirmButton"));
            Tap(PuzzleWorld.Private<UIButton>(inputConfirm, "confirmButton"));
            Assert.Equal("Label_Inheritance_Error_Title", CloseError());

            Tap(PuzzleWorld.Private<UIButton>(input, "cancelButton"));
            Assert.True(EngineLoop.RunUntil(() => start.enabled, 300));
            Assert.Same(session, Authorization.Session);
        }

        /// <summary>
        /// A returning user, on a new device, with an encore of the puzzle master's stage left under
        /// way, appeared at this time (now if none), launching the game: start tapped and the terms agreed.
        /// </summary>
        void LaunchWithAnEncoreUnderWay(string appearedAt = null)
        {
            lock (state)
            {
                PuzzleMaster.Add(state);
                PuzzleMaster.AddEncore(state, 2, appearedAt);
            }
            Launch(true);
            Tap(start);
            Tap(PuzzleWorld.Private<UIButton>(terms, "confirmButton"));
        }

        [Fact]
        public void AnEncoreLeftUnfinishedIsResumedIntoItsPuzzle()
        {
            // The play scene as the puzzle's tests build it, placed as it loads; their world made
            // before the title's objects are placed, as theirs is.
            SceneManager.sceneLoaded -= Place;
            using (var world = new PuzzleWorld())
            {
                SceneManager.sceneLoaded += Place;
                GameMainManager puzzle = null;
                Action<UnityEngine.SceneManagement.Scene, LoadSceneMode> play = (scene, mode) =>
                {
                    if (scene.name == "gamemain2") puzzle = world.Build();
                };
                SceneManager.sceneLoaded += play;
                try
                {
                    LaunchWithAnEncoreUnderWay();
                    Tap(PuzzleWorld.Private<Button>(resume, "confirmButton"));
                    Assert.True(EngineLoop.RunUntil(() => puzzle != null && puzzle.RootState.IsActiveState<GameMainIdleState>(), 6000), Player.CurrentSequence());
                    Assert.Equal(GameType.Encore, puzzle.GameType);
                    lock (state) Assert.Equal(1, state.Data.encore_puzzle.Single().retry_count);
                }
                finally
                {
                    SceneManager.sceneLoaded -= play;
                }
            }
        }

        [Fact]
        public void AnEncoreLeftUnfinishedPastItsTimeIsClosed()
        {
            LaunchWithAnEncoreUnderWay(Menus2.MenusWorld.Past);
            Assert.Equal("Title/LabelEncoreResumeTitmeout", CloseError());
            Assert.True(EngineLoop.RunUntil(() => { lock (state) return state.Data.encore_puzzle.Single().status != 2; }, 600));
        }
    }
}
