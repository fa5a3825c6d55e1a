using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Option;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus2;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus
{
    // The option screen's settings: each on/off pair starts from the user's options (gyro and power
    // saving from the device's own save data), and leaving the screen sends changed push settings
    // to the server and keeps gyro and power saving on the device.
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
    }
}
