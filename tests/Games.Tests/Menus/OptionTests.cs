using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Option;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Menus
{
    // The option screen's settings: each on/off pair starts from the user's options (gyro and power
    // saving from the device's own save data), and leaving the screen sends changed push settings
    // to the server and keeps gyro and power saving on the device. The option sequence opens the
    // screen under the common menu root's footer, and the screen's return button saves as it leaves.
    public class OptionTests
    {
        static readonly string[] Groups = { "pushSystemGroup", "pushAppointmentGroup", "pushGuerrillaLiveGroup", "pushApGroup", "gyroGroup", "powerSaveGroup" };

        /// <summary>The option screen's controller with its sliders and on/off pairs, initialized as the screen opens.</summary>
        static OptionController Screen()
        {
            var parts = new[] { "bgmSlider", "seSlider", "voiceSlider" }
                .SelectMany(name => new object[] { name, new GameObject(name, typeof(RectTransform)).AddComponent<UISlider>() })
                .Concat(Groups.SelectMany(name => new object[] { name, ScreenParts.Prefab<ButtonGroup>(
                    "onButton", ScreenParts.UiButton("on"), "offButton", ScreenParts.UiButton("off"),
                    "activeOnButtonObject", new GameObject(), "inactiveOnButtonObject", new GameObject(),
                    "activeOffButtonObject", new GameObject(), "inactiveOffButtonObject", new GameObject()) }));
            var controller = ScreenParts.Prefab<OptionController>(parts.ToArray());
            controller.Initialize();
            return controller;
        }

        static ButtonGroup Group(OptionController screen, string name)
        {
            return (ButtonGroup)typeof(OptionController).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(screen);
        }

        static void Tap(ButtonGroup group, string button)
        {
            group.transform.Find(button).GetComponent<UIButton>().onClick.Invoke();
        }

        [Fact]
        public void PushAndGyroSettingsSavedAreReadBack()
        {
            using (new MenusWorld())
            {
                Singleton<LocalSaveData>.Instance.SetSaveData(LocalSaveData.KeyGyroOff, false);
                var screen = Screen();
                Assert.True(Groups.All(name => Group(screen, name).On == (name != "powerSaveGroup")));
                Tap(Group(screen, "pushApGroup"), "off");
                Tap(Group(screen, "gyroGroup"), "off");
                MenusWorld.Run(screen.EndController(null));

                Assert.Equal(0, Games.Tests.Core.CoreWorld.Server.State.Data.options.push_ap);
                MenusWorld.Run(UserService.RequestGetUserLoad(true));
                var again = Screen();
                Assert.Equal(new[] { true, true, true, false, false, false }, Groups.Select(name => Group(again, name).On));
            }
        }

        static OptionSceneManager placed;

        // The option scene's objects, as its scene file holds them, placed as it loads.
        static void Place(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
        {
            if (scene.name == "option") placed = new SceneBuilder().Build<OptionSceneManager>();
        }

        [Fact]
        public void TheOptionSequenceShowsTheCommonFooterAndItsReturnButtonSavesTheSettings()
        {
            using (new MenusWorld())
            {
                // The title has loaded the common menu root (the common items after it ship in no
                // bundle here, so the loader's queue waits on the first of them and no bank
                // downloads after it): the music's bank is put in place as the in-build banks are,
                // then Sequence starts again and jumps to the options.
                Assert.True(EngineLoop.RunUntil(() => MenuResourceManager.Instance.CommonMenuManager != null, 600));
                Sound.Instance.LoadInBuild(Sound.PlayInfo.BgmCueName, true);
                Object.DestroyImmediate(Sequence.Instance.gameObject);
                AsyncLoadingManager.Instance.ClearAllRequest();
                Player.LoadFirstScene();
                EngineLoop.RunFrame();
                placed = null;
                SceneManager.sceneLoaded += Place;
                try
                {
                    var showing = (Assets.Scripts.Application.Scene.Base)typeof(Sequence).GetMethod("GetScene", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, null);
                    showing.SetState(Assets.Scripts.Application.Scene.Base.State.Jump, "option");
                    var common = MenuResourceManager.Instance.CommonMenuManager;
                    Assert.True(EngineLoop.RunUntil(() => placed != null && common.GetEnableFooter(), 600));
                    Assert.Equal("option", Player.CurrentSequence());
                    Assert.False(common.Header.gameObject.activeSelf);

                    var screen = (OptionController)typeof(OptionSceneManager).GetField("optionController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(placed);
                    ((UIButton)typeof(ButtonGroup).GetField("offButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Group(screen, "pushApGroup"))).onClick.Invoke();
                    var back = (BottomReturnBtnController)typeof(OptionSceneManager).GetField("bottomReturnBtnController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(placed);
                    ((UIButton)typeof(BottomReturnBtnController).GetField("button", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(back)).onClick.Invoke();
                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() != "option", 600));
                    lock (Games.Tests.Core.CoreWorld.Server.State) Assert.Equal(0, Games.Tests.Core.CoreWorld.Server.State.Data.options.push_ap);
                }
                finally
                {
                    SceneManager.sceneLoaded -= Place;
                }
            }
        }
    }
}
