/*
 * Shows the remaining taps or seconds for a stage. Initialize picks the tap icon or the clock icon
 * from the stage's limit type and seeds currentCount from the progress. UpdateTime and UpdateCount
 * refresh the value from GameProgress and ask countAnimationController for a warning pop. The two
 * bonus methods count the label down locally, by one tap or by a configured number of seconds. The
 * label always shows currentCount rounded up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    public class RemainTurnInidicatorController : MonoBehaviour
    {
        [SerializeField]
        Image countImage;
        [SerializeField]
        Image timeImage;
        [SerializeField]
        Text label;
        [SerializeField]
        RemainCountAnimationController countAnimationController;

        /// <summary>
        /// Remaining taps or seconds as displayed. It is a float so that fractional seconds round
        /// up on screen, e.g. 4.2 shows as 5.
        /// </summary>
        float currentCount;
        /// <summary>
        /// Seconds that trigger a warning. UpdateTime removes each value once it fires, so each one
        /// fires at most once per component instance.
        /// </summary>
        List<int> noticeTimeList = new List<int>() { 10, 20, 30 };
        // Use this for initialization
        public void Initialize()
        {
            var progress = GameMainManager.GetInstance().StageManager.GameProgress;

            // Seeded from RemainTapCount even on time-limited stages; the first UpdateTime call
            // replaces it.
            currentCount = progress.RemainTapCount;

            countImage.gameObject.SetActive(GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT);
            timeImage.gameObject.SetActive(GameMainManager.GetInstance().StageManager.CurrentLimitType != LimitType.POKECOUNT);

            label.text = Mathf.CeilToInt(currentCount).ToString();
        }
        public void DeclineTapAtBonus()
        {
            currentCount = Mathf.Max(currentCount - 1, 0);
            label.text = Mathf.CeilToInt(currentCount).ToString();
        }
        public void DelineTimeAtBonus()
        {
            // The amount comes from the "clearbonus_bom" constant, with 3 passed as the second
            // argument, and the result is clamped at zero.
            var declineSecond = MasterUtil.GetConstantValue<int>("clearbonus_bom", 3);
            currentCount = Mathf.Max(currentCount - declineSecond, 0);
            label.text = Mathf.CeilToInt(currentCount).ToString();
        }
        public void UpdateTime()
        {
            currentCount = Mathf.Max(GameMainManager.GetInstance().StageManager.GameProgress.RemainTime, 0);
            // Rounded up so that 19.2 seconds counts as 20 and matches the notice value.
            int desCount = Mathf.CeilToInt(currentCount);

            if (noticeTimeList.Contains(desCount))
            {
                noticeTimeList.Remove(desCount);
                countAnimationController.ShowRemainCountIndicator(desCount);
            }
            label.text = desCount.ToString();
        }
        public void UpdateCount()
        {
            currentCount = GameMainManager.GetInstance().StageManager.GameProgress.RemainTapCount;

            // Unlike UpdateTime, nothing is consumed here, so every update with 1 to 5 taps left
            // shows the indicator again, and zero shows none.
            if (currentCount <= 5 && currentCount > 0)
            {
                countAnimationController.ShowRemainCountIndicator(Mathf.CeilToInt(currentCount));
            }
            label.text = Mathf.CeilToInt(currentCount).ToString();

        }

    }
}
