using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.MenuTop;
using Assets.Scripts.Application.Menu.OptionMenu;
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
    // screen under the common menu root's footer, and the screen's return button saves as it leaves;
    // the menu's top, under the footer's menu tab, leads through its option menu to the settings and
    // back to the option menu.
    public class OptionTests
    {
        static readonly string[] Groups = { "pushSystemGroup", "pushAppointmentGroup", "pushGuerrillaLiveGroup", "pushApGroup", "gyroGroup", "powerSaveGroup" };

        /// <summary>The option screen's controller with its sliders and on/off pairs, initialized as the screen opens.</summary>
        static OptionController Screen(bool initialize = true)
        {
            var parts = new[] { "bgmSlider", "seSlider", "voiceSlider" }
                .SelectMany(name => new object[] { name, new GameObject(name, typeof(RectTransform)).AddComponent<UISlider>() })
                .Concat(Groups.SelectMany(name => new object[] { name, ScreenParts.Prefab<ButtonGroup>(
                    "onButton", ScreenParts.UiButton("on"), "offButton", ScreenParts.UiButton("off"),
                    "activeOnButtonObject", new GameObject(), "inactiveOnButtonObject", new GameObject(),
                    "activeOffButtonObject", new GameObject(), "inactiveOffButtonObject", new GameObject()) }));
            var controller = ScreenParts.Prefab<OptionController>(parts.ToArray());
            if (initialize) controller.Initialize();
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
        static MenuRoot menu;

        // The option and menu scenes' objects, as their scene files hold them, placed as they load.
        static void Place(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
        {
            if (scene.name == "option")
            {
                var back = ScreenParts.Prefab<BottomReturnBtnController>("button", ScreenParts.UiButton("return"));
                back.gameObject.SetActive(true);
                placed = ScreenParts.Prefab<OptionSceneManager>("optionController", Screen(false), "bottomReturnBtnController", back,
                    "batchDownloadController", new SceneBuilder().Build<BatchDownloadController>(), "inheritController", new SceneBuilder().Build<InheritController>());
                placed.gameObject.SetActive(true);
            }
            if (scene.name == "gamemenu")
            {
                menu = new SceneBuilder().Build<MenuRoot>();
                // The top's option button and the option menu's settings button, each one of its own.
                ScreenParts.Set(Field<MenuTopUI>(menu, "menuTopUi"), "buttonOfOption", ScreenParts.UiButton("option"));
                ScreenParts.Set(Field<OptionMenuUi>(Field<OptionMenuRoot>(menu, "optionMenuRoot"), "ui"), "buttonOfSettings", ScreenParts.Button("settings"));
            }
        }

        /// <summary>
        /// Once the title has loaded the common resources (the menu root, the common items and the
        /// atlases), the music's bank put in place as the in-build banks are, and Sequence started
        /// again with a jump to the sequence (its argument set by setArg); the scenes' objects are
        /// placed (by this class's Place unless another is given) until disposed.
        /// </summary>
        internal static IDisposable Jump(string sequence, Action<UnityEngine.SceneManagement.Scene, LoadSceneMode> place = null, Action<Assets.Scripts.Application.Scene.Base> setArg = null)
        {
            place = place ?? Place;
            Games.Tests.Core.CoreWorld.LoadCommonResources();
            Sound.Instance.LoadInBuild(Sound.PlayInfo.BgmCueName, true);
            UnityEngine.Object.DestroyImmediate(Sequence.Instance.gameObject);
            AsyncLoadingManager.Instance.ClearAllRequest();
            // Boot starts the loader's queue anew: the running one stops, so that one loader works it.
            AsyncLoadingManager.Instance.StopAllCoroutines();
            Player.LoadFirstScene();
            EngineLoop.RunFrame();
            placed = null;
            menu = null;
            SceneManager.sceneLoaded += place;
            var showing = (Assets.Scripts.Application.Scene.Base)typeof(Sequence).GetMethod("GetScene", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, null);
            showing.SetState(Assets.Scripts.Application.Scene.Base.State.Jump, sequence);
            setArg?.Invoke(showing);
            return global::UniRx.Disposable.Create(() => SceneManager.sceneLoaded -= place);
        }

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void TheOptionSequenceShowsTheCommonFooterAndItsReturnButtonSavesTheSettings()
        {
            using (new MenusWorld())
            using (Jump("option"))
            {
                var common = MenuResourceManager.Instance.CommonMenuManager;
                Assert.True(EngineLoop.RunUntil(() => placed != null && common.GetEnableFooter(), 600));
                Assert.Equal("option", Player.CurrentSequence());
                Assert.False(common.Header.gameObject.activeSelf);

                var screen = Field<OptionController>(placed, "optionController");
                Field<UIButton>(Group(screen, "pushApGroup"), "offButton").onClick.Invoke();
                Field<UIButton>(Field<BottomReturnBtnController>(placed, "bottomReturnBtnController"), "button").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() != "option", 600));
                lock (Games.Tests.Core.CoreWorld.Server.State) Assert.Equal(0, Games.Tests.Core.CoreWorld.Server.State.Data.options.push_ap);
            }
        }

        [Fact]
        public void TheMenuSequenceShowsItsTopUnderTheMenuTabAndItsSettingsGoToTheOptionSequenceAndBackToTheOptionMenu()
        {
            using (new MenusWorld())
            using (Jump("menu"))
            {
                var common = MenuResourceManager.Instance.CommonMenuManager;
                Func<GameObject> part = () => menu == null ? null : Field<GameObject>(menu, "currentPartObject");
                Assert.True(EngineLoop.RunUntil(() => part()?.GetComponent<MenuTopUI>() != null && common.GetEnableFooter(), 600));
                Assert.Equal("menu", Player.CurrentSequence());
                var tab = Field<object>(common.Footer, "menu");
                Assert.True(((GameObject)tab.GetType().GetField("ObjActive").GetValue(tab)).activeSelf);

                Field<UIButton>(part().GetComponent<MenuTopUI>(), "buttonOfOption").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => part()?.GetComponent<OptionMenuRoot>() != null, 600));
                var settings = Field<GeneralButton>(Field<OptionMenuUi>(part().GetComponent<OptionMenuRoot>(), "ui"), "buttonOfSettings");
                Field<UIButton>(settings, "button").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "option" && placed != null, 600));

                // Back from the settings, the menu opens on the option menu.
                menu = null;
                Field<UIButton>(Field<BottomReturnBtnController>(placed, "bottomReturnBtnController"), "button").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => part()?.GetComponent<OptionMenuRoot>() != null, 600));
                Assert.Equal("menu", Player.CurrentSequence());
            }
        }
    }
}
