/*
 * Drives the beginners' challenge through ChallengeService and UserService against a server whose
 * state the Challenges setup seeds. Challenges swaps in three challenges of its own, with only
 * Album done; Listed fetches the beginner list from the server and pairs each row with its master
 * row. The first test takes Album's reward, counts a shop visit, then takes the rest until the
 * challenge is cleared; the second shows that an unfinished challenge is refused.
 */
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Consts;
using Assets.Scripts.Application.Menu.Home.Dialog;
using Assets.Scripts.Application.Service;
using Stubs;
using Xunit;

namespace Games.Tests.Menus2
{
    // The beginners' challenge as its screen and the screens it counts run it: the list fetched as
    // the scene starts, a done challenge revealed and its reward taken, another done by visiting
    // the shop, and the whole challenge cleared once every reward is taken.
    public class BeginnersChallengeTests
    {
        const long Album = 7601, Shop = 7602, Later = 7611, Ticket = 7500;

        static void Challenges(GameState state)
        {
            var master = state.Master;
            // These in place of the shipped one.
            master.challenge.Clear();
            master.item.Add(new Quanonia.Item { id = Ticket, name = "ticket", open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            // Album and Shop both point at this reward, so Album's receive alone leaves 5 tickets.
            master.reward.Add(new Quanonia.Reward { id = 7911, type = 1, reward_id = Ticket, quantity = 5 });
            master.challenge.Add(new Quanonia.Challenge { id = Album, type = 4, priority = 1, name = "Open the album", category = (long)ChallengeService.BeginnerChallengeTitle.ShowAlbum, reward_id = 7911, open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            master.challenge.Add(new Quanonia.Challenge { id = Shop, type = 4, priority = 2, name = "Open the shop", category = (long)ChallengeService.BeginnerChallengeTitle.ShowShop, reward_id = 7911, open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            // Later has no reward, and its priority 11 sorts it after Album (1) and Shop (2) in
            // Listed.
            master.challenge.Add(new Quanonia.Challenge { id = Later, type = 4, priority = 11, name = "Later", category = 99, open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            var uid = state.Data.user.uid;
            state.Challenges.Add(new Pmisc.Challenge { uid = uid, challenge_id = Album, status = (long)ChallengeService.Status.Done, value = 1, step = 1 });
            state.Challenges.Add(new Pmisc.Challenge { uid = uid, challenge_id = Shop, status = (long)ChallengeService.Status.Init });
            state.Challenges.Add(new Pmisc.Challenge { uid = uid, challenge_id = Later, status = (long)ChallengeService.Status.Init });
            // These two fields match Album's unreceived done state; the test expects beginner to
            // drop to 0 once Album is received.
            state.Data.challenge_done.beginner = 1;
            state.Data.challenge_done.beginner_list.Add(Album);
        }

        static UserChallenge[] Listed()
        {
            MenusWorld.Run(ChallengeService.RequestGetList(ChallengeService.Category.Beginner));
            var master = MasterCacher.Instance.GetMaster<Quanonia.Challenge>();
            // Ordered by the master priority, so the list reads Album, Shop, Later whatever order
            // the server returns.
            return ChallengeService.ChallengeList.list.list.Select(c => new UserChallenge(c, master.Find(m => m.id == c.challenge_id))).OrderBy(c => c.priority).ToArray();
        }

        [Fact]
        public void ADoneChallengeIsRevealedRewardedAndTheChallengeClearedOnceAllAre()
        {
            using (var world = new MenusWorld(Challenges))
            {
                var listed = Listed();
                Assert.Equal(new[] { Album, Shop, Later }, listed.Select(c => c.id));
                // A challenge done on the server lists as UnReveal until its reward is taken, then
                // as Completed.
                var revealed = listed.Where(c => c.status == ChallengeStatus.UnReveal).ToArray();
                Assert.Equal(new[] { Album }, revealed.Select(c => c.id));
                Assert.True(revealed[0].IsDone());

                // The ids go comma-joined, here just "7601".
                MenusWorld.Run(ChallengeService.RequestPostReceive(string.Join(",", revealed.Select(c => c.id))));
                Assert.Equal(1, ChallengeService.Response.receive_cnt);
                Assert.Equal(5, UserService.StoredData.item.Single(i => i.item_id == Ticket).quantity);
                Assert.Equal(0, UserService.StoredData.challenge_done.beginner);
                Assert.Equal(ChallengeStatus.Completed, Listed().Single(c => c.id == Album).status);

                // Opening the shop counts: done once, remembered so it is sent only once.
                ChallengeService.CheckAndRequestClearBeginner(ChallengeService.BeginnerChallengeTitle.ShowShop);
                // The clear request goes out asynchronously, so the engine loop runs until
                // ShowShop's flag is set, bounded by 3600.
                Assert.True(UnityEngine.EngineLoop.RunUntil(() => ChallengeService.IsRequestClearBeginner("ShowShop"), 3600));
                Assert.Equal(1, UserService.StoredData.challenge_done.beginner);
                Assert.Equal(ChallengeStatus.UnReveal, Listed().Single(c => c.id == Shop).status);
                // Shop is still unreceived and Later is not done, so the challenge is not yet
                // cleared.
                Assert.False(UserService.IsClearBeginnerChallenge());

                // The server state is locked because the server shares it; Later is marked done
                // directly so both remaining challenges can be received.
                lock (world.Server.State) world.Server.State.Challenges.Single(c => c.challenge_id == Later).status = (long)ChallengeService.Status.Done;
                MenusWorld.Run(ChallengeService.RequestPostReceive(Shop + "," + Later));
                Assert.Equal(2, ChallengeService.Response.receive_cnt);
                // The user data is reloaded so the clear check reads the server's state after the
                // last receive.
                MenusWorld.Run(UserService.RequestGetUserLoad(true));
                Assert.True(UserService.IsClearBeginnerChallenge());
            }
        }

        [Fact]
        public void AChallengeNotDoneGivesNoReward()
        {
            using (new MenusWorld(Challenges))
            {
                // Shop is still Init, so the server answers 400: Response stays null and no ticket
                // item is created.
                Assert.Equal(400, MenusWorld.Refused(ChallengeService.RequestPostReceive(Shop.ToString())).code);
                Assert.Null(ChallengeService.Response);
                Assert.DoesNotContain(UserService.StoredData.item, i => i.item_id == Ticket);
            }
        }
    }
}
