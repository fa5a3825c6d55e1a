/*
 * Wraps one ranked user together with the ranking they belong to and turns them into display
 * strings for a row. Rank text comes from a localized format, and the player's own row switches to
 * a top-percent label when their rank is beyond the threshold read from master constants.
 */
using Assets.Scripts.Application.Service;
using I2.Loc;
using Proto;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking
{
    public class ScoreRankingUserModel
    {
        private const string PlayerRankInRankConstant = "ranking_shown_in_rank";

        private const string LabelRankingFormatTerm = "LiveLesson/LabelRankingFormat";

        private const string LabelTopPercentTerm = "LiveLesson/LabelTopPercent";

        public Proto.RankUser RankUser { get; private set; }

        public Proto.Ranking Ranking { get; private set; }

        public string Name
        {
            get
            {
                return RankUser.name;
            }
        }

        public long Rank
        {
            get
            {
                return RankUser.rank;
            }
        }

        public string RankText
        {
            get
            {
                string format;
                // If the term has no translation, the rank is shown bare, e.g. rank 12 gives "12".
                if (!LocalizationManager.TryGetTermTranslation(LabelRankingFormatTerm, out format))
                {
                    format = "{0}";
                }
                return string.Format(format, Rank);
            }
        }

        public long Score
        {
            get
            {
                return RankUser.score;
            }
        }

        public string ScoreText
        {
            get
            {
                // Thousands-separated with no decimals, e.g. 1234567 becomes "1,234,567" under a
                // culture that uses commas.
                return string.Format("{0:#,0}", Score);
            }
        }

        public long UserId
        {
            get
            {
                return RankUser.uid;
            }
        }

        public bool IsPlayer
        {
            get
            {
                // Requires Ranking.player to be set; the user counts as the player when the ids
                // match.
                return RankUser.uid == Ranking.player.uid;
            }
        }

        public bool IsPlayerRankIn
        {
            get
            {
                if (!IsPlayer)
                {
                    return false;
                }
                return RankUser.rank <= PlayerRankInRank;
            }
        }

        public long PlayerRankRate
        {
            get
            {
                // Integer division truncates: rank 250 of 10000 total gives 250 * 100 / 10000 = 2.
                // Non-player rows and a zero total give 0.
                if (!IsPlayer || Ranking.total == 0)
                {
                    return 0;
                }
                return RankUser.rank * 100 / Ranking.total;
            }
        }

        public string PlayerRankText
        {
            get
            {
                // Other users, and a player whose rank is within PlayerRankInRank, keep the
                // ordinal rank; only a player ranked further down gets the percentage, e.g.
                // threshold 100 and rank 250 of 10000 gives "Top 2%" with the fallback format.
                if (!IsPlayer || IsPlayerRankIn)
                {
                    return RankText;
                }
                string format;
                if (!LocalizationManager.TryGetTermTranslation(LabelTopPercentTerm, out format))
                {
                    format = "Top {0}%";
                }
                return string.Format(format, PlayerRankRate);
            }
        }

        public static long PlayerRankInRank
        {
            get
            {
                var playerRankInRankConstant = MasterUtil.GetConstantValue(PlayerRankInRankConstant);
                long playerRankInRank;
                // Read from master data on every access; a missing or non-numeric value gives 0,
                // so no positive rank counts as ranked in.
                if (!long.TryParse(playerRankInRankConstant, out playerRankInRank))
                {
                    return 0;
                }

                return playerRankInRank;
            }
        }

        public static ScoreRankingUserModel Create(Proto.RankUser rankUser, Proto.Ranking ranking)
        {
            if (rankUser == null || ranking == null)
            {
                return null;
            }

            var model = new ScoreRankingUserModel
            {
                RankUser = rankUser,
                Ranking = ranking,
            };
            return model;
        }

        protected ScoreRankingUserModel()
        {
        }
    }
}
