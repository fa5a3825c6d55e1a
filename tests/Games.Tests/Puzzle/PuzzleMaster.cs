using System;
using System.Linq;
using Stubs;

namespace Games.Tests.Puzzle
{
    // The master rows of one stage of one puzzle round, in a chapter of a quest, added to what the
    // server stand-in sends: the continue constants the game reads, the card's score and
    // active skill (a column pop).
    static class PuzzleMaster
    {
        public const long StageId = 101, PuzzleId = 201, PopRatioId = 301, SkillId = 401;

        public static Quanonia.Puzzle Add(GameState state, long limitCount = 20, long missionType = 1, long missionValue = 500, long invokeCount = 50, long tutorial = 0)
        {
            var all = state.Master;
            all.stage.Add(new Quanonia.Stage
            {
                id = StageId, name = "stage", chapter_id = 1, tutorial = tutorial,
                rank_score_s = 30000, rank_score_a = 20000, rank_score_b = 10000, rank_score_c = 5000,
                open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59", open_time = "00:00:00", close_time = "00:00:00",
            });
            all.chapter.Add(new Quanonia.Chapter { id = 1, name = "chapter", quest_id = 1, publish_date = "2000-01-01 00:00:00", open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59", unlock_chapter_ids = "0" });
            all.quest.Add(new Quanonia.Quest { id = 1, name = "quest" });
            var puzzle = new Quanonia.Puzzle { id = PuzzleId, limit_type = 0, limit_count = limitCount };
            puzzle.mission_list.Add(new Quanonia.Mission { mission_type = missionType, mission_value = missionValue });
            all.puzzle.Add(puzzle);
            all.round.Add(new Quanonia.Round { id = 1, stage_id = StageId, puzzle_id = PuzzleId, popratio_id = PopRatioId, background = 1, profile = 1, bgm = "bgm" });
            all.pop_ratio.Add(new Quanonia.PopRatio { id = PopRatioId, red = 100, green = 100, blue = 100, yellow = 100, purple = 100, normal = 100 });
            string[][] constants =
            {
                new[] { "continue_count", "5" }, new[] { "continue_time", "10" }, new[] { "shuffle_count", "10" }, new[] { "helpguide_time", "5" },
            };
            long id = all.constant.Max(c => c.id);
            all.constant.AddRange(constants.Select(c => new Quanonia.Constant
            {
                id = ++id, key = c[0], value = c[1], priority = 1,
                open_date = "2000-01-01 00:00:00", close_date = "2099-12-31 23:59:59", open_time = "00:00:00", close_time = "00:00:00",
            }));
            var property = all.card_property.First(p => p.card_id == MasterData.CardId);
            property.min_score = 100;
            property.max_score = 100;
            property.socre_coefficient = 1;
            property.active_skill_id = SkillId;
            all.active_skill.Add(new Quanonia.ActiveSkill { id = SkillId, level = 1, name = "skill", invoke_count = invokeCount, skill_type = 0, area_type = 0, erase_score = 100 });
            return puzzle;
        }

        public const long Feature = 7400, EncoreId = 1;

        /// <summary>
        /// An event open now, which Add's quest belongs to, with an encore of Add's stage that lasts
        /// an hour from its appearance, and the user's encore puzzle of it in this status, appeared
        /// at this time (now if none); gives the encore's master row.
        /// </summary>
        public static Quanonia.Encore AddEncore(GameState state, long status = 1, string appearedAt = null)
        {
            var all = state.Master;
            all.feature.Add(new Quanonia.Feature { id = Feature, open_date = Menus2.MenusWorld.Past, start_date = Menus2.MenusWorld.Past, end_date = Menus2.MenusWorld.Future, close_date = Menus2.MenusWorld.Future });
            all.quest.Single(q => q.id == 1).feature_id = Feature;
            var encore = new Quanonia.Encore { id = EncoreId, feature_id = Feature, name = "encore", appearance_time = 3600 };
            all.encore.Add(encore);
            all.encore_stage.Add(new Quanonia.EncoreStage { id = StageId, encore_id = EncoreId, rank_score_s = 30000, rank_score_a = 20000, rank_score_b = 10000, rank_score_c = 5000 });
            state.Data.encore_puzzle.Add(new Dorvatro.EncorePuzzle { uid = state.Data.user.uid, feature_id = Feature, puid = "encore", status = status, streak = 1,
                appear_stage_id = StageId, encore_stage_id = StageId, appeared_at = appearedAt ?? GameServer.Now(state.Clock) });
            return encore;
        }

        /// <summary>
        /// A fixed board of the small size: one cell a valid slot (columns 1 to 7, rows 0 to 7, less
        /// the four corners), in the order the grid visits them (column by column, rows rising),
        /// given by cell(x, y) as (colour, cell type, param1).
        /// </summary>
        public static void Board(Quanonia.Puzzle puzzle, Func<int, int, long[]> cell)
        {
            for (int x = 1; x < 8; x++)
            {
                for (int y = 0; y < 8; y++)
                {
                    if ((x == 1 || x == 7) && (y == 0 || y == 7))
                    {
                        continue;
                    }
                    var c = cell(x, y);
                    puzzle.cell_list.Add(new Quanonia.CellInfo { color_type = c[0], cell_type = c[1], param1 = c[2] });
                }
            }
        }
    }
}
