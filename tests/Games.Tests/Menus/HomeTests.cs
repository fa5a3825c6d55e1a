using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Home;
using Assets.Scripts.Application.Menu.Home.Dialog;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus2;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Menus
{
    // Home, reached from its sequence, shows the user's data: the home banners in session by
    // priority, the badges counting presents, greetings and finished challenges; and a present
    // taken from the box.
    public class HomeTests
    {
        static void Data(GameState state)
        {
            state.Master.banner.Add(new Quanonia.Banner { id = 1, type = 1, priority = 1, open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            state.Master.banner.Add(new Quanonia.Banner { id = 2, type = 1, priority = 5, open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            state.Master.banner.Add(new Quanonia.Banner { id = 3, type = 1, priority = 9, open_date = MenusWorld.Past, close_date = "2001-01-01 00:00:00" });
            state.Presents.Clear();
            state.Presents.Add(new Pmisc.Present { id = 71, reward_type = 1, reward_id = MasterData.LeafItemId, quantity = 2, expire_date = MenusWorld.Future });
            state.Data.present_count = 1;
            state.Data.received_greeting_count = 3;
            // The beginners' challenge cleared (one left unreceived would take home to its show first).
            state.Data.user.is_clear_beginner = 1;
            state.Data.challenge_done = new Proto.ChallengeDoneCount { total = 2, daily = 1, limit_day = 4 };
        }

        static string Badge(HomeMenuController home, string name)
        {
            var badge = (BadgeController)typeof(HomeMenuController).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(home);
            return badge.gameObject.activeSelf ? badge.GetComponentInChildren<Text>(true).text : "";
        }

        internal static HomeMenuController placed;

        // The home scene's objects, as its scene file holds them, placed as it loads: its dialogs
        // (the appointment's rows made from their prefabs), each button its own, the feed's label,
        // the banner slots and the badges with their counts.
        internal static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name != "gamehome") return;
            var manager = new SceneBuilder().Apart<UIButton>().Build<HomeSceneManager>();
            new SceneBuilder().Apart<UIButton>().Carrying<HomeAppointmentTimerListNode>("timeListPrefab")
                .Carrying<HomeAppointmentShortenItemNode>("shortenItemPrefab").Carrying<HomeAppointmentRewardNode>("rewardItemPrefab").Build<HomeDialogManager>();
            var feed = manager.GetComponentInChildren<FeedTextController>(true);
            ((RectTransform)typeof(FeedTextController).GetField("rectTransformFeedText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(feed)).gameObject.AddComponent<Text>();
            var home = manager.GetComponentInChildren<HomeMenuController>(true);
            ScreenParts.Set(home.GetComponentInChildren<BannerController>(true), "slots", Enumerable.Range(0, 3).Select(_ => new GameObject("slot").AddComponent<RawImage>()).ToList());
            foreach (var badge in new[] { "badgeCharenge", "badgeAppintment", "badgePresent", "badgeFollow" })
                ScreenParts.Set(home, badge, ScreenParts.Prefab<BadgeController>("text", new GameObject("count").AddComponent<Text>()));
            placed = home;
        }

        /// <summary>Whether home's objects are placed and its manager has started.</summary>
        internal static bool Started()
        {
            return placed != null && HomeSceneManager.Instance != null && (bool)typeof(Assets.Scripts.Application.Menu.ManagerBase).GetField("initialize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(HomeSceneManager.Instance);
        }

        [Fact]
        public void TheHomeSequenceShowsTheBannersAndBadgesTheUserHas()
        {
            using (new MenusWorld(Data))
            using (OptionTests.Jump("home", Place))
            {
                placed = null;
                Assert.True(EngineLoop.RunUntil(Started, 600));
                Assert.Equal("home", UnityPlayer.Player.CurrentSequence());
                Assert.Equal(new[] { 2L, 1L }, placed.GetComponentInChildren<BannerController>(true).Banners.Select(b => b.id));
                // With the beginners' challenge cleared and the limited challenges unlocked, the challenge badge counts all three kinds.
                Assert.Equal(new[] { "1", "3", "7" }, new[] { Badge(placed, "badgePresent"), Badge(placed, "badgeFollow"), Badge(placed, "badgeCharenge") });
            }
        }

        [Fact]
        public void TheFollowButtonLeavesHomeOnTheServersOwnDataForTheFriendScreen()
        {
            using (new MenusWorld())
            {
                // The list of files to download, as the title reads it after signing in.
                MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
                using var jump = OptionTests.Jump("home", (scene, mode) => { Place(scene, mode); FriendTests.Place(scene, mode); });
                placed = null;
                Assert.True(EngineLoop.RunUntil(Started, 600));
                placed.OnClickFollowButton();
                Assert.True(EngineLoop.RunUntil(() => UnityPlayer.Player.CurrentSequence() == "friend", 900));
            }
        }

        [Fact]
        public void APresentTakenFromTheBoxIsTheUsers()
        {
            using (new MenusWorld(Data))
            {
                MenusWorld.Run(PresentBoxService.RequestGetList());
                var present = PresentBoxService.PresentList.Single();
                Assert.True(PresentBoxService.IsInSession(present));
                Assert.Equal(PresentBoxService.Category.Item, PresentBoxService.GetPresentCategory(present));

                MenusWorld.Run(PresentBoxService.RequestPostReceive(new[] { present.id.ToString() }));
                Assert.Empty(PresentBoxService.PresentList);
                Assert.Equal(0, UserService.StoredData.present_count);
                Assert.Equal(2, UserService.StoredData.item.Single(i => i.item_id == MasterData.LeafItemId).quantity);
            }
        }
    }
}
