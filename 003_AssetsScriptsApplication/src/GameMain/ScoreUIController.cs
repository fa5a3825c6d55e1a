/*
 * Draws the stage score gauge. Initialize scales a slider to the top rank score and places the A
 * to D rank markers along the gauge in proportion. UpdateScore tweens the slider to the current
 * GameProgress score, prints the score and recolors the gauge by rank band. Both methods return
 * early when there is no stage info or test mode is on.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class ScoreUIController : MonoBehaviour
    {
        [SerializeField]
        Image gauge;
        [SerializeField]
        Slider slider;
        [SerializeField]
        RectTransform rankA;
        [SerializeField]
        RectTransform rankB;
        [SerializeField]
        RectTransform rankC;
        [SerializeField]
        RectTransform rankD;
        [SerializeField]
        RectTransform gaugeStartTransform;
        [SerializeField]
        RectTransform gaugeEndTransform;
        [SerializeField]
        Text scoreText;
        [SerializeField]
        Color[] gaugeColors;

        public void Initialize()
        {
            if (Assets.Scripts.Application.DesignPattern.Singleton<GameManager>.Instance.GameStageInfo == null ||
                Assets.Scripts.Application.DesignPattern.Singleton<GameManager>.Instance.GameStageInfo.IsTestMode)
            {
                return;
            }

            var stage = GameMainManager.GetInstance().StageManager.Stage;
            slider.minValue = 0.0f;
            // The slider's full length equals rank_score_s, so a higher score just pins the slider
            // at its maximum.
            slider.maxValue = (float)stage.rank_score_s;

            Vector2 start = gaugeStartTransform.anchoredPosition;
            Vector2 end = gaugeEndTransform.anchoredPosition;

            // Each marker sits at its threshold's fraction of the S score between the start and
            // end anchors, e.g. A at 8,000 of 10,000 lands 80% of the way along. Lerp clamps the
            // fraction to 0..1.
            rankA.anchoredPosition = Vector2.Lerp(start, end, (float)stage.rank_score_a / (float)stage.rank_score_s);
            rankB.anchoredPosition = Vector2.Lerp(start, end, (float)stage.rank_score_b / (float)stage.rank_score_s);
            rankC.anchoredPosition = Vector2.Lerp(start, end, (float)stage.rank_score_c / (float)stage.rank_score_s);
            rankD.anchoredPosition = Vector2.Lerp(start, end, (float)stage.rank_score_d / (float)stage.rank_score_s);

            UpdateScore();
            // UpdateScore enables the gauge, so it is switched off again here and stays hidden
            // until the next UpdateScore.
            gauge.enabled = false;
        }

        public void UpdateScore()
        {
            // Enabled before the guard, so the gauge shows even when the method returns early.
            gauge.enabled = true;
            var progress = GameMainManager.GetInstance().StageManager.GameProgress;
            var score = progress.Score;
            if (Assets.Scripts.Application.DesignPattern.Singleton<GameManager>.Instance.GameStageInfo == null ||
                Assets.Scripts.Application.DesignPattern.Singleton<GameManager>.Instance.GameStageInfo.IsTestMode
                || GameMainManager.GetInstance().StageManager.Stage == null)
            {
                return;
            }
            slider.DOValue((float)score, 0.30f);
            scoreText.text = score.ToString("#,0");
            UpdateGaugeColor();
        }

        public void UpdateGaugeColor()
        {
            var stage = GameMainManager.GetInstance().StageManager.Stage;
            var progress = GameMainManager.GetInstance().StageManager.GameProgress;
            int score = progress.Score;
            // Picks the first band the score is below, assuming the thresholds rise d < c < b < a
            // < s. E.g. d 1,000, c 2,000 and score 1,500 select gaugeColors[1]. gaugeColors needs
            // five entries, and a score at or above rank_score_s starts no tween, which leaves the
            // previous color.
            if (score < stage.rank_score_d)
            {
                gauge.DOColor(gaugeColors[0], 0.3f);
            }
            else if (score < stage.rank_score_c)
            {
                gauge.DOColor(gaugeColors[1], 0.3f);
            }
            else if (score < stage.rank_score_b)
            {
                gauge.DOColor(gaugeColors[2], 0.3f);
            }
            else if (score < stage.rank_score_a)
            {
                gauge.DOColor(gaugeColors[3], 0.3f);
            }
            else if (score < stage.rank_score_s)
            {
                gauge.DOColor(gaugeColors[4], 0.3f);
            }
        }
    }
}
