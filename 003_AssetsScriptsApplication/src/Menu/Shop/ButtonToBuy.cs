/*
 * Wraps a ButtonWithPrice as a buy button with an enabled or disabled state, and relays its clicks
 * and price. EnableButton and DisableButton only write the state property. The subscription set up
 * in Awake turns each state change into Activate or Deactivate on the button. Clicks from the
 * button are re-published through onClicked for ObserveClicked.
 */
using System;
using UniRx;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary>
    /// 購入に使用する <see cref="ButtonWithPrice"/> のコンポーネント.
    /// </summary>
    public class ButtonToBuy : MonoBehaviour
    {
        #region Internal Types
        
        /// <summary>
        /// ボタンの状態.
        /// </summary>
        private enum States
        {
            /// <summary>
            /// 無効.
            /// </summary>
            Disabled,
            
            /// <summary>
            /// 有効.
            /// </summary>
            Enabled
        }
        
        #endregion

        #region Serialized Field
        
        /// <summary>
        /// ボタンに使用するオブジェクト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private ButtonWithPrice button;
        
        #endregion
        
        /// <summary>
        /// ボタンの状態.
        /// </summary>
        private readonly ReactiveProperty<States> state = new ReactiveProperty<States>(States.Disabled);

        /// <summary>
        /// クリックされたというイベントを発行するリクエストの通知.
        /// </summary>
        private readonly Subject<Unit> onClicked = new Subject<Unit>();
        
        /// <summary>
        /// 破棄に関する責任を持つオブジェクトをセットアップする.
        /// </summary>
        private void Awake()
        {
            onClicked.AddTo(this);
            
            // The property replays its value on subscribe, so the button is deactivated during
            // Awake, and a state written before Awake is applied at that point. Writing the same
            // state twice pushes nothing, so Activate or Deactivate runs only on an actual change.
            state
                .AddTo(this)
                .Subscribe(x =>
                {
                    switch (x)
                    {
                        case States.Enabled:
                            if (button != null) { button.Activate(); }
                            break;
                        
                        case States.Disabled:
                            if (button != null) { button.Deactivate(); }
                            break;
                    }
                })
                .AddTo(this);

            if (button != null)
            {
                // Clicks are relayed whatever the state is; this component does not filter them
                // itself.
                button.ObserveClicked()
                    .Subscribe(_ => onClicked.OnNext(Unit.Default))
                    .AddTo(this);
            }
        }

        /// <summary>
        /// このオブジェクトを使用可能にする.
        /// </summary>
        public void EnableButton()
        {
            state.Value = States.Enabled;
        }

        /// <summary>
        /// このオブジェクトを使用不可にする.
        /// </summary>
        public void DisableButton()
        {
            state.Value = States.Disabled;
        }

        /// <summary>
        /// 価格を設定する.
        /// </summary>
        /// <param name="value">価格.</param>
        public void SetPrice(Price value)
        {
            // If no button is assigned, the price is dropped rather than stored for later.
            if (button != null) { button.SetPrice(value); }
        }

        /// <summary>
        /// クリックされたというイベントを発行するリクエストを監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveClicked()
        {
            return onClicked;
        }
    }
}
