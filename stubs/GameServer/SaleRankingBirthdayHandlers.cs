// Stand-in for the game's API server: cards sold from the member screen's leaving list, an
// awakening item used on a card, a member's dear point history, a stage's score ranking and the
// birthdays' gifts (a member's birthday festival and its eve, the player's own birthday). Each
// checks what the user holds and what the master data offers, refuses before changing anything,
// and sends the changed parts back in stored_data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>The item type of the awakening gauges' items; the gauge an item raises (its target_id).</summary>
        const long ItemAwakening = 30, GaugeKirameki = 2, GaugeTokimeki = 3;

        void AddSaleRankingBirthdayRoutes()
        {
            // Cards the leaving list lets go (neither protected nor in a unit) pay their master's
            // leaves and fragments; the collection counts each sale, for a buyback.
            Add("POST card/sell", r =>
            {
                var cards = Cards(r.Text("target"));
                if (cards.Distinct().Count() != cards.Length || cards.Any(c => c.protect != 0 || InUnit(c.id)))
                    throw new Refusal(400, 400, "a protected card or one in a unit cannot be sold");
                var masters = cards.Select(c => CardMaster(c.card_id)).ToList();
                foreach (var master in masters)
                {
                    User.leaf += master.leaf;
                    User.fragment += master.fragment;
                    var book = State.Data.book.FirstOrDefault(b => b.card_id == master.id);
                    if (book == null) State.Data.book.Add(book = new Dorvatro.Book { uid = User.uid, card_id = master.id, level = 1 });
                    book.sell++;
                }
                var gone = new HashSet<long>(cards.Select(c => c.id));
                State.Data.card.RemoveAll(c => gone.Contains(c.id));
                return Changed("card", "user", "book");
            });
            // An awakening item raises its gauge by its value a piece, up to card_awakening_value_limit;
            // as the game offers them, only the lower gauge's item is usable (either, while both are
            // equal and below the limit). The gauge ahead is the awakening the card takes.
            Add("POST card/enhanceawake", r =>
            {
                var card = Cards(r.Text("base")).Single();
                var quantity = r.Long("quantity");
                var held = Held(r.Long("item_id"), quantity, out var item);
                var limit = (long)Constant("card_awakening_value_limit");
                var mine = item.target_id == GaugeKirameki ? card.kirameki : card.tokimeki;
                var other = item.target_id == GaugeKirameki ? card.tokimeki : card.kirameki;
                if (item.type != ItemAwakening || item.target_id != GaugeKirameki && item.target_id != GaugeTokimeki || mine > other || mine >= limit)
                    throw new Refusal(400, 400, "not usable on card " + card.id + ": " + item.id);
                var raised = Math.Min(limit, mine + item.value * quantity);
                if (item.target_id == GaugeKirameki) card.kirameki = raised;
                else card.tokimeki = raised;
                card.awake_priority = card.kirameki >= card.tokimeki ? AwakeningKirameki : AwakeningTokimeki;
                held.quantity -= quantity;
                return Changed("card", "item");
            });
            // The member's seasons begun, the one now first: the user's dear points in each and its
            // rank among everyone's, as member/dearpointranking ranks them (0 without points).
            Add("POST member/dearpointranking/history", r =>
            {
                var memberId = r.Long("member_id");
                var now = Now();
                var history = new Proto.DearpointRankingHistoryList();
                foreach (var season in State.Master.season.Where(s => string.CompareOrdinal(s.open_date, now) <= 0).OrderByDescending(s => s.open_date))
                {
                    var row = Ranked(State.Data.member_dearpoint.Concat(State.Dearpoints).Where(d => d.member_id == memberId && d.season_id == season.id).Select(d => (d.uid, d.dearpoint)))
                        .FirstOrDefault(x => x.user.uid == User.uid);
                    history.list.Add(new Proto.DearpointRankingHistory { season_id = season.id, rank = row == null ? 0 : row.rank, score = row == null ? 0 : row.score });
                }
                return Proto(history);
            });
            // The best scores of the stage, the user's (its stage record) and the other players': all
            // of them (leader), and the user's with those it follows (friend).
            Add("GET puzzle/ranking/{stage}", r =>
            {
                var stage = State.Master.stage.FirstOrDefault(s => s.id == r.Long("stage")) ?? throw new Refusal(400, 400, "no such stage: " + r.Text("stage"));
                var scores = State.Data.stage.Concat(State.StageScores).Where(s => s.stage_id == stage.id).Select(s => (s.uid, s.score)).ToList();
                var followed = new HashSet<long>(State.OtherUsers.Where(u => u.follow != null).Select(u => u.uid)) { User.uid };
                return Proto(new Proto.PuzzleRanking { leader = StageRanking(scores), friend = StageRanking(scores.Where(s => followed.Contains(s.uid))) });
            });
            // The festival of a member open now (from open_date to close_date) gives its reward, its eve
            // (from eve_date to open_date) its eve reward; each once.
            Add("POST birthfestival/receive", r =>
            {
                var now = Now();
                Func<string, string, bool> open = (from, to) => string.CompareOrdinal(from, now) <= 0 && string.CompareOrdinal(now, to) <= 0;
                var festival = State.Master.birth_festival.FirstOrDefault(b => open(b.open_date, b.close_date) && !State.BirthFestivalsReceived.Contains((b.id, false)));
                var eve = festival != null ? null : State.Master.birth_festival.FirstOrDefault(b => open(b.eve_date, b.open_date) && !State.BirthFestivalsReceived.Contains((b.id, true)));
                if (festival == null && eve == null) throw new Refusal(400, 400, "no birthday festival to receive");
                var changed = new HashSet<string>();
                foreach (var reward in Rewards(festival != null ? festival.reward_id : eve.eve_reward_id))
                    Grant(reward.type, reward.reward_id, reward.quantity, CardParam(reward.card_level, reward.card_skill_level, reward.property_id), changed);
                State.BirthFestivalsReceived.Add(festival != null ? (festival.id, false) : (eve.id, true));
                return Changed(changed.ToArray());
            });
            // On the user's birthday (29 February counting as 1 March in other years), once a year: the
            // reward of the birth_player row that counts its birthdays.
            Add("POST birthplayer/receive", r =>
            {
                var today = Clock().Date;
                var birthday = User.birthday == 229 && !DateTime.IsLeapYear(today.Year) ? 301 : User.birthday;
                var row = State.Master.birth_player.FirstOrDefault(b => b.id == User.birthday_count + 1);
                if (birthday != today.Month * 100 + today.Day || User.birthday_count != 0 && string.CompareOrdinal(User.birthday_last_date, today.ToString("yyyy-MM-dd")) >= 0 || row == null)
                    throw new Refusal(400, 400, "no birthday to receive");
                var changed = new HashSet<string> { "user" };
                foreach (var reward in Rewards(row.reward_id))
                    Grant(reward.type, reward.reward_id, reward.quantity, CardParam(reward.card_level, reward.card_skill_level, reward.property_id), changed);
                User.birthday_count++;
                User.birthday_last_date = today.ToString("yyyy-MM-dd 00:00:00");
                return Changed(changed.ToArray());
            });
        }

        /// <summary>The players with a score, best first (equal scores, equal rank), and the user's own row.</summary>
        Proto.Ranking StageRanking(IEnumerable<(long uid, long score)> scores)
        {
            var ranking = new Proto.Ranking();
            ranking.ranker.AddRange(Ranked(scores).Select(x => new Proto.RankUser { uid = x.user.uid, name = x.user.name, rank = x.rank, score = x.score }));
            ranking.player = ranking.ranker.FirstOrDefault(x => x.uid == User.uid);
            ranking.total = ranking.ranker.Count;
            return ranking;
        }
    }
}
