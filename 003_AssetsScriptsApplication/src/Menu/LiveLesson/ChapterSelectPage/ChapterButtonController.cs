/*
 * Shows one chapter in the chapter list and turns a click into opening that chapter's stage select
 * page. Initialize stores the scene model and chapter model and wires the campaign banner. It also
 * subscribes to lock changes and, for timed chapters, to a one-second tick that refreshes the
 * model and the countdown text. UpdateUI fills the fixed fields, then UpdateUILock redraws
 * everything that depends on the lock, including whether the button listens for clicks. All
 * subscriptions go into the inherited compositeDisposable, so they end when the button goes back
 * to the pool.
 */
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Quests;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage
{
    public class ChapterButtonController : PrefabControllerBase
    {
        [SerializeField]
        private UIButton button = null;
        [SerializeField]
        private Text chapterNameText = null;
        [SerializeField]
        private Text labelTitleText = null;
        [SerializeField]
        private Graphic alertNewGraphic = null;
        [SerializeField]
        private Text numberCompletePercentText = null;
        [SerializeField]
        private GameObject completePercentGroup = null;
        [SerializeField]
        private Text numberIncompletePercentText = null;
        [SerializeField]
        private GameObject incompletePercentGroup = null;
        [SerializeField]
        private RankIconController rankIconController = null;
        [SerializeField]
        private RawImage itemIconImage = null;
        [SerializeField]
        private Graphic barColorGraphic = null;
        [SerializeField]
        private GameObject timerToEndGroup = null;
        [SerializeField]
        private Text timerToEndText = null;
        [SerializeField]
        private GameObject invertBlindGroup = null;
        [SerializeField]
        private GameObject timerToStartGroup = null;
        [SerializeField]
        private Text timerToStartText = null;
        [SerializeField]
        private CampaignBannerController campaignBannerController = null;



        public UIButton Button
        {
            get
            {
                return button;
            }
        }

        public Text ChapterNameText
        {
            get
            {
                return chapterNameText;
            }
        }

        public Text LabelTitleText
        {
            get
            {
                return labelTitleText;
            }
        }

        public Graphic AlertNewGraphic
        {
            get
            {
                return alertNewGraphic;
            }
        }

        public Text NumberCompletePercentText
        {
            get
            {
                return numberCompletePercentText;
            }
        }

        public GameObject CompletePercentGroup
        {
            get
            {
                return completePercentGroup;
            }
        }

        public Text NumberIncompletePercentText
        {
            get
            {
                return numberIncompletePercentText;
            }
        }

        public GameObject IncompletePercentGroup
        {
            get
            {
                return incompletePercentGroup;
            }
        }

        public RankIconController RankIconController
        {
            get
            {
                return rankIconController;
            }
        }

        public RawImage ItemIconImage
        {
            get
            {
                return itemIconImage;
            }
        }

        public Graphic BarColorGraphic
        {
            get
            {
                return barColorGraphic;
            }
        }

        public GameObject TimerToEndGroup
        {
            get
            {
                return timerToEndGroup;
            }
        }

        public Text TimerToEndText
        {
            get
            {
                return timerToEndText;
            }
        }

        public GameObject InvertBlindGroup
        {
            get
            {
                return invertBlindGroup;
            }
        }

        public GameObject TimerToStartGroup
        {
            get
            {
                return timerToStartGroup;
            }
        }

        public Text TimerToStartText
        {
            get
            {
                return timerToStartText;
            }
        }

        public CampaignBannerController CampaignBannerController
        {
            get
            {
                return campaignBannerController;
            }
        }



        /// <summary>
        /// Kept for the click handler, which writes the chosen chapter into it.
        /// </summary>
        private LiveLessonSceneModel SceneModel
        {
            get;
            set;
        }

        public ChapterButtonModel ChapterButtonModel
        {
            get;
            private set;
        }

        /// <summary>
        /// The current click subscription; UpdateUILock disposes and replaces it on every redraw,
        /// so only the latest subscription reacts to clicks.
        /// </summary>
        private System.IDisposable OnClickDisposable
        {
            get;
            set;
        }



        /// <summary>
        /// This overloads rather than overrides the base Initialize, so it does not clear earlier
        /// subscriptions itself; that reset happens in the base pool hooks.
        /// </summary>
        public void Initialize(LiveLessonSceneModel sceneModel, ChapterButtonModel chapterButtonModel, MiniEventBannerContainer miniEventBannerContainer)
        {
            SceneModel = sceneModel;
            ChapterButtonModel = chapterButtonModel;
            CampaignBannerController.MiniEventBannerContainer = miniEventBannerContainer;

            // Only later lock changes arrive here, because the model's observable skips the
            // current value; the initial lock state is drawn by UpdateUI below.
            ChapterButtonModel.OnChangeIsLockAsObservable()
                .Subscribe(_ =>
                {
                    UpdateUILock();
                })
                .AddTo(compositeDisposable);

            // IsEnableTimer is fixed when the model's chapter is set, so the tick is either wired
            // here for this use of the button or not at all.
            if (ChapterButtonModel.IsEnableTimer)
            {
                Observable.Interval(System.TimeSpan.FromSeconds(1))
                    .Subscribe(_ =>
                    {
                        // Each tick re-evaluates the lock, which may fire the lock subscription
                        // above and redraw the button, then refreshes the countdown text.
                        if (ChapterButtonModel != null)
                        {
                            ChapterButtonModel.Update();
                            UpdateUITimeLabels();
                        }
                    })
                    .AddTo(compositeDisposable);
            }

            UpdateUI();
        }

        /// <summary>
        /// The same percentage goes into both groups, and only the group that matches IsComplete
        /// (rank S) is shown.
        /// </summary>
        private void UpdateUI()
        {
            ChapterNameText.text = ChapterButtonModel.Name;
            LabelTitleText.text = ChapterButtonModel.Description;
            RankIconController.Rank = ChapterButtonModel.Rank;
            NumberCompletePercentText.text = ChapterButtonModel.Percent.ToString();
            CompletePercentGroup.SetActive(ChapterButtonModel.IsComplete);
            NumberIncompletePercentText.text = ChapterButtonModel.Percent.ToString();
            IncompletePercentGroup.SetActive(!ChapterButtonModel.IsComplete);

            // Clears the icon first so a reused button does not keep the previous chapter's image;
            // an icon id of 0 gives an empty name and leaves the icon hidden.
            ItemIconImage.texture = null;
            ItemIconImage.enabled = false;

            var iconResourceFileName = ChapterButtonModel.IconResourceFileName;
            // Loads under the page's CacheLevel, the level the page clears whenever it rebuilds
            // its list.
            if (!string.IsNullOrEmpty(iconResourceFileName))
                ImageLoadUtil.Load(ItemIconImage, iconResourceFileName, iconResourceFileName, null, true, true, ChapterSelectPageController.CacheLevel);

            BarColorGraphic.color = ChapterButtonModel.BarColor;

            UpdateUILock();
        }

        /// <summary>
        /// Redraws everything that depends on IsLock; it runs on the first draw and again on each
        /// lock change.
        /// </summary>
        private void UpdateUILock()
        {
            if (OnClickDisposable != null)
            {
                OnClickDisposable.Dispose();
                OnClickDisposable = null;
            }

            // A locked chapter gets no click handler from here.
            if (!ChapterButtonModel.IsLock)
            {
                OnClickDisposable = new ButtonEventListener(Button)
                    .AddTo(this)
                    .AddTo(compositeDisposable)
                    .ObserveClicked()
                    .Subscribe(_ =>
                    {
                        // Records the chosen chapter on the shared scene model, then asks the
                        // scene manager to preload the stage select page with that model.
                        SceneModel.CurrentChapter = MasterChapter.From(ChapterButtonModel.Chapter);
                        LiveLessonSceneManager.Instance.PreLoadStageSelectPage(SceneModel, null);
                    });
                // Also added to compositeDisposable, so returning the button to the pool ends it
                // even if UpdateUILock never runs again.
                OnClickDisposable.AddTo(compositeDisposable);
            }

            // Locked: blind shown, new badge hidden, and the start countdown shown if the chapter
            // is timed. Unlocked: no blind, badge per IsNew, and the end countdown shown if timed.
            InvertBlindGroup.SetActive(ChapterButtonModel.IsLock);
            AlertNewGraphic.enabled = ChapterButtonModel.IsNew && !ChapterButtonModel.IsLock;

            TimerToEndGroup.SetActive(ChapterButtonModel.IsEnableTimer && !ChapterButtonModel.IsLock);
            TimerToStartGroup.SetActive(ChapterButtonModel.IsEnableTimer && ChapterButtonModel.IsLock);

            // The model reports CampaignType None while locked, so a locked chapter's banner gets
            // None.
            CampaignBannerController.Campaign = ChapterButtonModel.Campaign;

            UpdateUITimeLabels();
        }

        /// <summary>
        /// Only the visible label is written: time until opening while locked, and time until
        /// closing otherwise, both measured to NextDateTime.
        /// </summary>
        private void UpdateUITimeLabels()
        {
            if (ChapterButtonModel.IsLock)
                TimerToStartText.text = ChapterButtonModel.NextDateTimeString;
            else
                TimerToEndText.text = ChapterButtonModel.NextDateTimeString;
        }
    }
}
