/*
 * Runs the friend screen against the test server. Place is hooked to scene loading through
 * OptionTests.Jump; it builds the gamefriend scene's manager, gives each tab a list controller of
 * its own, and stores the manager in Placed for the tests to wait on. Field reads private fields
 * by reflection, and the tests use it to reach buttons and invoke their onClick as a tap would.
 * Tab and Row wait for the top screen and for a player's row; each test seeds the server's other
 * users, acts through the UI, then checks the server state under its lock and the client's
 * UserService data.
 */
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Friend;
using Assets.Scripts.Application.Menu.Icon;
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
    // The friend screen's search tab: the server's recommendations shown, another player found by
    // id, followed and unfollowed; the row shows the follow state from the follow record and the
    // follower flag (a follower followed back is a friend), mirrored on the recommended row. On
    // the follow tab, a greeting sent to a player followed and one received from a follower, each
    // for its friend points; a friend's profile opened from the list, blocked, found on the block
    // tab and unblocked there.
    public class FriendTests
    {
        /// <summary>
        /// The uid of the only other player in the search test. Others seeds that player with
        /// isFollower = 1, so they already follow the user.
        /// </summary>
        const long Other = 200002;

        static void Others(GameState state)
        {
            state.OtherUsers.Add(new Proto.ListUser { uid = Other, name = "other", level = 3, isFollower = 1 });
        }

        /// <summary>
        /// Place sets this on each gamefriend load. Tests set it to null before waiting, so a wait
        /// only ends on a manager placed after that.
        /// </summary>
        internal static FriendSceneManager Placed;

        /// <summary>
        /// Walks from the runtime type up through BaseType until some type declares a non-public
        /// instance field of that name, so fields declared on a base class are reached too. If no
        /// type declares it, type becomes null and GetField throws; a field of another type makes
        /// the cast throw.
        /// </summary>
        internal static T Field<T>(object target, string name)
        {
            for (var type = target.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(target);
            }
        }

        // The friend scene's objects, as its scene file holds them, placed as it loads: its manager
        // with the tabs and the dialogs, each button its own, the search tab's result row, and each
        // list tab's list of its own, its rows made from one row prefab.
        internal static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            // Place handles every scene load, so it returns for any scene other than gamefriend.
            if (scene.name != "gamefriend") return;
            var builder = new SceneBuilder().Apart<UIButton>().Carrying<FriendListNode>("searchResultNodePrefab");
            var manager = builder.Build<FriendSceneManager>();
            var follow = Field<FriendFollowController>(manager, "friendFollowController");
            // The follow tab's two tab buttons are filled by the same builder after the manager is
            // built, since they are reached only through the follow controller.
            builder.Fill(Field<object>(follow, "tabButtonFollow"));
            builder.Fill(Field<object>(follow, "tabButtonFollower"));
            var search = Field<FriendSearchController>(manager, "friendSearchController");
            // The row component of the search result prefab also serves as the node prefab of
            // every tab's list.
            var row = Field<GameObject>(search, "searchResultNodePrefab").GetComponent<FriendListNode>();
            // Search, follow and block each get the same treatment.
            foreach (var tab in new Component[] { search, follow, Field<FriendBlockController>(manager, "friendBlockController") })
            {
                var own = new SceneBuilder().Build<FriendListController>();
                // Parented under its tab with false, so it keeps its local position instead of its
                // world one.
                own.transform.SetParent(tab.transform, false);
                // Tab and Row read scrollListController back from the tab, and the search test
                // reads it as the recommended list.
                ScreenParts.Set(tab, "scrollListController", own);
                var list = Field<ScrollList>(own, "scrollList");
                ScreenParts.Set(list, "nodePrefab", row.transform);
                list.instantateNodeCount = 4;
            }
            // Placed is set last, so a test waiting on it never sees a manager whose lists are not
            // yet attached.
            Placed = manager;
        }

        [Fact]
        public void TheSearchTabFollowsThePlayerFoundAndUnfollowsThem()
        {
            using (new MenusWorld(Others))
            using (OptionTests.Jump("friend", Place))
            {
                Placed = null;
                // Waits until the manager is placed and its top controller has initialized and is
                // showing; 600 is the limit.
                Assert.True(EngineLoop.RunUntil(() => Placed != null && Field<FriendTopController>(Placed, "friendTopController").IsInitialize && Field<FriendTopController>(Placed, "friendTopController").gameObject.activeSelf, 600));
                Field<UIButton>(Field<FriendTopController>(Placed, "friendTopController"), "searchButton").onClick.Invoke();
                var search = Field<FriendSearchController>(Placed, "friendSearchController");
                var recommended = Field<FriendListController>(search, "scrollListController");
                // Exactly one row: the one other user seeded by Others.
                Assert.True(EngineLoop.RunUntil(() => recommended.GetListCount() == 1, 600));

                Field<Text>(search, "searchIdText").text = Other.ToString();
                Field<UIButton>(search, "searchButton").onClick.Invoke();
                FriendListNode found = null;
                // The assignment inside the lambda keeps the found node for the follow and
                // unfollow steps.
                Assert.True(EngineLoop.RunUntil(() => (found = Field<FriendListNode>(search, "searchResultNode")) != null, 600));
                Field<UIButton>(found, "followButton").onClick.Invoke();
                // The server's follow record appears on the single other user; the server state is
                // read under its lock.
                Assert.True(EngineLoop.RunUntil(() => { lock (CoreWorld.Server.State) return CoreWorld.Server.State.OtherUsers.Single().follow != null; }, 600));
                // The row's buttons change only after the reply is handled, so this waits
                // separately from the server check.
                Assert.True(EngineLoop.RunUntil(() => Field<UIButton>(found, "unfollowButton").gameObject.activeSelf, 600));
                Assert.Equal("1", Field<Text>(search, "followNumText").text);
                // The friend icon shows because the player already followed the user (isFollower =
                // 1) and is now followed back.
                Assert.True(Field<GameObject>(found, "friendIcon").activeSelf);
                // The recommended row's data mirrors the same follow state.
                Assert.True(recommended.GetDataFromUid(Other).status.isFollow);

                Field<UIButton>(found, "unfollowButton").onClick.Invoke();
                // Unfollowing removes the server's follow record again.
                Assert.True(EngineLoop.RunUntil(() => { lock (CoreWorld.Server.State) return CoreWorld.Server.State.OtherUsers.Single().follow == null; }, 600));
                Assert.True(EngineLoop.RunUntil(() => Field<UIButton>(found, "followButton").gameObject.activeSelf, 600));
                Assert.Equal("0", Field<Text>(search, "followNumText").text);
                // With the follow gone but isFollower still 1, the row falls back to the follower
                // icon.
                Assert.True(Field<GameObject>(found, "followerIcon").activeSelf);
            }
        }
    
        /// <summary>
        /// Followed is a player the user follows; Follower follows the user. The block test reuses
        /// Followed as a mutual friend.
        /// </summary>
        const long Followed = 200003, Follower = 200004;

        /// <summary>The friend screen entered and its top shown, then the tab of the top's button.</summary>
        static void Tab(string button)
        {
            Assert.True(EngineLoop.RunUntil(() => Placed != null && Field<FriendTopController>(Placed, "friendTopController").IsInitialize && Field<FriendTopController>(Placed, "friendTopController").gameObject.activeSelf, 600));
            Field<UIButton>(Field<FriendTopController>(Placed, "friendTopController"), button).onClick.Invoke();
        }

        /// <summary>The row of a player on a tab's list, once the list shows them (among the rows the list has bound).</summary>
        static FriendListNode Row(Component tab, long uid)
        {
            FriendListNode row = null;
            // Nodes with no data bound (Node null) are skipped, and FirstOrDefault gives null
            // until the player's row is bound; the test fails if none appears within the limit.
            Assert.True(EngineLoop.RunUntil(() => (row = Field<FriendListController>(tab, "scrollListController").GetNodeList().FirstOrDefault(n => n.Node != null && n.Node.basedata.uid == uid)) != null, 600));
            return row;
        }

        static long FriendPoints()
        {
            // The server's count, read under its lock, to compare with the client's.
            lock (CoreWorld.Server.State) return CoreWorld.Server.State.Data.user.friend_point;
        }

        [Fact]
        public void AGreetingIsSentToAPlayerFollowedAndOneReceivedFromAFollower()
        {
            using (new MenusWorld(state =>
            {
                // The follow record's last greeting is dated in the past, so a greeting can be
                // sent now.
                state.OtherUsers.Add(new Proto.ListUser { uid = Followed, name = "followed", level = 4,
                    follow = new Dorvatro.Follow { uid = state.Data.user.uid, follow_uid = Followed, last_greeting_date = "2020-05-01 12:00:00" } });
                state.OtherUsers.Add(new Proto.ListUser { uid = Follower, name = "follower", level = 5, isFollower = 1 });
                // A pending greeting from Follower, and the received count set to 1 to match it.
                state.Greetings.Add(Follower);
                state.Data.received_greeting_count = 1;
            }))
            using (OptionTests.Jump("friend", Place))
            {
                Placed = null;
                Tab("followButton");
                var follow = Field<FriendFollowController>(Placed, "friendFollowController");
                Field<UIButton>(Row(follow, Followed), "greetingButton").onClick.Invoke();
                // Greeting the followed player brings the points to 5.
                Assert.True(EngineLoop.RunUntil(() => UserService.User.friend_point == 5, 600));

                // The follow tab's follower button switches its list to followers.
                Field<UIButton>(Field<object>(follow, "tabButtonFollower"), "baseButton").onClick.Invoke();
                Field<UIButton>(Row(follow, Follower), "greetingButton").onClick.Invoke();
                // The follower's greeting adds 3 more, taking the points from 5 to 8.
                Assert.True(EngineLoop.RunUntil(() => UserService.User.friend_point == 8, 600));
                // Answering the one received greeting brings the count from 1 to 0.
                Assert.Equal(0, UserService.StoredData.received_greeting_count);
                // The server holds the same 8 points as the client.
                Assert.Equal(8, FriendPoints());
                // Once a day: the player followed is greeted already today.
                Assert.Equal(400, MenusWorld.Refused(FriendService.RequestGreeting(Followed, null)).code);
            }
        }

        [Fact]
        public void AFriendsProfileFromTheFollowListBlocksThemAndTheBlockListUnblocksThem()
        {
            // Followed and following, so a friend, with a leader card, which gives the row a
            // thumbnail to tap.
            using (new MenusWorld(state => state.OtherUsers.Add(new Proto.ListUser { uid = Followed, name = "friend", level = 7, isFollower = 1,
                follow = new Dorvatro.Follow { uid = state.Data.user.uid, follow_uid = Followed, last_greeting_date = "2020-05-01 12:00:00" },
                leader = new Dorvatro.Card { id = 9, uid = Followed, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 12, active_skill_level = 1, resource_idx = 1 } })))
            using (OptionTests.Jump("friend", Place))
            {
                Placed = null;
                Tab("followButton");
                var dialogs = Field<DialogController>(Placed, "dialog");
                var profile = Field<ProfileDialogController>(dialogs, "profileDialogController");
                var confirm = Field<ConfirmDialogController>(dialogs, "blockConfirmDialogController");
                // Tapping the card thumbnail in the friend's row opens the profile dialog.
                Field<UIButton>(Row(Field<FriendFollowController>(Placed, "friendFollowController"), Followed).GetComponentInChildren<CardThumbnailBaseController>(), "button").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => profile.gameObject.activeSelf, 600));
                Assert.Equal("friend", Field<Text>(profile, "nameText").text);
                // The friend icon shows because the follow goes both ways.
                Assert.True(Field<GameObject>(profile, "friendIcon").activeSelf);

                Field<UIButton>(profile, "blockButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => confirm.gameObject.activeSelf, 600));
                // Blocking is confirmed in its own dialog.
                Field<UIButton>(confirm, "confirmButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => Field<GameObject>(profile, "blockOnObj").activeSelf, 600));
                // One tuple compare: the server marks the block and clears both the follow record
                // and the follower flag.
                lock (CoreWorld.Server.State) Assert.Equal((1L, null, 0L), (CoreWorld.Server.State.OtherUsers[0].block, CoreWorld.Server.State.OtherUsers[0].follow, CoreWorld.Server.State.OtherUsers[0].isFollower));

                // Closed, back to the top, and on to the block tab: the player is listed there.
                Field<UIButton>(profile, "closeButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => !profile.gameObject.activeSelf, 600));
                // The bottom return button goes from the follow tab back to the top, where the
                // block tab's button is.
                Field<UIButton>(Field<BottomReturnBtnController>(Placed, "bottomReturnBtnController"), "button").onClick.Invoke();
                Tab("blockButton");
                var blocked = Row(Field<FriendBlockController>(Placed, "friendBlockController"), Followed);
                // The blocked player's row on the block tab shows the block icon.
                Assert.True(Field<GameObject>(blocked, "blockIcon").activeSelf);
                Field<UIButton>(blocked.GetComponentInChildren<CardThumbnailBaseController>(), "button").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => profile.gameObject.activeSelf, 600));
                Field<UIButton>(profile, "unblockButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => confirm.gameObject.activeSelf, 600));
                Field<UIButton>(confirm, "confirmButton").onClick.Invoke();
                Assert.True(EngineLoop.RunUntil(() => Field<GameObject>(profile, "blockOffObj").activeSelf, 600));
                // Unblocking sets the server's block flag back to 0.
                lock (CoreWorld.Server.State) Assert.Equal(0, CoreWorld.Server.State.OtherUsers[0].block);
            }
        }
    }
}
