/*
 * Drives the debug panel's buttons one after another on the home screen, and checks each change
 * both in the test server's state, read under its lock, and in the client's UserService data; the
 * date is set before the AP so the AP's recorded date is the set one.
 */
using System;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Service;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus
{
    // The debug panel, placed on home as a scene places it, changes the user through its buttons:
    // each change made on the server and merged into the game's data from the reply.
    public class DebugPanelTests
    {
        [Fact]
        public void ThePanelsButtonsOnHomeChangeTheUserOnTheServerAndInTheGame()
        {
            using (var world = new MenusWorld())
            using (OptionTests.Jump("home", HomeTests.Place))
            {
                HomeTests.placed = null;
                Assert.True(EngineLoop.RunUntil(HomeTests.Started, 600));
                // The panel is built on its own by SceneBuilder, not found in the loaded home
                // scene.
                var panel = new SceneBuilder().Build<DebugServiceController>();
                var server = world.Server.State;
                // A level that is not a number sends nothing.
                panel.userLevel.text = "abc";
                panel.OnclickModifyUserLevel();
                EngineLoop.RunFrames(30);
                // Thirty frames give a request time to arrive; the level is still the starting 1,
                // so the text "abc" sent nothing.
                lock (server) Assert.Equal(1, server.Data.user.level);

                panel.timeMachineDate.text = "2031-03-09 12:00:00";
                panel.OnClickSetDateTime();
                // The client's clock follows the set date only after the reply, so this waits for
                // the year, with 900 as the limit.
                Assert.True(EngineLoop.RunUntil(() => AppTimeUtil.Now.Year == 2031, 900));
                Assert.Equal(new DateTime(2031, 3, 9), AppTimeUtil.Now.Date);

                // AP set, at the date set.
                panel.apQuantity.text = "88";
                panel.OnclickModifyAp();
                Assert.True(EngineLoop.RunUntil(() => UserService.User.ap == 88, 900));
                Assert.StartsWith("2031-03-09", UserService.User.last_ap_date);
                lock (server) Assert.StartsWith("2031-03-09", server.Data.user.last_ap_date);

                panel.coinQuantity.text = "4500";
                panel.OnClickAddCoin();
                Assert.True(EngineLoop.RunUntil(() => UserService.StoredData.currency.total_coin == 4500, 900));

                panel.userLevel.text = "23";
                panel.OnclickModifyUserLevel();
                Assert.True(EngineLoop.RunUntil(() => UserService.User.level == 23, 900));

                // FindIndex picks the dropdown entry whose label starts with "5. ", and the test
                // then expects tutorial 5.
                panel.tutorialStepList.value = panel.tutorialStepList.options.FindIndex(o => o.text.StartsWith("5. "));
                panel.OnClickTutorialUpdate();
                Assert.True(EngineLoop.RunUntil(() => UserService.User.tutorial == 5, 900));
                Assert.True(UserService.IsInTutorial());
                lock (server)
                {
                    var user = server.Data.user;
                    // One array compare checks all four server values at once: AP 88, the 4500
                    // coins as free coins, level 23 and tutorial 5.
                    Assert.Equal(new long[] { 88, 4500, 23, 5 }, new[] { user.ap, server.Data.currency.free_coin, user.level, user.tutorial });
                }
            }
        }
    }
}
