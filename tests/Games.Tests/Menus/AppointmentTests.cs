using System;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.Menu.Home.Dialog;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Core;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Menus
{
    // The appointment as home opens it: a wait chosen on the timer page and started, shortened by
    // an item and then for coins to its end, which clears it with its rewards; one whose time is up
    // cleared as home opens; one under way cancelled. Each on the server as the pages show it.
    public class AppointmentTests
    {
        /// <summary>
        /// The master's waits (2, 3 and 5 hours), each cleared on time for two leaves and 10 dear
        /// points, or later for five and 30; the user holds one item that shortens by an hour, and coins.
        /// </summary>
        static void Appointments(GameState state)
        {
            state.Data.item.Add(new Dorvatro.Item { uid = state.Data.user.uid, item_id = MasterData.AppointmentShortcutItemId, quantity = 1 });
            state.Data.currency.free_coin = state.Data.currency.total_coin = 500;
        }

        /// <summary>An appointment of the user's under way, started this many minutes ago.</summary>
        static Action<GameState> UnderWay(long waitMinutes, double startedMinutesAgo)
        {
            return state =>
            {
                Appointments(state);
                state.Data.appointment = new Dorvatro.Appointment
                {
                    uid = state.Data.user.uid, status = 1, wait_min = waitMinutes,
                    start_date = DateTime.UtcNow.AddHours(9).AddMinutes(-startedMinutesAgo).ToString("yyyy-MM-dd HH:mm:ss"),
                };
            };
        }

        /// <summary>
        /// Home entered from its sequence, with the sound effects the title loads once downloaded;
        /// its appointment dialog with the clock's animation, the clear's text and the touch
        /// screen waiting hidden.
        /// </summary>
        static HomeAppointmentDialog Home()
        {
            HomeTests.placed = null;
            Sound.Instance.Load("SE");
            Assert.True(EngineLoop.RunUntil(() => HomeTests.Started() && Sound.Instance.IsLoaded("SE.acb"), 900));
            var dialog = HomeDialogManager.Instance.AppointmentDialog;
            PuzzleWorld.Private<GameObject>(dialog, "appointmentClock").AddComponent<Animation>();
            foreach (var hidden in new Component[] { PuzzleWorld.Private<UIButton>(dialog, "touchScreen"), PuzzleWorld.Private<UITextEffect>(dialog, "clearText") })
                hidden.gameObject.SetActive(false);
            return dialog;
        }

        /// <summary>The game signed in with the files to download listed, as the title leaves it.</summary>
        static MenusWorld Signed(Action<GameState> setup)
        {
            var world = new MenusWorld(setup);
            MenusWorld.Run(Storage.Instance.RequestResourceList(true));
            return world;
        }

        static T Page<T>(HomeAppointmentDialog dialog, string field) where T : HomeAppointmentBase
        {
            var page = PuzzleWorld.Private<T>(dialog, field);
            Assert.True(EngineLoop.RunUntil(() => page.isActiveAndEnabled && !page.IsAnimated, 900), field + " did not open");
            return page;
        }

        static void Press(Component page, string button)
        {
            FriendTests.Field<UIButton>(page, button).onClick.Invoke();
        }

        /// <summary>The clear's text tapped away, then its page showing what the clear gave.</summary>
        static HomeAppointmentClear Cleared(HomeAppointmentDialog dialog)
        {
            var clearText = PuzzleWorld.Private<UITextEffect>(dialog, "clearText");
            Assert.True(EngineLoop.RunUntil(() => clearText.isActiveAndEnabled, 900));
            PuzzleWorld.Private<UIButton>(dialog, "touchScreen").onClick.Invoke();
            return Page<HomeAppointmentClear>(dialog, "clearAppointment");
        }

        static Dorvatro.Appointment OnServer()
        {
            lock (CoreWorld.Server.State) return CoreWorld.Server.State.Data.appointment;
        }

        [Fact]
        public void AWaitChosenIsStartedThenShortenedByAnItemAndForCoinsToItsClear()
        {
            using (Signed(Appointments))
            using (OptionTests.Jump("home", HomeTests.Place))
            {
                var dialog = Home();
                // The timer page's rows, one a wait, as the scene lays them out; the player scrolls to the second.
                var setTime = PuzzleWorld.Private<HomeAppointmentSetTimer>(dialog, "setTime");
                var scroll = PuzzleWorld.Private<UIScrollRectSnap>(setTime, "scrollRect");
                Assert.Equal(3, scroll.content.childCount);
                foreach (RectTransform row in scroll.content) row.sizeDelta = new Vector2(100, 100);
                Press(HomeTests.placed, "buttonAppointment");
                Page<HomeAppointmentSetTimer>(dialog, "setTime");
                scroll.content.anchoredPosition = new Vector2(0, 100);
                Press(setTime, "confirmButton");
                Press(Page<HomeAppointmentStart>(dialog, "startAppointment"), "cancelButton");
                Assert.Equal((1L, 180L), (OnServer().status, OnServer().wait_min));
                Assert.True(EngineLoop.RunUntil(() => !dialog.isActiveAndEnabled, 900));

                // Opened again: under way, it offers the shortening; the item takes an hour off.
                Press(HomeTests.placed, "buttonAppointment");
                Press(Page<HomeAppointmentCheck>(dialog, "checkAppointment"), "shortenAppointmentButton");
                var shorten = Page<HomeAppointmentShorten>(dialog, "shortenAppointment");
                Press(shorten.GetComponentInChildren<HomeAppointmentShortenItemNode>(), "iconButton");
                Assert.True(EngineLoop.RunUntil(() => OnServer().short_min == 60 && shorten.isActiveAndEnabled && !shorten.IsAnimated, 900));
                Assert.Equal(0, UserService.GetItem(MasterData.AppointmentShortcutItemId).quantity);

                // The two hours left bought off for 120 coins: the appointment is cleared on time.
                Press(shorten, "shortenButton");
                Press(Page<HomeAppointmentPayment>(dialog, "appointmentPayment"), "paymentButton");
                var clear = Cleared(dialog);
                Assert.Equal(3, OnServer().status);
                Assert.Equal(380, UserService.StoredData.currency.total_coin);
                Assert.Equal(2, UserService.GetItem(MasterData.LeafItemId).quantity);
                Assert.Equal(10, UserService.GetMember(MasterData.MemberId).dearpoint);
                Assert.Equal("10", PuzzleWorld.Private<Text>(clear, "dearpointText").text);
            }
        }

        [Fact]
        public void AnAppointmentWhoseTimeIsUpIsClearedAsHomeOpensWithTheLateRewards()
        {
            using (Signed(UnderWay(180, 240)))
            using (OptionTests.Jump("home", HomeTests.Place))
            {
                Cleared(Home());
                Assert.Equal(3, OnServer().status);
                Assert.Equal(5, UserService.GetItem(MasterData.LeafItemId).quantity);
                Assert.Equal(30, UserService.GetMember(MasterData.MemberId).dearpoint);
            }
        }

        [Fact]
        public void AnAppointmentUnderWayIsCancelled()
        {
            using (Signed(UnderWay(120, 5)))
            using (OptionTests.Jump("home", HomeTests.Place))
            {
                var dialog = Home();
                Press(HomeTests.placed, "buttonAppointment");
                Press(Page<HomeAppointmentCheck>(dialog, "checkAppointment"), "cancelAppointmentButton");
                Press(Page<HomeAppointmentCancel>(dialog, "cancelAppointment"), "cancelAppointmentButton");
                Assert.True(EngineLoop.RunUntil(() => OnServer().status == 2 && UserService.Appointment.status == 2, 900));
                // Cancelled, it has nothing to clear.
                Assert.Equal(400, MenusWorld.Refused(AppointmentService.RequestClear()).code);
            }
        }
    }
}
