using System.Linq;
using Assets.Scripts.Application.Menu.Friend;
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
    // The friend screen's search tab: the server's recommendations shown, another player found by
    // id, followed and unfollowed; the row shows the follow state from the follow record and the
    // follower flag (a follower followed back is a friend), mirrored on the recommended row.
    public class FriendTests
    {
        const long Other = 200002;

        static void Others(GameState state)
        {
            state.OtherUsers.Add(new Proto.ListUser { uid = Other, name = "other", level = 3, isFollower = 1 });
        }

        internal static FriendSceneManager Placed;

        internal static T Field<T>(object target, string name)
        {
            for (var type = target.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(target);
            }
        }

        /// <summary>Buttons of the owner's own, each under it (the scene builder gives every field one shared button).</summary>
        static void Buttons(Component owner, params string[] names)
        {
            foreach (var name in names)
            {
                var button = ScreenParts.UiButton(name);
                button.transform.SetParent(owner.transform, false);
                ScreenParts.Set(owner, name, button);
            }
        }

        // The friend scene's objects, as its scene file holds them, placed as it loads: its manager
        // with the tabs, the search tab's result row and its list's rows made from one row prefab.
        internal static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name != "gamefriend") return;
            var builder = new SceneBuilder().Carrying<FriendListNode>("searchResultNodePrefab");
            var manager = builder.Build<FriendSceneManager>();
            var follow = Field<FriendFollowController>(manager, "friendFollowController");
            builder.Fill(Field<object>(follow, "tabButtonFollow"));
            builder.Fill(Field<object>(follow, "tabButtonFollower"));
            var search = Field<FriendSearchController>(manager, "friendSearchController");
            var row = Field<GameObject>(search, "searchResultNodePrefab").GetComponent<FriendListNode>();
            Buttons(Field<FriendTopController>(manager, "friendTopController"), "followButton", "searchButton", "blockButton");
            Buttons(search, "searchButton", "userIdCopyButton", "updateButton");
            Buttons(row, "greetingButton", "followButton", "unfollowButton");
            // The search tab's list of its own (the follow tab has another).
            var recommended = new SceneBuilder().Build<FriendListController>();
            recommended.transform.SetParent(search.transform, false);
            ScreenParts.Set(search, "scrollListController", recommended);
            var list = Field<ScrollList>(recommended, "scrollList");
            ScreenParts.Set(list, "nodePrefab", row.transform);
            list.instantateNodeCount = 4;
            Placed = manager;
        }

        [Fact]
        public void TheSearchTabFollowsThePlayerFoundAndUnfollowsThem()
        {
            using (new MenusWorld(Others))
            using (OptionTests.Jump("friend", Place))
            {
                Placed = null;
                Assert.True(EngineLoop.RunUntil(() => Placed != null && Field<FriendTopController>(Placed, "friendTopController").IsInitialize && Field<FriendTopController>(Placed, "friendTopController").gameObject.activeSelf, 600));
                Field<UIButton>(Field<FriendTopController>(Placed, "friendTopController"), "searchButton").onClick.Invoke();
                var search = Field<FriendSearchController>(Placed, "friendSearchController");
                var recommended = Field<FriendListController>(search, "scrollListController");
                Assert.True(EngineLoop.RunUntil(() => recommended.GetListCount() == 1, 600));

                Field<Text>(search, "searchIdText").text = Other.ToString();
                Field<UIButton>(search, "searchButton").onClick.Invoke();
                FriendListNode found = null;
                Assert.True(EngineLoop.RunUntil(() => (found = Field<FriendListNode>(search, "searchResultNode")) != null, 600));
                Field<UIButton>(found, "followButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => { lock (CoreWorld.Server.State) return CoreWorld.Server.State.OtherUsers.Single().follow != null; }, 600));
                Assert.True(EngineLoop.RunUntil(() => Field<UIButton>(found, "unfollowButton").gameObject.activeSelf, 600));
                Assert.Equal("1", Field<Text>(search, "followNumText").text);
                Assert.True(Field<GameObject>(found, "friendIcon").activeSelf);
                Assert.True(recommended.GetDataFromUid(Other).status.isFollow);

                Field<UIButton>(found, "unfollowButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => { lock (CoreWorld.Server.State) return CoreWorld.Server.State.OtherUsers.Single().follow == null; }, 600));
                Assert.True(EngineLoop.RunUntil(() => Field<UIButton>(found, "followButton").gameObject.activeSelf, 600));
                Assert.Equal("0", Field<Text>(search, "followNumText").text);
                Assert.True(Field<GameObject>(found, "followerIcon").activeSelf);
            }
        }
    }
}
