/*
 * Draws one present row from a Pmisc.Present: name, description, quantity, time until expiry and a
 * reward icon. The icon comes from a Quanonia.Reward built from the present's fields and the
 * shared HomeDialogManager texture maker. The icon is rebuilt only when no icon exists or the node
 * now shows a different present id.
 */
using Assets.Scripts.Application.Menu.Icon;
using Assets.Scripts.Application.UI;
using I2.Loc;
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.Bonus;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;

namespace Assets.Scripts.Application.Menu.Home.Dialog
{
    public class HomeDialogPresentNode : ScrollListNode
    {
        [SerializeField]
        private Text textItemName;
        [SerializeField]
        private Text textItemDescription;
        [SerializeField]
        private Text textItemQuantity;
        [SerializeField]
        private Text textLimitTime;
        [SerializeField]
        private Button button;
        [SerializeField]
        private Transform content;
        private RewardIconBase iconController;
        private const string Term = "LabelItemNumber";
        private const string TermLimitDay = "LabelPresentLimitDay";
        private const string TermLimitHour = "LabelPresentLimitHour";
        private const string TermLimitMinute = "LabelPresentLimitMinute";

        #region Unity callback

        private void Awake()
        {
            button.onClick.AddListener(SelectNode);
        }

        #endregion

        #region Method

        protected override void UpdateNodeInner(object data)
        {
            var present = data as Pmisc.Present;
            var factory = Factory.Create(present);
            textItemName.text = factory.GetName();
            // Each space in the message is replaced by an underscore wrapped in a white rich-text
            // color tag.
            textItemDescription.text = present.message.Replace(" ", "<color=white>_</color>");
            textItemQuantity.text =GetQuantityText(factory.Params.Quantity);
            textLimitTime.text = GetRemainTime(present.expire_date);

			// The existing icon is kept when Equals finds the same present id as currentData. The
			// text fields above are still refreshed every time.
			if (iconController != null && this.Equals (data)) {
				return;
			}

			// A reward record is put together from the present's fields, using the factory's
			// quantity, because the icon controller takes a Quanonia.Reward.
			Quanonia.Reward reward = new Quanonia.Reward ();
			reward.reward_id = present.reward_id;
			reward.type = present.reward_type;
			reward.card_level = present.card_level;
			reward.card_skill_level = present.card_skill_level;
			reward.quantity = factory.Params.Quantity;

            if (iconController != null)
            {
                iconController.HidePrevIcon();
            }

			iconController = new RewardIconBase(reward, content, HomeDialogManager.TextureMakerController);

            if (iconController != null)
            {
                onAddContent(Index, iconController);
            }
        }
        /// <summary>
        /// Uses the localized "LabelItemNumber" term, or "X{0}" when it is missing.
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

        /// <summary>
        /// Returns an empty string when the expiry date cannot be parsed.
        /// </summary>
        private string GetRemainTime(string expireDate)
        {
            DateTime expireTime;
            if (!DateTime.TryParse(expireDate, out expireTime))
            {
                Debug.LogErrorFormat("parse failed a:{0}", expireDate);
                return string.Empty;
            }
            var remainTime = expireTime - AppTimeUtil.Now;

            double quantity = 0;
            string format = TermLimitMinute;
            // The largest nonzero unit is chosen. Example: 1 day 5 hours gives 1 with the day
            // term, 3h20m gives 3 with the hour term, and 20 minutes gives 20 with the minute
            // term.
            if (remainTime.Days > 0)
            {
                quantity = remainTime.Days;
                format = TermLimitDay;
            }
            else if (remainTime.Hours > 0)
            {
                quantity = remainTime.Hours;
                format = TermLimitHour;
            }
            else if (remainTime.Minutes > 0)
            {
                quantity = remainTime.Minutes;
            }
            else
            {
                // Less than a minute left, or an expiry already passed, always shows 1 with the
                // minute term.
                quantity = 1;
            }
            string result;
            if (!LocalizationManager.TryGetTermTranslation(format, out result))
            {
                result = "{0}";
            }
            return string.Format(result, quantity);
        }

        /// <summary>
        /// Nodes match on present id. The result is false when there is no current data or the data
        /// is not a Pmisc.Present.
        /// </summary>
        public override bool Equals(object data)
        {
            if (currentData == null)
            {
                return false;
            }
            if (!(data is Pmisc.Present))
            {
                return false;
            }

            var present = data as Pmisc.Present;
            var current = currentData as Pmisc.Present;
            return present.id == current.id;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
