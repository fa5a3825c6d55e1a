/*
 * Draws one challenge row: its name, progress text and slider, reward quantity and icon, and time
 * remaining. Done and not-done states switch between two sets of objects. The reward icon is
 * rebuilt through the shared HomeDialogManager texture maker, unless the node already shows the
 * same challenge id.
 */
using System;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Bonus;
using Assets.Scripts.Application.Menu.Icon;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomeChallengeListNode : ScrollListNode
    {
        [SerializeField] private Text textChallengeName;
        [SerializeField] private Text textRemainTime;
        [SerializeField] private Text textAchievement;
        [SerializeField] private Text textAchievementDone;
        [SerializeField] private Text textItemQuantity;
        [SerializeField] private Slider sliderAchievement;
        [SerializeField] private GameObject sliderDone;
        [SerializeField] private UIButton button;
        [SerializeField] private GameObject disableButton;
        [SerializeField] private GameObject doneObj;
        [SerializeField] private GameObject bgObj;
        [SerializeField] private GameObject doneBgObj;
        [SerializeField] private Transform content;

        private RewardIconBase iconController;

        /// <summary>
        /// A tiny positive value that stands in for zero progress when the slider value is
        /// computed.
        /// </summary>
        private const float SLIDER_VALUE_ZERO = 0.000001f;
        private const string Term = "LabelItemNumber";
        private const string remainHourFormatStr = "Home/LabelLastTimeHour";
        private const string remainMinuteFormatStr = "Home/LabelLastTimeMinute";
		
        #region Unity callback

        private void Awake()
        {
            button.onClick.AddListener(SelectNode);
        }

        #endregion

        #region Method
        protected override void UpdateNodeInner(object data)
        {
            var userChallenge = data as UserChallenge;
            var mst = userChallenge.challengeMst;

            textChallengeName.text = userChallenge.GetName();

            var reward = MasterUtil.GetRewardFromId(mst.reward_id);
            if (reward == null)
            {
                Debug.LogErrorFormat("Reward {0} is not in Master", mst.reward_id);
            }

            // Each object pair below is toggled in opposite directions, so only the done or only
            // the not-done visuals are shown. The button is active only when the reward can be
            // claimed.
            var isDone = userChallenge.IsDone();
            textAchievement.gameObject.SetActive(!isDone);
            textAchievementDone.gameObject.SetActive(isDone);
            sliderAchievement.gameObject.SetActive(!isDone);
            sliderDone.SetActive(isDone);
            bgObj.SetActive(!isDone);
            doneBgObj.SetActive(isDone);
            doneObj.SetActive(isDone);
            button.gameObject.SetActive(isDone);
            disableButton.SetActive(!isDone);

            //条件値
            long target = userChallenge.GetTargetValue();

            //進行値(アチーブ内容)
            long value = userChallenge.challengeUser.value == 0L && isDone
                ? target
                : userChallenge.challengeUser.value;
            //進行値が条件値を超えていた時の修正
            if (value > target)
            {
                value = target;
            }
            textAchievement.text = string.Format("{0} / {1}", value, target);
            textAchievementDone.text = string.Format("{0} / {1}", target, target);
            if (!isDone)
            {
                // The mixed conditional makes the result a float, so the division is a float
                // division. Value 5 with target 20 gives 0.25, and value 0 gives a tiny positive
                // value.
                var clampedValue = value == 0L ? SLIDER_VALUE_ZERO : value;
                sliderAchievement.value = clampedValue / target;
            }

            var factory = Factory.Create(reward);
            textItemQuantity.text = GetQuantityText(factory.Params.Quantity);

            //Get残り時間
            SetRemainTime(mst);

            // When an icon exists and Equals finds the data has the same id as currentData, the
            // current icon is kept and the rebuild below is skipped.
            if (iconController != null && this.Equals(data))
            {
                return;
            }

            if (iconController != null)
            {
                // The previous icon is hidden before a new controller takes its place.
                iconController.HidePrevIcon();
            }

            // The icon uses the texture maker that HomeDialogManager creates in its Awake.
            iconController = new RewardIconBase(reward, content, HomeDialogManager.TextureMakerController);

            if (iconController != null)
            {
                onAddContent(Index, iconController);
            }
        }

        /// <summary>
        /// Formats the quantity with the localized "LabelItemNumber" term, or with "X{0}" when the
        /// term is missing. A quantity of 3 gives "X3" with the fallback.
        /// </summary>
        private string GetQuantityText(long quantity)
        {
            string result;
            if (!LocalizationManager.TryGetTermTranslation(Term, out result))
            {
                result = "X{0}";
            }
            return string.Format(result, quantity);
        }

        private void SetRemainTime(Quanonia.Challenge challenge)
        {
            // Starts hidden, so every early return below leaves no remaining time shown.
            textRemainTime.gameObject.SetActive(false);

            DateTime closedDate;
            //パース不能な時はリミットなし扱い
            if (!DateTime.TryParse(challenge.close_date, out closedDate))
            {
                Debug.LogErrorFormat("parse failed a:{0}", challenge.close_date);
                return;
            }
	
	            // A non-daily challenge with an unlimited close date shows no time. A daily
	            // challenge goes on to the reset check.
	            if (challenge.type != ((long)MasterUtil.ChallengeType.Daily) && AppTimeUtil.IsUnlimiteDate(closedDate))
	            {
	                return;
	            }

            TimeSpan remainTime = closedDate - AppTimeUtil.Now;
            if (challenge.type == ((long)MasterUtil.ChallengeType.Daily))
            {
                // A daily challenge counts down to whichever comes first: its close date, or the
                // reset time from AppTimeUtil.Appdate plus one day.
                DateTime resetTime = AppTimeUtil.Appdate(AppTimeUtil.Now, 4).AddDays(1f);
                DateTime minTime = resetTime > closedDate ? closedDate : resetTime;
                remainTime = minTime - AppTimeUtil.Now;
            }

            string formatName = remainHourFormatStr;
            // Hours are floored. Under one hour the minute format is used instead. Example: 2h30m
            // gives 2 hours, and 45m gives 45 minutes.
            int quantity = Mathf.FloorToInt((float)remainTime.TotalHours);
            if (quantity <= 0)
            {
                formatName = remainMinuteFormatStr;
                quantity = Mathf.FloorToInt((float)remainTime.TotalMinutes);
            }

            string format;
            if (!LocalizationManager.TryGetTermTranslation(formatName, out format))
            {
                format = "{0}";
            }
            textRemainTime.text = string.Format(format, quantity);
            textRemainTime.gameObject.SetActive(true);
        }

        /// <summary>
        /// Two nodes are equal when the incoming data is a UserChallenge with the same id as
        /// currentData. When there is no current data, the result is always false.
        /// </summary>
        public override bool Equals(object data)
        {
            if (currentData == null)
            {
                return false;
            }
            if (!(data is UserChallenge))
            {
                return false;
            }

            var userChallenge = data as UserChallenge;
            var current = currentData as UserChallenge;
            return userChallenge.id == current.id;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
