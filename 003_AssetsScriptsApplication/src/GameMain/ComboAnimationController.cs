/*
 * Shows a combo count as digit sprites, plays a combo animation at a set pace, adds to a running
 * combo score shown as text, and plays a combo sound. A caller resets the total with
 * InitializeComboScore and calls ShowCombo for each combo. It can wait on WaitCurrentAnimation,
 * then hides the score with OnCompleteComboRoutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// コンボ演出を管理する
    /// </summary>
    public class ComboAnimationController : MonoBehaviour
    {
        [SerializeField]
        Animation anim;

        [SerializeField]
        Sprite[] comboCountSprite;

        [SerializeField]
        Image[] comboCount;

        [SerializeField]
        Text scoreText;

        [SerializeField]
        Text addedScoreText;

        int comboScore;
        string currentClipName = string.Empty;

        /// <summary>
        /// Rewinds the clip to its start before playing, so a repeated combo restarts instead of
        /// continuing from where it was.
        /// </summary>
        void PlayAnimation(string name, float speed = 1f)
        {
            currentClipName = name;

            anim[currentClipName].time = 0f;
            anim[currentClipName].speed = speed;
            anim.Play(currentClipName);
        }

        /// <summary>
        /// コンボ演出の完了を待つ
        /// </summary>
        public IEnumerator WaitCurrentAnimation()
        {
            // Checks at the end of each frame until the Animation component is no longer playing
            // any clip.
            while (anim.isPlaying)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }
        }

        /// <summary>
        /// コンボ演出を開始する
        /// </summary>
        public void ShowCombo(int count, int score, float duration)
        {
            // Counts of ten or more use two digit images: for 23, the tens slot comboCount[1] gets
            // sprite 2 and comboCount[0] gets sprite 3.
            if (count >= 10)
            {
                comboCount[1].sprite = comboCountSprite[count / 10];
                comboCount[0].sprite = comboCountSprite[count % 10];
                // Speed is the inverse of ComboWait, so a ComboWait of 0.5 plays the clip at speed
                // 2.
                PlayAnimation("Combo2", 1f / GameMainManager.GetInstance().animationDurationList.ComboWait);
            }
            else
            {
                comboCount[0].sprite = comboCountSprite[count];
                PlayAnimation("Combo1", 1f / GameMainManager.GetInstance().animationDurationList.ComboWait);
            }

            ApplyComboScore(score, duration);
            GameMainManager.GetInstance().GameMainAudioManager.PlayComboSE(count);
        }

        public void InitializeComboScore()
        {
            comboScore = 0;
        }

        void ApplyComboScore(int score, float duration = 0.2f)
        {
            // Adds to the total kept across combos until InitializeComboScore resets it; the
            // format groups thousands, so 12345 shows as 12,345 where commas group digits.
            var comboScore = this.comboScore + score;

            scoreText.text = comboScore.ToString("#,0");
            scoreText.gameObject.SetActive(true);

            this.comboScore = comboScore;
        }

        /// <summary>
        /// コンボ演出の完了時に行われる処理
        /// </summary>
        public void OnCompleteComboRoutine()
        {
            scoreText.gameObject.SetActive(false);
        }
    }
}
