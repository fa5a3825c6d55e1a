using System.Linq;
using Assets.Scripts.Application.Menu.Friend;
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
    // Another player found by id and followed, as the friend screen's search tab asks for them:
    // the follow state it shows comes from the follow record and the follower flag.
    public class FriendTests
    {
        const long Other = 200002;

        static void Others(GameState state)
        {
            state.OtherUsers.Add(new Proto.ListUser { uid = Other, name = "other", level = 3, isFollower = 1 });
        }

        [Fact]
        public void APlayerFoundByIdAndFollowedBecomesAFriend()
        {
            using (new MenusWorld(Others))
            {
                MenusWorld.Run(UserService.RequestPostUserSearch((int)Other));
                var found = UserService.SearchUsers.Single();
                Assert.Equal("other", found.name);
                Assert.Equal(FriendService.FollowType.Follower, FriendService.GetFollowType(found));

                bool? followed = null;
                MenusWorld.Run(FriendService.RequestFollow(Other, ok => followed = ok));
                Assert.True(followed);
                MenusWorld.Run(FriendService.RequestFollows());
                Assert.Equal(FriendService.FollowType.Friend, FriendService.GetFollowType(FriendService.Follows.Single()));
            }
        }

        internal static FriendSceneManager Placed;

        static T Field<T>(object target, string name)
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
            var list = Field<ScrollList>(Field<FriendListController>(search, "scrollListController"), "scrollList");
            ScreenParts.Set(list, "nodePrefab", row.transform);
            list.instantateNodeCount = 4;
            Placed = manager;
        }
    }
}
