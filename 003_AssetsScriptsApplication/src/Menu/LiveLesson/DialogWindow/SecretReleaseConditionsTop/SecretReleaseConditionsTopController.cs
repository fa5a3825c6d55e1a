/*
 * Drives the dialog that shows a secret stage's chapter name, stage description and release
 * conditions. Initialize wires two streams: activation builds a fresh model from the scene's
 * current stage, fills the three texts and routes the back key to the close button, while
 * deactivation drops that routing. Closing switches the scene to the stage select page.
 */
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.UI;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.SecretReleaseConditionsTop
{
    public class SecretReleaseConditionsTopController : DialogControllerBase
    {
        public SecretReleaseConditionsTopModel Model { get; private set; }

        [SerializeField]
        private UIButton closeButton;

        [SerializeField]
        private Text chapterNameText;

        [SerializeField]
        private Text stageDescriptionText;

        [SerializeField]
        private Text releaseConditionsText;

        /// <summary>
        /// Holds the activation and close-button subscriptions made in Initialize; both are
        /// disposed only by Destroy.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(2);

        /// <summary>
        /// Assigning a new redirect disposes the previous one, so each activation leaves at most
        /// one back-key route to the close button.
        /// </summary>
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        public UIButton CloseButton
        {
            get
            {
                return closeButton;
            }
        }

        public Text ChapterNameText
        {
            get
            {
                return chapterNameText;
            }
        }

        public Text StageDescriptionText
        {
            get
            {
                return stageDescriptionText;
            }
        }

        public Text ReleaseConditionsText
        {
            get
            {
                return releaseConditionsText;
            }
        }

        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get
            {
                return LiveLessonSceneModel.Content.SecretReleaseConditionsTop;
            }
        }

        public override void Initialize(LiveLessonSceneModel model)
        {
            base.Initialize(model);

            OnChangeActiveAsObservable().Subscribe(active =>
            {
                if (active)
                {
                    Model = SecretReleaseConditionsTopModel.Create(SceneModel.CurrentStage);
                    UpdateUI();
                    backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(CloseButton);
                }
                else
                {
                    // Model is kept after deactivation and replaced on the next activation.
                    backKeyDisposable.Disposable = null;
                }
            }).AddTo(compositeDisposable);

            // Close always returns to the stage select page, whatever mode opened this dialog.
            CloseButton.OnClickAsObservable().Subscribe(_ => SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage).AddTo(compositeDisposable);
        }

        public override void Destroy()
        {
            compositeDisposable.Dispose();
            backKeyDisposable.Dispose();
            base.Destroy();
        }

        private void UpdateUI()
        {
            // Without a model the texts keep whatever they last showed.
            if (Model == null)
            {
                return;
            }

            ChapterNameText.text = Model.ChapterName;
            StageDescriptionText.text = Model.StageDescription;
            ReleaseConditionsText.text = Model.ReleaseCondition;
        }
    }
}
