/*
 * Wires the option button so that it opens the batch download confirmation window, and passes the
 * window's confirmation stream on to the caller.
 */
using System;
using UnityEngine;
using UniRx;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Option
{
    public class BatchDownloadController : ControllerBase
    {
        [SerializeField]
        private UI.UIButton button;
        [SerializeField]
        private BatchDownloadWindow window;
        
        protected override void OnInitailize()
        {
            base.OnInitailize();

            //ウィンドウを初期化
            window.Initialize();
            
            button.OnClickAsObservable().Subscribe(_ =>
            {
                // The click only shows the confirmation window; no download starts here.
                window.SetActiveConfirmWindow(true);

            }).AddTo(this);
        }

        /// <summary>
        /// Emits when the user confirms in the window, not on the button click itself.
        /// </summary>
        public IObservable<Unit> ObserveButtonOfBatchDownloadClicked()
        {
            return window.ObserveConfirmed();
        }
    }
}
