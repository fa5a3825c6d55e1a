/*
 * Fills one ranking row's rank, name and score texts from a ScoreRankingUserModel and hides the
 * row when cleared; ScoreRankingController uses it both for list rows and for the player's own
 * row.
 */
using Proto;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking
{
    public class ScoreRankingUserController : MonoBehaviour
    {
        [SerializeField]
        private Text rankText;

        [SerializeField]
        private Text nameText;

        [SerializeField]
        private Text scoreText;

        /// <summary>
        /// Set on the player's own row so it shows PlayerRankText, which can be a top-percent
        /// label, instead of the plain rank.
        /// </summary>
        [SerializeField]
        private bool isPlayerRank;

        public Text RankText
        {
            get
            {
                return rankText;
            }
        }

        public Text NameText
        {
            get
            {
                return nameText;
            }
        }

        public Text ScoreText
        {
            get
            {
                return scoreText;
            }
        }

        public bool IsPlayerRank
        {
            get
            {
                return isPlayerRank;
            }
        }

        public ScoreRankingUserModel UserModel { get; private set; }

        public void Initialize(ScoreRankingUserModel userModel)
        {
            // Clearing first means no text from an earlier user survives when this one is shown.
            Clear();

            UserModel = userModel;

            // A null model, as Create returns for a missing user or ranking, leaves the row
            // cleared and hidden.
            if (UserModel == null)
            {
                return;
            }

            if (IsPlayerRank)
            {
                RankText.text = UserModel.PlayerRankText;
            }
            else
            {
                RankText.text = UserModel.RankText;
            }
            NameText.text = UserModel.Name;
            ScoreText.text = UserModel.ScoreText;

            gameObject.SetActive(true);
        }

        public void Clear()
        {
            RankText.text = string.Empty;
            NameText.text = string.Empty;
            ScoreText.text = string.Empty;

            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
