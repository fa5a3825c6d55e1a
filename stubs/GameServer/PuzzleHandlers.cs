// Stand-in for the game's API server, the puzzle's side: a stage started (the user's puzzle record,
// open, under a new id, and the guest chosen among the other players; its stories before the puzzle
// unlocked, those after it on its clear), continued (for a ticket or
// coins), given up (closed, failed) or resumed (its retries counted), and cleared; an encore the
// user holds (in an event open now) started, for the event's boost items it is played with, and
// cleared. A clear posts the score of the started puzzle or encore only; it gives the stage's (the
// encore's) exp to the player (levels from the player master) and its card exp to the unit's cards
// (levels from their growth rows, up to their max level; the reply lists the unit's cards), its clear
// rewards, its first-clear rewards the first time, its rank-S rewards the first time the score
// reaches rank S, and keeps the stage's (the encore's) best score and rank. The reply holds the level
// and exp from before, and the changed data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>The user's puzzle and stage status: open, cleared, failed. The ranks D to S are 1 to 5. An item master's type of a continue ticket.</summary>
        const long PuzzleOpen = 1, PuzzleClear = 2, PuzzleFailed = 3, RankS = 5, ContinueTicket = 4;
        /// <summary>An encore puzzle's status: appeared, under way, cleared. The item type of an event's boost items.</summary>
        const long EncoreOpen = 1, EncorePlay = 2, EncoreClear = 3, EncoreBoostItem = 36;
        /// <summary>The reasons a puzzle is given up for, as the game sends them.</summary>
        static readonly string[] FailReasons = { "nocontinue", "retire", "retryretire", "started", "tutorial", "other" };

        void AddPuzzleRoutes()
        {
            Add("POST puzzle/start", r =>
            {
                var stage = State.Master.stage.FirstOrDefault(s => s.id == r.Long("stage_id")) ?? throw new Refusal(400, 400, "no such stage: " + r.Text("stage_id"));
                State.Data.puzzle = new Dorvatro.Puzzle
                {
                    uid = User.uid, puid = Guid.NewGuid().ToString("N"), status = PuzzleOpen, stage_id = stage.id,
                    helper_uid = r.Long("helper_uid"), started_at = Now(),
                };
                User.active_unit = r.Long("unit_idx");
                UnlockStories(stage.id, StoryBefore);
                return Proto(new Proto.PuzzleStart { stored_data = StoredPart("puzzle", "user", "story"), helper = Helper(r.Long("helper_uid")) });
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
            Add("POST puzzle/fail", r =>
            {
                var puzzle = UnderWay(r);
                if (!FailReasons.Contains(r.Text("reason"))) throw new Refusal(400, 400, "no such reason: " + r.Text("reason"));
                puzzle.status = PuzzleFailed;
                return Changed("puzzle");
            });
            // The open puzzle resumed as it was started, with its guest.
            Add("POST puzzle/retry", r =>
            {
                var puzzle = UnderWay(r);
                puzzle.retry_count++;
                return Proto(new Proto.PuzzleStart { stored_data = StoredPart("puzzle", "user"), helper = Helper(puzzle.helper_uid) });
            });
            Add("POST puzzle/clear", r =>
            {
                var puzzle = UnderWay(r);
                var stage = State.Master.stage.First(s => s.id == puzzle.stage_id);
                var score = r.Long("score");
                var changed = new HashSet<string> { "puzzle", "stage", "story" };
                var result = Cleared(score, stage.exp, stage.card_exp, changed);
                UnlockStories(stage.id, StoryAfter);

                var record = State.Data.stage.FirstOrDefault(s => s.stage_id == stage.id);
                if (record == null) State.Data.stage.Add(record = new Dorvatro.Stage { uid = User.uid, stage_id = stage.id });
                var rank = Rank(score, stage.rank_score_s, stage.rank_score_a, stage.rank_score_b, stage.rank_score_c, stage.rank_score_d);
                result.stage_clear_reward.AddRange(StageRewards(stage.clear_reward_id, changed));
                if (record.status != PuzzleClear) result.stage_first_clear_reward.AddRange(StageRewards(stage.firstclear_reward_id, changed));
                if (rank == RankS && record.rank < RankS) result.stage_rank_s_reward.AddRange(StageRewards(stage.rank_s_reward_id, changed));
                result.new_record = score > record.score;
                record.score = Math.Max(record.score, score);
                record.rank = Math.Max(record.rank, rank);
                record.status = PuzzleClear;
                puzzle.status = PuzzleClear;
                puzzle.score = score;
                result.stored_data = StoredPart(changed.ToArray());
                return Proto(result);
            });

            Add("POST encore/start", r =>
            {
                var encore = Encore(r, EncoreOpen);
                var boosts = r.Long("item_cnt");
                var changed = new HashSet<string> { "encore_puzzle", "user" };
                if (boosts > 0)
                {
                    var boost = State.Master.item.FirstOrDefault(i => i.type == EncoreBoostItem && i.feature_id == encore.feature_id) ?? throw new Refusal(400, 400, "no boost item");
                    Held(boost.id, boosts, out _).quantity -= boosts;
                    changed.Add("item");
                }
                encore.status = EncorePlay;
                encore.helper_uid = r.Long("helper_uid");
                encore.boost_item_use_cnt = boosts;
                encore.started_at = Now();
                User.active_unit = r.Long("unit_idx");
                return Proto(new Proto.PuzzleStart { stored_data = StoredPart(changed.ToArray()), helper = Helper(encore.helper_uid) });
            });
            // The user's record of the encore keeps its best score and rank; the reply's event result
            // names the encore and its stage, and holds its rewards.
            Add("POST encore/clear", r =>
            {
                var encore = Encore(r, EncorePlay);
                var stage = State.Master.encore_stage.First(s => s.id == encore.encore_stage_id);
                var master = State.Master.encore.First(e => e.id == stage.encore_id);
                var score = r.Long("score");
                var changed = new HashSet<string> { "encore_puzzle", "encore" };
                var result = Cleared(score, master.exp, master.card_exp, changed);

                var record = State.Data.encore.FirstOrDefault(e => e.encore_id == master.id);
                if (record == null) State.Data.encore.Add(record = new Dorvatro.Encore { uid = User.uid, encore_id = master.id, feature_id = encore.feature_id });
                var rank = Rank(score, stage.rank_score_s, stage.rank_score_a, stage.rank_score_b, stage.rank_score_c, stage.rank_score_d);
                var outcome = result.event_result = new Proto.EventPuzzleResult { encore_id = master.id, encore_stage_id = stage.id };
                outcome.encore_clear_reward.AddRange(StageRewards(master.clear_reward_id, changed));
                if (record.status != EncoreClear) outcome.encore_first_clear_reward.AddRange(StageRewards(master.firstclear_reward_id, changed));
                if (rank == RankS && record.rank < RankS) outcome.encore_rank_s_reward.AddRange(StageRewards(master.rank_s_reward_id, changed));
                result.new_record = score > record.score;
                record.score = Math.Max(record.score, score);
                record.rank = Math.Max(record.rank, rank);
                record.status = EncoreClear;
                encore.status = EncoreClear;
                encore.score = score;
                result.stored_data = StoredPart(changed.ToArray());
                return Proto(result);
            });
        }

        /// <summary>The types of a stage's stories before and after its puzzle.</summary>
        const long StoryBefore = 4, StoryAfter = 5;

        /// <summary>A stage's stories of this type unlocked for the user (unread) as its puzzle starts or is cleared.</summary>
        void UnlockStories(long stageId, long storyType)
        {
            foreach (var story in State.Master.story.Where(s => s.story_type == storyType && s.target_id == stageId && !State.Data.story.Any(u => u.story_id == s.id)).ToList())
                State.Data.story.Add(new Dorvatro.Story { uid = User.uid, story_id = story.id, status = 1 });
        }

        Dorvatro.Puzzle UnderWay(Request r)
        {
            var puzzle = State.Data.puzzle;
            if (puzzle == null || puzzle.status != PuzzleOpen || puzzle.puid != r.Text("puzzle_uniq_id")) throw new Refusal(400, 400, "no such puzzle under way");
            return puzzle;
        }

        /// <summary>The user's encore puzzle of the id and event posted, in the status given, in an event open now (unless open is false).</summary>
        Dorvatro.EncorePuzzle Encore(Request r, long status, bool open = true)
        {
            var encore = State.Data.encore_puzzle.FirstOrDefault(e => e.puid == r.Text("puzzle_uniq_id") && e.feature_id == r.Long("feature_id") && e.status == status)
                ?? throw new Refusal(400, 400, "no such encore: " + r.Text("puzzle_uniq_id"));
            if (open) OpenFeature(encore.feature_id);
            return encore;
        }

        /// <summary>The guest of a puzzle: another player, or none.</summary>
        Proto.ListUser Helper(long uid)
        {
            return State.OtherUsers.FirstOrDefault(u => u.uid == uid);
        }

        /// <summary>A clear's result: the player's exp and levels, the unit's cards' exp and levels, the score.</summary>
        Proto.PuzzleResult Cleared(long score, long exp, long cardExp, ISet<string> changed)
        {
            var result = new Proto.PuzzleResult { score = score, player_level = User.level, player_exp = User.exp };
            changed.UnionWith(new[] { "user", "card" });
            User.exp += exp;
            while (State.Master.player.Any(p => p.level == User.level + 1) && User.exp >= State.Master.player.Where(p => p.level <= User.level).Sum(p => p.exp))
                User.level++;
            var unit = State.Data.unit.First(u => u.idx == User.active_unit);
            foreach (var id in new[] { unit.card_id_1, unit.card_id_2, unit.card_id_3, unit.card_id_4, unit.card_id_5 })
            {
                var card = State.Data.card.FirstOrDefault(c => c.id == id);
                if (card == null) continue;
                RaiseCard(card, CardMaster(card.card_id), cardExp);
                result.unit.Add(new Proto.PuzzleCard { card = card, base_exp = cardExp });
            }
            return result;
        }

        /// <summary>A clear's rank as the live lesson reads a stage's or encore's record: D 1 to S 5, 0 below D.</summary>
        static long Rank(long score, long s, long a, long b, long c, long d)
        {
            return score >= s ? RankS : score >= a ? 4 : score >= b ? 3 : score >= c ? 2 : score >= d ? 1 : 0;
        }

        /// <summary>The rows of a stage's reward (none for id 0), each granted.</summary>
        IEnumerable<Proto.Goods> StageRewards(long id, ISet<string> changed)
        {
            return State.Master.reward.Where(x => id != 0 && x.id == id).ToList().Select(x =>
            {
                var goods = Grant(x.type, x.reward_id, x.quantity, CardParam(x.card_level, x.card_skill_level, x.property_id), changed);
                goods.reward_id = x.reward_id;
                goods.reward_seq_id = x.seq_id;
                return goods;
            }).ToList();
        }
    }
}
