/*
 * Shows one of two buttons depending on the panel mode and turns their clicks into expand and
 * collapse events. Awake applies modeByDefault, then subscribes to mode so that ToExpand shows
 * only the expand button and ToCollapse shows only the collapse button. Clicking expand switches
 * the mode to ToCollapse before emitting on onExpand, and clicking collapse does the reverse, so
 * the visible button offers the opposite action. The subjects do not replay, so subscribers see
 * only clicks made after they subscribe.
 */
using System;
using Assets.Scripts.Application.Menu.MenuRoot;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// パネル切り替えボタンを管理するスクリプト。
    /// </summary>
    public class PaneSwitchingButton : MonoBehaviour
    {
        /// <summary>
        /// 開くボタン。
        /// </summary>
        [SerializeField]
        private GeneralButton buttonToExpand;

        /// <summary>
        /// 閉じるボタン。
        /// </summary>
        [SerializeField]
        private GeneralButton buttonToCollapse;

        /// <summary>
        /// ゲーム開始時点のパネルモード。
        /// </summary>
        [SerializeField]
        private Mode modeByDefault;

        /// <summary>
        /// 現在のモード。
        /// </summary>
        private readonly ReactiveProperty<Mode> mode = new ReactiveProperty<Mode>(Mode.ToExpand);

        /// <summary>
        /// パネルを開くボタンが押されたときのイベント発行器。
        /// </summary>
        private readonly Subject<Unit> onExpand = new Subject<Unit>();

        /// <summary>
        /// パネルを閉じるボタンが押されたときのイベント発行器。
        /// </summary>
        private readonly Subject<Unit> onCollapse = new Subject<Unit>();

        private void Awake()
        {
            // ゲーム開始時のモードを設定する。
            mode.Value = modeByDefault;

            // モードが切り替わったときに表示を切り替える。
            mode.Subscribe(x =>
            {
                // Runs at subscription with the value from modeByDefault, then on each change;
                // ReactiveProperty skips a repeated equal value.
                switch (x)
                {
                    case Mode.ToExpand:
                        if (buttonToExpand != null)
                        {
                            buttonToExpand.Show();
                        }

                        if (buttonToCollapse != null)
                        {
                            buttonToCollapse.Hide();
                        }
                        break;

                    case Mode.ToCollapse:
                        if (buttonToExpand != null)
                        {
                            buttonToExpand.Hide();
                        }

                        if (buttonToCollapse != null)
                        {
                            buttonToCollapse.Show();
                        }
                        break;
                }
            }).AddTo(this);

            // 開くボタンが押されたときは、パネルを閉じるモードにしてイベントを発行。
            if (buttonToExpand != null)
            {
                buttonToExpand.ObserveClicked().Subscribe(_ =>
                    {
                        // The mode is switched before the event, so handlers of onExpand already
                        // see the collapse button showing.
                        mode.Value = Mode.ToCollapse;
                        onExpand.OnNext(Unit.Default);
                    }).AddTo(this);
            }

            // 閉じるボタンが押されたときは、パネルを開くモードにしてイベントを発行。
            if (buttonToCollapse != null)
            {
                buttonToCollapse.ObserveClicked().Subscribe(_ =>
                    {
                        // Mirrors the expand handler: the expand button shows again before
                        // onCollapse is raised.
                        mode.Value = Mode.ToExpand;
                        onCollapse.OnNext(Unit.Default);
                    }).AddTo(this);
            }
        }

        /// <summary>
        /// Exposes the subject directly, so each click is delivered only to current subscribers.
        /// </summary>
        public IObservable<Unit> ObserveExpand()
        {
            return onExpand;
        }

        public IObservable<Unit> ObserveCollapse()
        {
            return onCollapse;
        }

        /// <summary>
        /// modeByDefault stores this enum, which selects the starting button.
        /// </summary>
        [Serializable]
        private enum Mode
        {
            /// <summary>
            /// パネルを開く。
            /// </summary>
            ToExpand,

            /// <summary>
            /// パネルを閉じる。
            /// </summary>
            ToCollapse
        }
    }
}
