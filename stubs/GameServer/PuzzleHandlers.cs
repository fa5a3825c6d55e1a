// Stand-in for the game's API server, the puzzle's side: a stage started (the user's puzzle record,
// open, under a new id, and the guest chosen among the other players), continued (for a ticket or coins) and cleared. A clear posts the score of
// the started puzzle only; it gives the stage's exp to the player (levels from the player master)
// and its card exp to the unit's cards (levels from their growth rows, up to their max level; the
// reply lists the unit's cards), the stage's clear rewards, its first-clear rewards the first time,
// its rank-S rewards the first time the score reaches rank S, and keeps the stage's best score and
// rank. The reply holds the level and exp from before, and the changed data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>The user's puzzle and stage status: open, cleared. The ranks C to S are 1 to 4. An item master's type of a continue ticket.</summary>
        const long PuzzleOpen = 1, PuzzleClear = 2, RankS = 4, ContinueTicket = 4;

        void AddPuzzleRoutes()
        {
            Add("POST puzzle/start", r =>
            {
                var stage = State.Master.stage.FirstOrDefault(s => s.id == r.Long("stage_id")) ?? throw new Refusal(400, 400, "no such stage: " + r.Text("stage_id"));
                State.Data.puzzle = new Dorvatro.Puzzle
                {
                    uid = User.uid, puid = Guid.NewGuid().ToString("N"), status = PuzzleOpen, stage_id = stage.id,
                    helper_uid = r.Long("helper_uid"), started_at = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"),
                };
                User.active_unit = r.Long("unit_idx");
                return Proto(new Proto.PuzzleStart { stored_data = StoredPart("puzzle", "user"), helper = State.OtherUsers.FirstOrDefault(u => u.uid == r.Long("helper_uid")) });
            });
            // A continue takes one continue ticket (an item of type 4) or the continue's price in coins.
            Add("POST puzzle/continue", r =>
            {
                var puzzle = UnderWay(r);
                var changed = new HashSet<string> { "puzzle" };
                if (r.Text("item") == "1")
                {
                    var ticket = State.Data.item.FirstOrDefault(i => i.quantity > 0 && State.Master.item.Any(m => m.id == i.item_id && m.type == ContinueTicket))
                        ?? throw new Refusal(400, 400, "no continue ticket");
                    ticket.quantity--;
                    changed.Add("item");
                }
                else Pay(Wallet.Coins, (long)Constant("puzzle_continue_coin"), changed);
                puzzle.continue_count++;
                return Changed(changed.ToArray());
            });
            Add("POST puzzle/clear", r =>
            {
                var puzzle = UnderWay(r);
                var stage = State.Master.stage.First(s => s.id == puzzle.stage_id);
                var score = r.Long("score");
                var result = new Proto.PuzzleResult { score = score, player_level = User.level, player_exp = User.exp };
                var changed = new HashSet<string> { "puzzle", "user", "stage", "card" };

                User.exp += stage.exp;
                while (State.Master.player.Any(p => p.level == User.level + 1) && User.exp >= State.Master.player.Where(p => p.level <= User.level).Sum(p => p.exp))
                    User.level++;
                var unit = State.Data.unit.First(u => u.idx == User.active_unit);
                foreach (var id in new[] { unit.card_id_1, unit.card_id_2, unit.card_id_3, unit.card_id_4, unit.card_id_5 })
                {
                    var card = State.Data.card.FirstOrDefault(c => c.id == id);
                    if (card == null) continue;
                    RaiseCard(card, CardMaster(card.card_id), stage.card_exp);
                    result.unit.Add(new Proto.PuzzleCard { card = card, base_exp = stage.card_exp });
                }

                var record = State.Data.stage.FirstOrDefault(s => s.stage_id == stage.id);
                if (record == null) State.Data.stage.Add(record = new Dorvatro.Stage { uid = User.uid, stage_id = stage.id });
                var rank = score >= stage.rank_score_s ? RankS : score >= stage.rank_score_a ? 3 : score >= stage.rank_score_b ? 2 : score >= stage.rank_score_c ? 1 : 0;
                Func<long, IEnumerable<Proto.Goods>> rewards = id => State.Master.reward.Where(x => id != 0 && x.id == id).ToList()
                    .Select(x =>
                    {
                        var goods = Grant(x.type, x.reward_id, x.quantity, CardParam(x.card_level, x.card_skill_level, x.property_id), changed);
                        goods.reward_id = x.reward_id;
                        goods.reward_seq_id = x.seq_id;
                        return goods;
                    });
                result.stage_clear_reward.AddRange(rewards(stage.clear_reward_id));
                if (record.status != PuzzleClear) result.stage_first_clear_reward.AddRange(rewards(stage.firstclear_reward_id));
                if (rank == RankS && record.rank < RankS) result.stage_rank_s_reward.AddRange(rewards(stage.rank_s_reward_id));
                result.new_record = score > record.score;
                record.score = Math.Max(record.score, score);
                record.rank = Math.Max(record.rank, rank);
                record.status = PuzzleClear;
                puzzle.status = PuzzleClear;
                puzzle.score = score;
                result.stored_data = StoredPart(changed.ToArray());
                return Proto(result);
            });
        }

        Dorvatro.Puzzle UnderWay(Request r)
        {
            var puzzle = State.Data.puzzle;
            if (puzzle == null || puzzle.status != PuzzleOpen || puzzle.puid != r.Text("puzzle_uniq_id")) throw new Refusal(400, 400, "no such puzzle under way");
            return puzzle;
        }
    }
}
