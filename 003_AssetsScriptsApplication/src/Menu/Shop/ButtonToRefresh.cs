/*
 * Drives a refresh button that works in either a free or a paid mode, and reports which kind of
 * refresh a click asks for. SetModeAsFree and SetModeAsCharge write the mode property, and two
 * filtered subscriptions swap the free and charge labels to match. Each click pushes the mode
 * current at click time into onClicked. ObserveRefreshByFree and ObserveRefreshWithCharge then
 * split that stream by mode.
 */
using System;
using UniRx;
using Assets.Scripts.Application.Menu.MenuRoot;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary>
    /// 商品リストの内容を更新するボタン.
    /// </summary>
    public sealed class ButtonToRefresh : MonoBehaviour
    {
        #region Internal Types

        /// <summary>
        /// ボタンのモード.
        /// </summary>
        private enum Mode
        {
            /// <summary>
            /// 未定義.
            /// </summary>
            None = 0,
            
            /// <summary>
            /// 無料で更新処理を行う.
            /// </summary>
            Free,
            
            /// <summary>
            /// ダイヤを消費して更新処理を行う.
            /// </summary>
            Charge
        }
        
        #endregion
        
        #region Serialized Field
        
        /// <summary>
        /// ボタンに使用するオブジェクト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GeneralButton button;
        
        /// <summary>
        /// 無料で再取得する際に使用するラベル.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GameObject labelForFree;
        
        /// <summary>
        /// ダイヤを消費して再取得する際に使用するラベル.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GameObject labelForCharge;
        
        #endregion
        
        #region Private, readonly

        /// <summary>
        /// ボタンの状態.
        /// </summary>
        private readonly ReactiveProperty<Mode> mode = new ReactiveProperty<Mode>(Mode.None);

        /// <summary>
        /// クリックされたというイベントを発行するリクエストの通知.
        /// </summary>
        private readonly Subject<Mode> onClicked = new Subject<Mode>();
        
        #endregion
        
        /// <summary>
        /// 破棄に関する責任を持つオブジェクトをセットアップする.
        /// </summary>
        private void Awake()
        {
            mode.AddTo(this);
            onClicked.AddTo(this);
            
            if (button != null)
            {
                // The mode is read when the click arrives, not when subscribing, so switching
                // modes changes what later clicks report. A click while the mode is still None
                // emits None, which both public streams drop.
                button.ObserveClicked()
                    .SubscribeWithState2(
                        onClicked, mode,
                        (_, s, m) => s.OnNext(m.Value)
                    )
                    .AddTo(this);
            }
            
            // The mode starts as None, which neither label filter passes, so the labels keep their
            // scene state until a mode is set. A mode set before Awake is applied here, because
            // the property replays its value on subscribe.
            mode
                .Where(x => x == Mode.Free)
                .Subscribe(
                    _ =>
                    {
                        if (labelForFree != null) { labelForFree.SetActive(true); }
                        if (labelForCharge != null) { labelForCharge.SetActive(false); }
                    }
                )
                .AddTo(this);

            mode
                .Where(x => x == Mode.Charge)
                .Subscribe(
                    _ =>
                    {
                        if (labelForFree != null) { labelForFree.SetActive(false); }
                        if (labelForCharge != null) { labelForCharge.SetActive(true); }
                    }
                )
                .AddTo(this);
        }
  
        /// <summary>
        /// 無料で再取得するモードに設定する.
        /// </summary>
        public void SetModeAsFree()
        {
            mode.Value = Mode.Free;
        }

        /// <summary>
        /// ダイヤを消費して再取得するモードに設定する.
        /// </summary>
        public void SetModeAsCharge()
        {
            mode.Value = Mode.Charge;
        }

        /// <summary>
        /// 無料での更新処理を行いたいというリクエスト通知を監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveRefreshByFree()
        {
            // Each call builds a new filtered view of the shared subject. For example, a click in
            // Charge mode reaches only ObserveRefreshWithCharge subscribers.
            return onClicked
                .Where(x => x == Mode.Free)
                .AsUnitObservable();
        }

        /// <summary>
        /// ダイヤを消費して更新処理を行いたいというリクエスト通知を監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveRefreshWithCharge()
        {
            return onClicked
                .Where(x => x == Mode.Charge)
                .AsUnitObservable();
        }
    }
}
