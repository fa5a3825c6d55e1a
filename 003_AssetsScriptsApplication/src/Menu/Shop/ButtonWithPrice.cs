/*
 * Extends GeneralButton with a price display whose visibility follows the button's own Show and
 * Hide. The overrides call the base first and then write priceVisibility. The subscription made in
 * Awake turns that value into Show or Hide on the PriceDisplay. SetPrice passes the price straight
 * to the display.
 */
using JetBrains.Annotations;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary>
    /// 価格を表示するボタン.
    /// </summary>
    public class ButtonWithPrice : Assets.Scripts.Application.Menu.MenuRoot.GeneralButton
    {
        #region Internal Types

        /// <summary>
        /// 価格表示の可視状態.
        /// </summary>
        private enum PriceVisibilities
        {
            /// <summary>
            /// 不可視.
            /// </summary>
            Invisible,
            
            /// <summary>
            /// 可視.
            /// </summary>
            Visible
        }
        
        #endregion

        #region Serialized Field

        /// <summary>
        /// 価格を表示するオブジェクト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private PriceDisplay priceDisplay;
        
        #endregion
        
        #region Private, readonly

        /// <summary>
        /// 価格を表示しているか.
        /// </summary>
        private readonly ReactiveProperty<PriceVisibilities> priceVisibility =
            new ReactiveProperty<PriceVisibilities>(PriceVisibilities.Visible);

        #endregion
        
        /// <summary>
        /// 破棄に関する責任を持つオブジェクトをセットアップする.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            
            // The initial Visible value is pushed on subscribe, so the price display is shown
            // during Awake. Repeated Show or Hide calls push nothing, so they do not re-run the
            // display's own Show or Hide.
            priceVisibility
                .SubscribeWithState(priceDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        if (x == PriceVisibilities.Visible)
                        {
                            ui.Show();
                        }
                        else
                        {
                            ui.Hide();
                        }
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// 表示する.
        /// </summary>
        public override void Show()
        {
            base.Show();
            
            priceVisibility.Value = PriceVisibilities.Visible;
        }

        /// <summary>
        /// 非表示にする.
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            
            priceVisibility.Value = PriceVisibilities.Invisible;
        }

        /// <summary>
        /// 価格を設定する.
        /// </summary>
        /// <param name="value">価格.</param>
        public void SetPrice(Price value)
        {
            // If no display is assigned, the price is dropped.
            if (priceDisplay != null) { priceDisplay.SetPrice(value); }
        }
    }
}
