/*
 * Runs the live-lesson rewards dialog. Each time it becomes active, it builds a RewardsTopModel
 * from the current encore or stage, fills the chapter and description texts, and has the slot
 * controller load reward icons under CacheLevel. While the dialog is active, the back key is
 * redirected to the close button, and pressing close switches the scene mode to the one matching
 * the current briefing type. On deactivation the slots are cleaned up, the back-key redirect is
 * released, and async requests and loaded data for CacheLevel are cleared. Initialize must run
 * before the dialog is shown, and Destroy releases its subscriptions.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.RewardsTop
{
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;

    using Assets.Scripts.Application.AsyncLoading;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Interactions;
    using Assets.Scripts.Application.Menu.LiveLesson.Base;

    public class RewardsTopController : DialogControllerBase 
    {
        /// <summary>
        /// Cache level passed to every icon load this dialog starts, so the same value can clear
        /// those loads and their data on deactivation.
        /// </summary>
        public const int CacheLevel = 80228;
        #region private
        [SerializeField]
        private UI.UIButton closeButton;

        [SerializeField]
        private Text chapterNameText;

        [SerializeField]
        private Text stageDescriptionText;

        [SerializeField]
        private Text stageDescriptionOnlyText;

        [SerializeField]
        private RewardsSlotController rewardsSlotController;

        /// <summary>
        /// Capacity 2 matches the two subscriptions made in Initialize.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(2);

        /// <summary>
        /// Assigning a new redirect disposes the previous one, so repeated activations never stack
        /// back-key handlers.
        /// </summary>
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        public UI.UIButton CloseButton { get { return this.closeButton; } }

        public Text ChapterNameText { get { return this.chapterNameText; } }

        public Text StageDescriptionText { get { return this.stageDescriptionText; } }

        public Text StageDescriptionOnlyText { get { return this.stageDescriptionOnlyText; } }

        public RewardsSlotController RewardsSlotController { get { return this.rewardsSlotController; } }

        override protected LiveLessonSceneModel.Content ActivateContent { get { return LiveLessonSceneModel.Content.RewardsTop; } }
        #endregion

        #region public
        public Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.RewardsTop.RewardsTopModel Model { get; private set; }

        override public void Initialize(LiveLessonSceneModel model)
        {
            base.Initialize(model);

            this.OnChangeActiveAsObservable()
                .Subscribe(acrive =>
                {
                    if (acrive)
                    {
                        // An encore briefing uses the encore master; every other briefing type
                        // uses the current stage.
                        if (SceneModel.CurrentBriefingType == LiveLessonSceneModel.BriefingType.Encore)
                        {
                            Model = RewardsTopModel.Create(SceneModel.EncoreModel.MasterEncore, SceneModel.CurrentChapter.Value.ChapterId);
                        }
                        else
                        {
                            Model = RewardsTopModel.Create(SceneModel.CurrentStage);
                        }
                        
                        this.UpdateUI();


                        this.backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(this.CloseButton);
                    }
                    else
                    {
                        this.RewardsSlotController.Cleanup();

                        this.backKeyDisposable.Disposable = null;
                        
                        // Clears both the pending requests and the loaded data tagged with
                        // CacheLevel, so the next activation loads its icons again.
                        SingletonBehaviour<AsyncLoadingManager>.Instance.ClearRequest(RewardsTopController.CacheLevel);
                        SingletonBehaviour<AsyncLoadingManager>.Instance.ClearLoadedData(RewardsTopController.CacheLevel);
                    }
                })
                .AddTo(this.compositeDisposable);


            this.CloseButton.OnClickAsObservable().Subscribe(_ => {
                SceneModel.CurrentMode = SceneModel.ModeFromCurrentBriefingType;
            }).AddTo(this.compositeDisposable);

        }

        override public void Destroy()
        {
            this.RewardsSlotController.Cleanup();

            this.compositeDisposable.Dispose();

            this.backKeyDisposable.Dispose();

            base.Destroy();
        }
        #endregion



        #region private
        /// <summary>
        /// Does nothing when no model was built, which happens when the stage or encore is null.
        /// With a chapter name, the description goes to StageDescriptionText. Without one, the
        /// optional StageDescriptionOnlyText shows it instead, as for an encore model, which
        /// carries no chapter.
        /// </summary>
        void UpdateUI()
        {
            if (Model == null) return;

            var chapterName = Model.ChapterName;

            this.ChapterNameText.text = chapterName;

            if (!string.IsNullOrEmpty(chapterName))
            {
                this.StageDescriptionText.text = Model.StageDescription;
                this.StageDescriptionText.gameObject.SetActive(true);

                if (this.StageDescriptionOnlyText)
                {
                    this.StageDescriptionOnlyText.gameObject.SetActive(false);
                }
            }
            else
            {
                this.StageDescriptionText.gameObject.SetActive(false);

                if (this.StageDescriptionOnlyText)
                {
                    this.StageDescriptionOnlyText.text = Model.StageDescription;
                    this.StageDescriptionOnlyText.gameObject.SetActive(true);    
                }
            }

            // An encore takes precedence; a model from Create holds only one of the two.
            if (Model.Encore != null)
            {
                this.RewardsSlotController.Set(Model.Encore, CacheLevel);
            }
            else 
            {
                this.RewardsSlotController.Set(Model.Stage, CacheLevel);
            }
        }
        #endregion
    }
}
