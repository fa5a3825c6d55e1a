/*
 * Seeds one event through Event, then checks it from both sides. A coroutine of the event scene's
 * manager loads the top into an observer. A ranking request reads the server's ordering. The
 * reward models are built from master rows against the top's points and rank. The expected rows
 * all follow from the seeded points: 900 for the rival and 500 each for the user and the peer. The
 * second test reuses the same seed with the event's dates moved back, so both the term check and
 * the server see it as over.
 */
using System;
using System.Linq;
using System.Threading;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Menu.Event;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.Event.Model;
using Assets.Scripts.Application.Menu.EventInfo.Model;
using Assets.Scripts.Application.Service;
using Stubs;
using UniRx;
using UnityEngine;
using Xunit;

namespace Games.Tests.Menus2
{
    // An event as its screens load it: the top with the user's points and rank, the ranking pages
    // of its info screen, and its rewards for points reached and ranks held.
    public class EventTests
    {
        /// <summary>
        /// Feature is the event's id in both master and server rows; Rival and Peer are the uids of
        /// the two other players the server lists.
        /// </summary>
        const long Feature = 7400, Rival = 200002, Peer = 200003;

        /// <summary>
        /// The master rows and the server's per-player event points that both tests start from,
        /// handed to MenusWorld as its seed.
        /// </summary>
        static void Event(GameState state)
        {
            var master = state.Master;
            // Open and start lie in the past and end and close in the future, so at the world's
            // now the term is Session, as the first test asserts.
            master.feature.Add(new Quanonia.Feature { id = Feature, type = (long)MasterUtil.FeatureType.Event01, title = "Festival",
                open_date = MenusWorld.Past, start_date = MenusWorld.Past, end_date = MenusWorld.Future, close_date = MenusWorld.Future });
            master.item.Add(new Quanonia.Item { id = 7500, name = "ticket", open_date = MenusWorld.Past, close_date = MenusWorld.Future });
            // Four rewards of item 7500, each with a quantity of its id less 7900: 7901 gives 1
            // and 7904 gives 4. The ep and ranking rewards below point at them.
            foreach (var reward in new long[] { 7901, 7902, 7903, 7904 })
                master.reward.Add(new Quanonia.Reward { id = reward, type = 1, reward_id = 7500, quantity = reward - 7900 });
            // Added with 1000 before 100, yet the first test expects them back as 100 then 1000,
            // so it relies on the lookup's order and not on insertion.
            master.feature_ep_reward.Add(new Quanonia.FeatureEpReward { id = 1, feature_id = Feature, ep = 1000, reward_id = 7902 });
            master.feature_ep_reward.Add(new Quanonia.FeatureEpReward { id = 2, feature_id = Feature, ep = 100, reward_id = 7901 });
            // Rank 1 alone earns 7903 (quantity 3); ranks 2 to 10 earn 7904 (quantity 4), the band
            // the user's rank 2 falls in.
            master.feature_ranking_reward.Add(new Quanonia.FeatureRankingReward { id = 1, feature_id = Feature, upper = 1, lower = 1, reward_id = 7903 });
            master.feature_ranking_reward.Add(new Quanonia.FeatureRankingReward { id = 2, feature_id = Feature, upper = 2, lower = 10, reward_id = 7904 });

            var uid = state.Data.user.uid;
            state.Data.user.nickname = "Me";
            state.OtherUsers.Add(new Proto.ListUser { uid = Rival, name = "Rival", comment = "" });
            state.OtherUsers.Add(new Proto.ListUser { uid = Peer, name = "Peer", comment = "" });
            // The user and the peer tie at 500 below the rival's 900, which gives the user rank 2
            // on the top and a shared rank 2 in the ranking.
            state.Features.Add(new Pmisc.Feature { feature_id = Feature, uid = uid, ep_summary = 500, status = "", rewards = "", @params = "" });
            state.Features.Add(new Pmisc.Feature { feature_id = Feature, uid = Rival, ep_summary = 900, status = "", rewards = "", @params = "" });
            state.Features.Add(new Pmisc.Feature { feature_id = Feature, uid = Peer, ep_summary = 500, status = "", rewards = "", @params = "" });
        }

        [Fact]
        public void AnEventsTopRankingAndRewardsFollowTheUsersPoints()
        {
            using (new MenusWorld(Event))
            {
                // The manager goes on a bare GameObject and its Load coroutine is started by hand;
                // the observer puts data into top or an error into failed.
                var manager = new GameObject("event").AddComponent<EventSceneManager>();
                EventTopData top = null;
                Exception failed = null;
                // The stand-in serves no downloadable files, the event's logo among them: its request
                // is dropped, as leaving a screen drops its requests, and the top loads without it.
                var logo = EventUtil.BannerTextureResource(MasterUtil.GetFeatureByFeatureId(Feature));
                manager.StartCoroutine(manager.Load(Observer.Create<EventTopData>(data => top = data, e => failed = e), CancellationToken.None, new EventArg(Feature)));
                // The logo request is cleared on every pass, since the load may make it at any
                // step; the loop ends once either callback has fired.
                Assert.True(EngineLoop.RunUntil(() =>
                {
                    AsyncLoadingManager.Instance.ClearRequest(logo.AssetBundleName, logo.FileName, logo.Option);
                    return top != null || failed != null;
                }, 3600));
                Assert.Null(failed);
                Assert.Equal("Festival", top.master.title);
                // Rank 2, because only the rival has more points.
                Assert.Equal((500L, 2L), (top.feature.ep, top.feature.rank));
                Assert.Equal(MasterUtil.FeatureTerm.Session, MasterUtil.GetFeatureTerm(top.master, AppTimeUtil.Now));

                // Page 1 in Own mode; once MenusWorld.Run completes the request, the result is
                // read from the service's static response.
                MenusWorld.Run(FeatureService.RequestFeatureRanking(Feature, FeatureService.RankingMode.Own, 1));
                var ranking = FeatureService.ResponseFeatureRanking.ranking;
                Assert.Equal((1L, 3L), (ranking.page, ranking.total));
                // Ties share a rank: 900 is first and both 500s are second, while total still
                // counts all three rows.
                Assert.Equal(new[] { ("Rival", 1L, 900L), ("Me", 2L, 500L), ("Peer", 2L, 500L) }, ranking.list.Select(r => (r.user.name, r.rank, r.score)));

                // Each master ep reward is wrapped with the user's 500 points: 100 is reached and
                // 1000 is not, so IsGet gives true then false.
                var epRewards = MasterUtil.GetFeatureEpRewards(Feature).Select(m => new EventEpReward(m, top.feature.ep)).ToList();
                Assert.Equal(new[] { (100L, true), (1000L, false) }, epRewards.Select(r => (r.epReward.ep, r.IsGet())));
                Assert.Equal(1, epRewards[0].reward.quantity);
                var rankRewards = MasterUtil.GetFeatureRankingRewards(Feature).Select(m => new EventRankingReward(m)).ToList();
                // The ranking reward whose upper-to-lower band holds rank 2; Single also fails if
                // more than one band holds it.
                var held = rankRewards.Single(r => r.rankingReward.upper <= top.feature.rank && top.feature.rank <= r.rankingReward.lower);
                Assert.Equal(4, held.rewardPairs.Single().reward.quantity);
            }
        }

        [Fact]
        public void AnEventPastItsCloseIsRefused()
        {
            // The same seed with end and close moved before the world's now.
            using (new MenusWorld(state =>
            {
                Event(state);
                var feature = state.Master.feature.Single(f => f.id == Feature);
                feature.end_date = feature.close_date = "2001-01-01 00:00:00";
            }))
            {
                Assert.Equal(MasterUtil.FeatureTerm.After, MasterUtil.GetFeatureTerm(MasterUtil.GetFeatureByFeatureId(Feature), AppTimeUtil.Now));
                // The server answers the top request with an error; MenusWorld.Refused returns it,
                // and the service's top response stays null.
                var error = MenusWorld.Refused(FeatureService.RequestFeatureTop(Feature, null));
                Assert.Equal(400, error.code);
                Assert.Null(FeatureService.ResponseFeatureTop);
            }
        }
    }
}
