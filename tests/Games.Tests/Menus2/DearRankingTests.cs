using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.DearRanking;
using Assets.Scripts.Application.UI;
using Games.Tests.Menus;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Menus2
{
    // The dear point ranking sequence, on the oshimen in the season now: the rows of the page
    // holding the user, from the server's points of that member and season.
    public class DearRankingTests
    {
        const long Season = MasterData.SeasonId, Rival = 200002, Peer = 200003;

        static void Points(GameState state)
        {
            var uid = state.Data.user.uid;
            state.Data.user.nickname = "Me";
            // The unit's leader (its centre) stands beside the user's name.
            state.Data.unit[0].card_id_3 = state.Data.unit[0].card_id_1;
            var leader = new Dorvatro.Card { id = 70, uid = Rival, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 1, active_skill_level = 1, resource_idx = 1 };
            state.OtherUsers.Add(new Proto.ListUser { uid = Rival, name = "Rival", level = 9, comment = "", leader = leader });
            state.OtherUsers.Add(new Proto.ListUser { uid = Peer, name = "Peer", level = 4, comment = "", leader = leader });
            state.Data.member_dearpoint.Add(new Pmisc.MemberDearpoint { uid = uid, member_id = MasterData.MemberId, season_id = Season, dearpoint = 500 });
            state.Dearpoints.Add(new Pmisc.MemberDearpoint { uid = Rival, member_id = MasterData.MemberId, season_id = Season, dearpoint = 900 });
            // Another season's points are not this one's.
            state.Dearpoints.Add(new Pmisc.MemberDearpoint { uid = Peer, member_id = MasterData.MemberId, season_id = Season + 1, dearpoint = 2000 });
        }

        static DearRankingSceneManager placed;

        // The ranking scene's objects, as its scene file holds them: its list's rows made from a
        // node template, four to a screen.
        static void Place(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
        {
            if (scene.name != "dearranking") return;
            var manager = new SceneBuilder().Build<DearRankingSceneManager>();
            var list = PuzzleWorld.Private<ScrollList>(PuzzleWorld.Private<ScrollListController>(manager, "scrollListController"), "scrollList");
            // The user's row and another's are two panels of the row.
            var node = new SceneBuilder().Build<RankingListNode>();
            ScreenParts.Set(node, "mine", new SceneBuilder().Place<RankingUserInfo>(node.transform));
            node.gameObject.SetActive(false);
            ScreenParts.Set(list, "nodePrefab", (RectTransform)node.transform);
            ScreenParts.Set(list, "instantateNodeCount", 4);
            ScreenParts.Set(list, "cellSize", new Vector2(600, 100));
            placed = manager;
        }

        /// <summary>The list's rows shown, top first, each its player's part (the user's or another's).</summary>
        static RankingUserInfo[] Rows()
        {
            var list = PuzzleWorld.Private<ScrollList>(PuzzleWorld.Private<ScrollListController>(placed, "scrollListController"), "scrollList");
            return list.NodeList.Where(n => n.gameObject.activeSelf).OrderByDescending(n => n.anchoredPosition.y).SelectMany(n => n.GetComponentsInChildren<RankingUserInfo>()).ToArray();
        }

        static string Text(Component owner, string field)
        {
            return PuzzleWorld.Private<Text>(owner, field).text;
        }

        [Fact]
        public void TheRankingShowsTheOshimensRowsOfTheSeasonWithTheUsersOwn()
        {
            using (new MenusWorld(Points))
            using (OptionTests.Jump("dearranking", Place))
            {
                placed = null;
                Assert.True(EngineLoop.RunUntil(() => placed != null && Rows().Length == 2, 900));
                Assert.Equal(new[] { ("Rival", "900"), ("Me", "500") }, Rows().Select(r => (Text(r, "userNameText"), Text(r, "scoreText"))));
                Assert.Equal("500", Text(placed, "dearPointText"));
            }
        }
    }
}
