/*
 * Runs the confirm step of the tutorial profile flow. It shows the name, nickname and birthday
 * from the shared Model and changes the Model's mode on button presses. Yes posts the profile in a
 * coroutine and sets Close only in its completion callback; Back returns to Make. The button
 * subscriptions are made once in Initialize and collected in the base class's CompositeDisposable.
 * The back-key redirect is held per showing: set in Show, cleared in Hide, disposed on destroy.
 */
namespace Assets.Scripts.Application.Adventure.UI
{
    using Interactions;

    using Menu;

    using UniRx;

    using UnityEngine;
    using UnityEngine.UI;

    using Application.UI;

    public class ProfileConfirmController : TutorialProfileContentBase
    {
        [SerializeField]
        private Text nameText;

        [SerializeField]
        private Text nickNameText;

        [SerializeField]
        private Text birthDayText;

        [SerializeField]
        private UIButton yesButton;

        [SerializeField]
        private UIButton backButton;

        /// <summary>
        /// Assigning a new value disposes the previous one, so repeated Show calls keep only one
        /// back-key redirect.
        /// </summary>
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        public Text NameText
        {
            get { return nameText; }
        }

        public Text NickNameText
        {
            get { return nickNameText; }
        }

        public Text BirthDayText
        {
            get
            {
                return this.birthDayText;
            }
        }

        public UIButton YesButton
        {
            get
            {
                return this.yesButton;
            }
        }

        public UIButton BackButton
        {
            get
            {
                return this.backButton;
            }
        }

        public override void Initialize(TutorialProfileController rootController)
        {
            base.Initialize(rootController);

            this.YesButton
                    .OnClickAsObservable()
                    .Subscribe(_ =>
                    {
                        // The mode becomes Close only when the request calls back; otherwise this
                        // step stays open.
                        StartCoroutine(this.Model.RequestPostSetProfile(() =>
                        {
                            this.Model.CurrentMode = TutorialProfileModel.Mode.Close;
                        }));
                    })
                    .AddTo(CompositeDisposable);

            this.BackButton
                    .OnClickAsObservable()
                    .Subscribe(_ =>
                    {
                        this.Model.CurrentMode = TutorialProfileModel.Mode.Make;
                    })
                    .AddTo(CompositeDisposable);
        }

        void OnDestroy()
        {
            // After Dispose, any value assigned later is disposed at once.
            backKeyDisposable.Dispose();
        }

        public override void Show()
        {
            base.Show();
            // Runs after base.Show, so each showing reflects the Model's current values.
            UpdateUI();

            // The returned subscription is kept so that Hide can end the redirect to BackButton.
            backKeyDisposable.Disposable = IBackKeyEventExtensions.RedirectTo(BackKeyEvent.AsInterface(), this.BackButton);
        }

        public override void Hide()
        {
            // Assigning null disposes the current redirect before the base hides the content.
            backKeyDisposable.Disposable = null;
            base.Hide();
        }

        private void UpdateUI()
        {
            this.NameText.text = this.Model.FullName;
            this.NickNameText.text = this.Model.NickName;
            this.BirthDayText.text = this.Model.BirthDayString;
        }
    }
}
