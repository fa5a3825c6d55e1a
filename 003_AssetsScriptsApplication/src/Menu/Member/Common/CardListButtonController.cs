/*
 * A sort/filter button bar for card lists, extended with two confirm buttons and a count of owned
 * cards. Each confirm button is a pair of UIButtons, a normal one and an inverted one, and only
 * one of the pair is visible, depending on a condition. InitializeConfirm shows either the plain
 * pair or the cost pair and hides the other. The counter shows the owned count, or the owned count
 * over the maximum when that constant is set in the master data.
 */
namespace Assets.Scripts.Application.Menu.Member.Common {
    using UnityEngine;
    using Scripts.Application.UI;
    using Scripts.Application.Menu.Common;

    public class CardListButtonController : SortFilterButtonController {

        public ConfirmButton Confrm;
        public CostConfirmButton CostConfrm;

        public CardCounter CardCount;

        /// <summary>
        /// When isConfrm is true the plain confirm pair is used; when it is false the cost pair is
        /// used. The condition chooses between the normal and inverted button of whichever pair is
        /// used.
        /// </summary>
        public void InitializeConfirm(bool isConfrm, bool condition)
        {
            if (isConfrm)
            {
                Confrm.UpdateCondition(condition);
                CostConfrm.Deactive();
            }
            else
            {
                Confrm.Deactive();
                CostConfrm.UpdateCondition(condition);
            }
        }

        /// <summary>
        /// Only forwards to the base sort/filter initialization.
        /// </summary>
        public override void OnInitailize(SortFilterData.SaveData data, System.Action<SortFilterData.SaveData> sortAction) {
            base.OnInitailize(data,  sortAction);
        }

        // リストカードボタンコントローラ内カード所持数設定
        public void SetCardCount(int num)
        {
            CardCount.SetCardNum(num);
        }

        #region ConfirmButton
        // 決定ボタン
        [System.Serializable]
        public class ConfirmButton
        {
            public UIButton ButtonConfirm;
            public UIButton ButtonConfirmInvert;

            public void UpdateCondition(bool isEnable)
            {
                // The enabled flag only goes on the normal button. When it is false that button is
                // also hidden, and the inverted one is shown instead.
                ButtonConfirm.enabled = isEnable;
                if (isEnable)
                {
                    ButtonConfirm.gameObject.SetActive(true);
                    ButtonConfirmInvert.gameObject.SetActive(false);
                }
                else
                {
                    ButtonConfirm.gameObject.SetActive(false);
                    ButtonConfirmInvert.gameObject.SetActive(true);
                }
            }

            public void Deactive()
            {
                // If either button is unassigned, neither button is hidden.
                if (ButtonConfirm == null || ButtonConfirmInvert == null)
                {
                    return;
                }

                ButtonConfirm.gameObject.SetActive(false);
                ButtonConfirmInvert.gameObject.SetActive(false);
            }
            #region NumberConfirmButtonInner
        }
        [System.Serializable]
        public class CostConfirmButton : ConfirmButton
        {
            /// <summary>
            /// Shown in both cost labels when the cost is zero.
            /// </summary>
            const string traningButtonCostNothingText = "----";

            public UINumberText NumberCost;
            public UINumberText NumberCostInvert;

            public void SetCost(int cost)
            {
                // A cost of exactly 0 disables the button and shows the placeholder text. Any
                // other value, negative included, updates both numbers but leaves the enabled
                // state as it was.
                if (0 == cost)
                {
                    UpdateCondition(false);
                    NumberCost.SetText(traningButtonCostNothingText);
                    NumberCostInvert.SetText(traningButtonCostNothingText);
                }
                else
                {
                    NumberCost.Number = cost;
                    NumberCostInvert.Number = cost;
                }
            }

            public void SetCostDirect(int cost)
            {
                // Unlike SetCost, this always enables the button, even when the cost is zero.
                UpdateCondition(true);
                NumberCost.Number = cost;
                NumberCostInvert.Number = cost;
            }
        }
        #endregion
        #endregion

        #region CardCounter
        // カウンター表示
        [System.Serializable]
        public class CardCounter
        {
            public UINumberText NumberCard;

            private const string NumberFormat = "{0}/{1}";

            // 個数セット（数値指定）--------------------------------------
            public void SetCardNum(int num)
            {
                // 指定された数値でデータ表示
                if (NumberCard == null)
                {
                    // A counter with no text component assigned is ignored.
                    return;
                }

                // With num 35 and a maximum constant of "300" this shows "35/300". If the constant
                // is null or empty, only 35 is shown.
                string maxCount = MasterUtil.GetConstantValue(ConstantKeyString.maxCard);
                if(!string.IsNullOrEmpty(maxCount))
                    NumberCard.SetText( string.Format( NumberFormat, num, maxCount) );
                else
                    NumberCard.Number = num;
            }
        }
        #endregion
    }
}
