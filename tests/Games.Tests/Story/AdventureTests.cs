/*
 * Plays short scenarios through the story scene and checks what the screen shows as they run.
 * Story builds a model whose scenario is a grid of rows read against Columns. StoryRoom builds the
 * scene's objects under an inactive root, fills their fields by reflection through Set, and then
 * activates the root so the components wake with their references already set. Each test calls
 * GameStart.Ensure and EngineLoop.Reset before it builds a room, starts the scene's Initialize
 * coroutine on the engine, and moves frames forward with EngineLoop, tapping or choosing where the
 * story waits. Disposing the room puts back the stored user that the room cleared.
 */
using System.Reflection;
using Assets.Scripts.Application.Adventure;
using Assets.Scripts.Application.Adventure.CustomCommand;
using Assets.Scripts.Application.Adventure.UI;
using Assets.Scripts.Application.Adventure.UtageExtension;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utage;
using Xunit;
using StoryScene = Assets.Scripts.Application.Scene.Adventure;

namespace Games.Tests.Story
{
    // A story as the adventure sequences play one: the story scene (its objects placed as the scene
    // file holds them) given a model whose scenario is built here, its lines run by the story
    // engine through the project's custom commands.
    public class AdventureTests
    {
        /// <summary>
        /// Columns are matched to each row by position. A row's ninth entry is its Text, and its
        /// tenth is ExArg1, which the Selection rows use for their index.
        /// </summary>
        static readonly string[] Columns = { "Command", "Arg1", "Arg2", "Arg3", "Arg4", "Arg5", "Arg6", "WaitType", "Text", "ExArg1" };

        /// <summary>
        /// Finds the field by name on the target's runtime type, whether it is public or not.
        /// Private fields declared on a base class are not found this way. For a missing name
        /// GetField returns null, so the SetValue call then throws a NullReferenceException.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Each part gets a RectTransform, as UI components need. Passing false to SetParent keeps
        /// its local layout instead of its world position.
        /// </summary>
        static T Part<T>(string name, Transform parent) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Rows go into the grid in the order they are given. A row shorter than Columns leaves its
        /// last columns empty. Each test's first row is a label with the same id as the scenario.
        /// </summary>
        internal static AdventureModel Story(string id, params string[][] lines)
        {
            var grid = new StringGrid(id, Columns);
            foreach (var line in lines)
            {
                grid.AddRow(line);
            }
            var scenarios = ScriptableObject.CreateInstance<AdvImportScenarios>();
            scenarios.grids.Add(grid);
            // The model is created from the id alone, and the scenarios built above are then put
            // on it.
            var model = AdventureModel.CreateFromScenarioId(id);
            model.Scenarios = scenarios;
            return model;
        }

        /// <summary>
        /// Holds the parts that tests read or act on. Tests create it with using, so Dispose always
        /// puts back the stored user.
        /// </summary>
        internal sealed class StoryRoom : System.IDisposable
        {
            public AdvEngine Engine;
            public CaptionController Caption;
            public GameObject Skip;
            public AdvUguiMessageWindowExtension Window;
            public Text PlayerName;
            public GameObject MainAnim;
            public Text MainAnimText;
            public AdvUguiManagerExtension Ui;
            public Text[] TitleTexts;
            public TutorialProfileController Profile;
            public ProfileConfirmController Confirm;

            // The story is played with no player signed in: the player's names and the master
            // data they need are another part's concern, and another test may have left either.
            readonly Dorvatro.User player = UserService.StoredData.user;

            public StoryRoom()
            {
                // The field initializer has already saved the stored user, because initializers
                // run before the constructor body. Clearing it now, before any component exists,
                // means nothing finds a signed-in player as it wakes.
                UserService.StoredData.user = null;
                var root = new GameObject("story");
                // The root stays inactive while parts are added and wired, so no Awake or OnEnable
                // runs while a reference is still unset. Components added under an inactive root
                // wait until it is activated.
                root.SetActive(false);
                Engine = root.AddComponent<AdvEngine>();
                var commands = root.AddComponent<CustomCommandManager>();
                var controller = root.AddComponent<SceneController>();
                Set(root.AddComponent<Assets.Scripts.Application.Adventure.SceneManager>(), "controller", controller);
                Caption = Part<CaptionController>("caption", root.transform);
                Set(Caption, "titleText", Part<Text>("title", Caption.transform));
                Set(Caption, "subTitleText", Part<Text>("subtitle", Caption.transform));
                Set(Caption, "subTitleBase", Caption.gameObject);
                Skip = Part<Button>("skip", root.transform).gameObject;
                Window = Part<AdvUguiMessageWindowExtension>("window", root.transform);
                Set(Window, "text", Part<UguiNovelText>("text", Window.transform));
                PlayerName = Part<Text>("player", Window.transform);
                Set(Window, "playerNameText", PlayerName);
                Ui = Part<AdvUguiManagerExtension>("ui", root.transform);
                Set(Ui, "engine", Engine);
                Set(controller, "engine", Engine);
                Set(controller, "skipButton", Skip);
                // The custom commands reach the scene's parts only through these fields. A command
                // whose field is left unset finds null when the scenario reaches it.
                Set(commands, "sceneController", controller);
                Set(commands, "captionController", Caption);
                Set(commands, "skipButton", Skip);
                Set(commands, "messageWindow", Window);
                Set(commands, "uiManager", Ui);
                var title = Part<TextGroupController>("title animation", root.transform);
                // Two lines, which TitleAnim fills from its Arg1 and Arg3. In the second test that
                // gives Chapter 1 and Morning.
                TitleTexts = new[] { Part<Text>("line 1", title.transform), Part<Text>("line 2", title.transform) };
                Set(title, "texts", TitleTexts);
                Set(commands, "titleAnimController", title);
                // MainAnim is a plain GameObject because the MainScenarioAnim command is given the
                // object itself, and the first test checks whether that object is active.
                MainAnim = new GameObject("main scenario animation", typeof(RectTransform));
                MainAnim.transform.SetParent(root.transform, false);
                var group = Part<TextGroupController>("texts", MainAnim.transform);
                MainAnimText = Part<Text>("line", group.transform);
                Set(group, "texts", new[] { MainAnimText });
                Set(commands, "mainScenarioAnim", MainAnim);
                Profile = Part<TutorialProfileController>("profile", root.transform);
                Confirm = Part<ProfileConfirmController>("confirm", Profile.transform);
                foreach (var field in new[] { "nameText", "nickNameText", "birthDayText" })
                {
                    Set(Confirm, field, Part<Text>(field, Confirm.transform));
                }
                // Both confirm buttons are UIButtons that need an Image in place before the root
                // is activated.
                foreach (var button in new[] { "yesButton", "backButton" })
                {
                    // A button's graphic, which it takes as it wakes.
                    var part = Part<UIButton>(button, Confirm.transform);
                    part.targetGraphic = part.gameObject.AddComponent<Image>();
                    Set(Confirm, button, part);
                }
                Set(Profile, "confirmContent", Confirm);
                Set(commands, "tutorialProfileController", Profile);
                // This one activation runs every component's Awake and OnEnable, after all the
                // fields above have been set.
                root.SetActive(true);
            }

            public void Dispose()
            {
                // Only the stored user is put back. The scene objects are not destroyed here.
                UserService.StoredData.user = player;
            }

            public void Tap()
            {
                // A pointer-down sent straight to the UI manager stands for a touch on the screen,
                // to move past a message the engine is waiting on.
                Ui.OnPointerDown(new PointerEventData(EventSystem.current));
            }
        }

        [Fact]
        public void AScenarioRunsThroughTheProjectsCommandsToItsEnd()
        {
            // Both calls come before the room is built, so its components wake after the game's
            // start-up and on a reset frame loop.
            GameStart.Ensure();
            EngineLoop.Reset();
            using var room = new StoryRoom();
            // The rows run in this order. Title sets the caption, StartupSkipButton false hides
            // skip, and the two MainScenarioAnim rows leave the animation showing Back. The
            // unlabelled row shows Good morning. under the name Me. After the tap come SkipTrue
            // and the two choices. Choosing the first jumps to *smile, and End stops the story
            // before the frown subtitle.
            var model = Story("1001",
                new[] { "*1001" },
                new[] { "Title", "The first day" },
                new[] { "StartupSkipButton", "false" },
                new[] { "NameType", "Player" },
                new[] { "MainScenarioAnim", "Away", "", "", "false" },
                new[] { "MainScenarioAnim", "Back" },
                new[] { "", "Me", "", "", "", "", "", "", "Good morning." },
                new[] { "SkipTrue" },
                new[] { "Selection", "smile", "", "", "", "", "", "", "Smile", "1" },
                new[] { "Selection", "frown", "", "", "", "", "", "", "Frown", "2" },
                new[] { "*smile" },
                new[] { "SubTitle", "A smile" },
                new[] { "End" },
                new[] { "*frown" },
                new[] { "SubTitle", "A frown" });
            var scene = new StoryScene();

            room.Engine.StartCoroutine(scene.Initialize(model));
            // Three frames take the story to its first message, where it waits. The assertions
            // below read the state at that pause.
            EngineLoop.RunFrames(3);

            Assert.Equal("The first day", room.Caption.Title);
            Assert.Equal("Good morning.", room.Engine.MessageWindowManager.CurrentWindow.Text);
            Assert.Equal("Me", room.PlayerName.text);
            Assert.True(room.MainAnim.activeSelf);
            Assert.Equal("Back", room.MainAnimText.text);
            Assert.False(room.Skip.activeSelf);
            // The scene is not done while the engine waits on the message.
            Assert.False(scene.IsDone());

            room.Tap();
            // RunUntil returns whether the condition came true within 10 frames. A story that
            // stalls before its choices fails this assertion instead of hanging.
            Assert.True(EngineLoop.RunUntil(() => room.Engine.SelectionManager.IsWaitInput, 10));
            // Selections[0] is the Smile row. Its ExArg1 of 1 is the ChoicedIndex checked below.
            room.Engine.SelectionManager.Select(room.Engine.SelectionManager.Selections[0]);
            Assert.True(EngineLoop.RunUntil(scene.IsDone, 10));

            // Only the smile branch ran, and SkipTrue has made the skip button visible again.
            Assert.Equal("A smile", room.Caption.SubTitle);
            Assert.Equal(1, model.ChoicedIndex);
            Assert.True(room.Skip.activeSelf);

            // A story left while its sheet is still loading stops there, with no error.
            var left = new StoryScene();
            var errors = 0;
            // Only logged exceptions are counted. The handler is removed before the count is
            // checked.
            Application.LogCallback count = (message, trace, type) => { if (type == LogType.Exception) errors++; };
            Application.logMessageReceived += count;
            // The model for 1009 gets no Scenarios set on it, unlike those built by Story. Destroy
            // starts two frames into Initialize, and three more frames let both run before the
            // count is read.
            room.Engine.StartCoroutine(left.Initialize(AdventureModel.CreateFromScenarioId("1009")));
            EngineLoop.RunFrames(2);
            room.Engine.StartCoroutine(left.Destroy());
            EngineLoop.RunFrames(3);
            Application.logMessageReceived -= count;
            Assert.Equal(0, errors);
        }

        [Fact]
        public void ATitleHidesTheSkipButtonFromTheStartAndShowsItOnceTheTitleHasPlayed()
        {
            GameStart.Ensure();
            EngineLoop.Reset();
            using var room = new StoryRoom();
            // The skip button is hidden from the first message on, before the TitleAnim row is
            // reached.
            var model = Story("1002",
                new[] { "*1002" },
                new[] { "", "", "", "", "", "", "", "", "Before the title." },
                new[] { "TitleAnim", "Chapter 1", "", "Morning" },
                new[] { "", "", "", "", "", "", "", "", "After the title." });
            var scene = new StoryScene();

            room.Engine.StartCoroutine(scene.Initialize(model));
            EngineLoop.RunFrames(3);
            Assert.False(room.Skip.activeSelf);
            // The tap moves past the first message into the title. Three frames then carry the
            // title through to the next message, and by then the skip button shows again.
            room.Tap();
            EngineLoop.RunFrames(3);

            Assert.Equal("After the title.", room.Engine.MessageWindowManager.CurrentWindow.Text);
            Assert.Equal(new[] { "Chapter 1", "Morning" }, new[] { room.TitleTexts[0].text, room.TitleTexts[1].text });
            Assert.True(room.Skip.activeSelf);
        }

        [Fact]
        public void TheProfileInputHoldsTheStoryUntilTheProfileIsDone()
        {
            GameStart.Ensure();
            EngineLoop.Reset();
            using var room = new StoryRoom();
            // ProfileInput comes before the message, so the message cannot show until the profile
            // input ends.
            var model = Story("1003",
                new[] { "*1003" },
                new[] { "ProfileInput" },
                new[] { "", "", "", "", "", "", "", "", "Nice to meet you." });
            room.Engine.StartCoroutine(new StoryScene().Initialize(model));
            EngineLoop.RunFrames(3);
            var profile = room.Profile.Model;

            // Switching the mode to Confirm fills the confirm texts from the model. The name shows
            // the Fullname's second value first, with no space between, and the birthday joins its
            // two numbers with a slash: 4 and 2 give 4/2.
            profile.Name = new Fullname("Hanako", "Yamada");
            profile.NickName = "Hana";
            profile.BirthDay = new Birthday(4, 2);
            profile.CurrentMode = TutorialProfileModel.Mode.Confirm;
            Assert.Equal(new[] { "YamadaHanako", "Hana", "4/2" }, new[] { room.Confirm.NameText.text, room.Confirm.NickNameText.text, room.Confirm.BirthDayText.text });
            // Back returns the profile to Make and hides the confirm panel. The story is still
            // held, with the skip button hidden and the message not yet shown.
            room.Confirm.BackButton.onClick.Invoke();
            EngineLoop.RunFrames(3);
            Assert.Equal(TutorialProfileModel.Mode.Make, profile.CurrentMode);
            Assert.False(room.Confirm.gameObject.activeSelf);
            Assert.False(room.Skip.activeSelf);
            Assert.NotEqual("Nice to meet you.", room.Engine.MessageWindowManager.CurrentWindow.Text);

            // Close ends the input. The message then shows, the skip button returns and the
            // profile panel is hidden.
            profile.CurrentMode = TutorialProfileModel.Mode.Close;
            EngineLoop.RunFrames(3);

            Assert.Equal("Nice to meet you.", room.Engine.MessageWindowManager.CurrentWindow.Text);
            Assert.True(room.Skip.activeSelf);
            Assert.False(room.Profile.gameObject.activeSelf);
        }
    }
}
