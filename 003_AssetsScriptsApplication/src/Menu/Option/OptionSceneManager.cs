/*
 * Runs the option scene. InitializeScene initializes the three controllers and resets IsDone, and
 * StartScene wires the exits. The batch-download button sets the next scene and finishes at once.
 * The on-screen return button and the device back key both go through done, which runs
 * OptionController.EndController before setting IsDone. A next-scene interrupt is also registered
 * that runs EndController without a callback.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;


namespace Assets.Scripts.Application.Menu.Option
{
    /// <summary>
    /// オプションシーンマネージャ
    /// </summary>
    public class OptionSceneManager : ManagerBase
    {
        /// <summary>
        /// Static handle set in Awake and cleared in OnDestroy, so Instance is null while no
        /// manager exists.
        /// </summary>
        private static OptionSceneManager instance;

        /// <summary>
        /// オプションコントローラ
        /// </summary>
        [SerializeField]
        private OptionController optionController;

        /// <summary>
        /// 一括ダウンロードコントローラ
        /// </summary>
        [SerializeField]
        private BatchDownloadController batchDownloadController;

        /// <summary>
        /// 引継ぎコントローラ
        /// </summary>
        [SerializeField]
        private InheritController inheritController;


        [SerializeField]
        private BottomReturnBtnController bottomReturnBtnController;

        public static OptionSceneManager Instance
        {
            get { return instance; }
        }

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            instance = null;
        }

        /// <summary>
        /// シーン初期化
        /// </summary>
        public void InitializeScene()
        {
            MenuResourceManager.InitializeThumbnail();

            this.optionController.Initialize();
            this.batchDownloadController.Initialize();
            this.inheritController.Initialize();

            // IsDone stays false until one of the exits wired in StartScene sets it.
            IsDone = false;
        }

        /// <summary>
        /// シーン開始
        /// </summary>
        /// <param name="scene">前のシーン</param>
        public override void StartScene(Base scene)
        {
            base.StartScene(scene);

            //　一括ダウンロードボタンぽちっっと押されたら
            this.batchDownloadController.ObserveButtonOfBatchDownloadClicked().Subscribe(_ =>
            {
                // This exit sets IsDone directly without calling EndController itself.
                SetNextScene("batchdownload");
                IsDone = true;
            }).AddTo(this);

            // 戻るボタン押されたら
            this.bottomReturnBtnController.SetCloseAction(() =>
            {
                done();
            });

            // 端末戻るボタン押されたら
            BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked(() =>
            {
                done();
            }).AddTo(this);

            // 次へ行く時に設定を保存して終了
            SetInterruptNextScene(() => true, () => this.optionController.EndController(null));
        }

        /// <summary>
        /// IsDone is set only from EndController's callback, after any options request has
        /// finished.
        /// </summary>
        private void done()
        {
            StartCoroutine(this.optionController.EndController(() =>
            {
                IsDone = true;
            }));
        }
    }
}
