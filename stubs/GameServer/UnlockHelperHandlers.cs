// Stand-in for the game's API server: a stage opened for the user once its unlock holds as the game
// reads it (MasterUtil.IsStageUnlock: the stage before it cleared, and its secret condition met), a
// unit filled with the user's cards of the highest score, the leader's place first, and the guest of
// the puzzle or encore under way recorded as used.
using System;
using System.Linq;

namespace Stubs
{
    public sealed partial class GameServer
    {
        /// <summary>A secret stage's unlock types: a rank on the stage before it, a member's dear points, a rank on every normal stage of its chapter.</summary>
        const long SecretByStage = 1, SecretByDearPoint = 2, SecretByAllStages = 3;

        void AddUnlockHelperRoutes()
        {
            // Opened: the user's record of the stage, open (one already there stays as it is).
            Add("POST puzzle/unlock", r =>
            {
                var stage = State.Master.stage.FirstOrDefault(s => s.id == r.Long("stage_id")) ?? throw new Refusal(400, 400, "no such stage: " + r.Text("stage_id"));
                if (!Unlocked(stage)) throw new Refusal(400, 400, "stage still locked: " + stage.id);
                if (!State.Data.stage.Any(s => s.stage_id == stage.id)) State.Data.stage.Add(new Dorvatro.Stage { uid = User.uid, stage_id = stage.id, status = PuzzleOpen });
                return Changed("stage");
            });
            // The leader's place (the centre) takes the best card, then the places beside it, then the ends.
            Add("POST unit/auto", r =>
            {
                var best = State.Data.card.OrderByDescending(c => Score(CardMaster(c.card_id), c.level)).Select(c => c.id).ToList();
                return SetUnit(r.Long("uidx"), new[] { 3, 1, 0, 2, 4 }.Select(n => n < best.Count ? best[n] : 0).ToArray());
            });
            Add("POST puzzle/helper/use", r =>
            {
                UnderWay(r).helper_use = 1;
                return Changed("puzzle");
            });
            Add("POST encore/helper/use", r =>
            {
                var encore = State.Data.encore_puzzle.FirstOrDefault(e => e.puid == r.Text("puzzle_uniq_id") && e.status == EncorePlay)
                    ?? throw new Refusal(400, 400, "no such encore under way: " + r.Text("puzzle_uniq_id"));
                encore.helper_use = 1;
                return Changed("encore_puzzle");
            });
        }

        bool Unlocked(Quanonia.Stage stage)
        {
            Func<long, Dorvatro.Stage> record = id => State.Data.stage.FirstOrDefault(s => s.stage_id == id) ?? new Dorvatro.Stage();
            if (stage.unlock_stage_id != 0 && record(stage.unlock_stage_id).status < PuzzleClear) return false;
            var condition = stage.secret_unlock_condition;
            switch (stage.secret_unlock_type)
            {
                case SecretByStage:
                    return record(stage.unlock_stage_id).rank >= condition;
                case SecretByDearPoint:
                    var member = stage.secret_member_id != 0 ? stage.secret_member_id : User.oshimen_id;
                    return (State.Data.member.FirstOrDefault(m => m.member_id == member)?.dearpoint ?? 0) >= condition;
                case SecretByAllStages:
                    return State.Master.stage.Where(s => s.chapter_id == stage.chapter_id && s.type == 0).All(s => record(s.id).status >= PuzzleClear && record(s.id).rank >= condition);
                default:
                    return true;
            }
        }
    }
}
