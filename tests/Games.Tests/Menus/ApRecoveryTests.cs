using System;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Core;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus
{
    // The header's AP button on home opens the recovery rows, cheapest recovery first, each with
    // its item's icon loaded; the row the user pays for in coins refills the AP recovered by now by its amount.
    public class ApRecoveryTests
    {
        [Fact]
        public void ARecoveryRowPaidInCoinsRefillsTheAp()
        {
            using (new MenusWorld(state =>
            {
                // The master's rows listed greatest first: the dialog puts them in order.
                state.Master.ap.Reverse();
                state.Data.currency.free_coin = state.Data.currency.total_coin = 30;
                // Two recovered since (one every 300 s).
                state.Data.user.ap = 5;
                state.Data.user.last_ap_date = DateTime.UtcNow.AddHours(9).AddSeconds(-700).ToString("yyyy-MM-dd HH:mm:ss");
            }))
            {
                // The list of files to download, as the title reads it after signing in.
                MenusWorld.Run(Storage.Instance.RequestResourceList(true));
                using var jump = OptionTests.Jump("home", HomeTests.Place);
                HomeTests.placed = null;
                Assert.True(EngineLoop.RunUntil(HomeTests.Started, 900));
                PuzzleWorld.Private<UIButton>(MenuResourceManager.Instance.CommonMenuManager.Header, "buttonApRecover").onClick.Invoke();
                ApRecoveryDialog dialog = null;
                Assert.True(EngineLoop.RunUntil(() => (dialog = UnityEngine.Object.FindObjectOfType<ApRecoveryDialog>()) != null, 900));
                var rows = dialog.GetComponentsInChildren<ApRecoveryItemNode>();
                Assert.Equal(new[] { "10", "20" }, Array.ConvertAll(rows, r => PuzzleWorld.Private<UnityEngine.UI.Text>(r, "costText").text));
                Assert.True(EngineLoop.RunUntil(() => Array.TrueForAll(rows, r => PuzzleWorld.Private<RewardIconController>(r, "iconController").Contents.Contents != null), 900));

                PuzzleWorld.Private<UIButton>(rows[1], "iconButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => UserService.StoredData.currency.total_coin == 10, 900));
                Assert.Equal(57, UserService.User.ap);
                lock (CoreWorld.Server.State) Assert.Equal(57, CoreWorld.Server.State.Data.user.ap);
            }
        }
    }
}
