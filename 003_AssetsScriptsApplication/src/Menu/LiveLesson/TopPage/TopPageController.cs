/*
 * Controls the LiveLesson top page. It builds four quest buttons and a shortcut to the latest
 * main-story chapter, and it routes clicks to a lock dialog, the event sequence or the chapter
 * select page. The master repositories are static: the first Awake builds them and they are
 * rebuilt whenever MasterCacher reports an update, so every instance shares them. Each activation
 * rebuilds all four button models from one time and stored-data snapshot and toggles the
 * guerrilla-live popup. Deactivation drops the back-key redirect and clears textures cached under
 * CacheLevel.
 */
using System;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Campaigns;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Quests;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.TopPage
{
    public class TopPageController : Base.ControllerBase
    {
        /// <summary>
        /// Shared with TopPageButtonController's banner loads, so clearing this level on
        /// deactivation releases the page's banner textures.
        /// </summary>
        public const int CacheLevel = 80102;

        [SerializeField]
        private TopPageButtonController mainStoryButton;

        [SerializeField]
        private TopPageButtonController geriraButton;

        [SerializeField]
        private TopPageButtonController dailyButton;

        [SerializeField]
        private TopPageButtonController eventButton;

        [SerializeField]
        private UIButton latestMainStoryButton;

        //ゲリラライブ開催中表示のオブジェクト
        [SerializeField]
        private GameObject guerrillaLiveOpenedPopup;

        /// <summary>
        /// Static, so a rebuild after a master update affects every instance at once, and buttons
        /// initialized later get the new objects.
        /// </summary>
        private static IMasterCampaignRepository masterCampaignRepository;
        private static IMasterQuestRepository masterQuestRepository;
        private static IMasterChapterRepository masterChapterRepository;
        private static IMasterCampaignChapterRepository masterCampaignChapterRepository;
        private static IMasterChapterTermRepository masterChapterTermRepository;

        /// <summary>
        /// Capacity 7 matches the subscriptions added in Initialize: activation, deactivation, four
        /// buttons and the latest-story button.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(7);
        /// <summary>
        /// Holds the back-key redirect for the lock dialog currently open; assigning a new redirect
        /// or null disposes the previous one.
        /// </summary>
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        /// <summary>
        /// Once true, later instances skip setup. The MasterCacher subscription made below is not
        /// added to compositeDisposable, so it outlives this instance and keeps rebuilding the
        /// statics.
        /// </summary>
        public static bool initialized;

        public TopPageButtonController MainStoryButton
        {
            get { return mainStoryButton; }
        }

        public TopPageButtonController GeriraButton
        {
            get { return geriraButton; }
        }

        public TopPageButtonController DailyButton
        {
            get { return dailyButton; }
        }

        public TopPageButtonController EventButton
        {
            get { return eventButton; }
        }

        public UIButton LatestMainStoryButton
        {
            get { return latestMainStoryButton; }
        }

        public GameObject GuerrillaLiveOpenedPopup
        {
            get { return guerrillaLiveOpenedPopup; }
        }

        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get { return LiveLessonSceneModel.Content.TopPage; }
        }

        protected override void Awake()
        {
            base.Awake();

            // マスター更新時や、初期起動時にRepositoryの初期化を行う
            if(!initialized)
            {
                // The chapter repository is built last because it takes the new quest and
                // chapter-term repositories.
                Action makeRepository =  () =>
                {
                    masterCampaignRepository = new MasterCampaignRepository();
                    masterQuestRepository = new MasterQuestRepository();
                    masterCampaignChapterRepository = new MasterCampaignChapterRepository();
                    masterChapterTermRepository = new MasterChapterTermRepository();
                    masterChapterRepository = new MasterChapterRepository(masterQuestRepository, masterChapterTermRepository);
                };

                DesignPattern.Singleton<MasterCacher>.Instance.ObserveOnUpdated().Subscribe(_ => {
                    makeRepository();
                });
                
                // Also called directly, since the update event only fires on later master changes.
                makeRepository();
                
                initialized = true;
            }
        }

        public override void Initialize(LiveLessonSceneModel model)
        {
            base.Initialize(model);

            this.OnActivatedAsObservable().Subscribe(_ =>
            {
                var now = AppTimeUtil.Now;
                var storedDate = UserService.StoredData;

                // Rebuilds only the chapter repository, from whatever quest and term repositories
                // are current.
                if (masterChapterRepository == null)
                {
                    masterChapterRepository = new MasterChapterRepository(masterQuestRepository, masterChapterTermRepository);
                }

                // Runs before the four Create calls, which read each type's current quest from the
                // scene model.
                SceneModel.UpdateCurrentQuestIdList();

                // now and storedDate are captured once, so all four buttons are judged against the
                // same moment.
                MainStoryButton.Initialize(
                    TopPageButtonModel.Create(
                        SceneModel,
                        MasterUtil.QuestType.MainStory,
                        masterCampaignRepository,
                        masterQuestRepository,
                        masterChapterRepository,
                        masterCampaignChapterRepository),
                    now,
                    storedDate);
                GeriraButton.Initialize(
                    TopPageButtonModel.Create(
                        SceneModel,
                        MasterUtil.QuestType.Gerira,
                        masterCampaignRepository,
                        masterQuestRepository,
                        masterChapterRepository,
                        masterCampaignChapterRepository),
                    now,
                    storedDate);
                DailyButton.Initialize(
                    TopPageButtonModel.Create(
                        SceneModel,
                        MasterUtil.QuestType.Daily,
                        masterCampaignRepository,
                        masterQuestRepository,
                        masterChapterRepository,
                        masterCampaignChapterRepository),
                    now,
                    storedDate);
                EventButton.Initialize(
                    TopPageButtonModel.Create(
                        SceneModel,
                        MasterUtil.QuestType.Event,
                        masterCampaignRepository,
                        masterQuestRepository,
                        masterChapterRepository,
                        masterCampaignChapterRepository),
                    now,
                    storedDate);

                // ゲリラライブが開催されているかを表示する
                // 章が選択可能=ゲリラ記が開催されていることとする
                if ( GuerrillaLiveOpenedPopup )
                {
                    // false makes GetLatestChapter return null when nothing is selectable. With
                    // the default it would fall back to the last chapter, and the popup would show
                    // whenever any chapter exists.
                    var currentChapters = GeriraButton.Model.GetLatestChapter(AppTimeUtil.Now, UserService.StoredData, false);

                    GuerrillaLiveOpenedPopup.SetActive(currentChapters.HasValue);
                }

            }).AddTo(compositeDisposable);
            this.OnDeactivatedAsObservable().Subscribe(_ =>
            {
                // Disposes any back-key redirect still pointing at a lock dialog.
                backKeyDisposable.Disposable = null;

                // Pending requests are cleared first, then data already loaded under the page's
                // level.
                AsyncLoadingManager.Instance.ClearRequest(CacheLevel);
                AsyncLoadingManager.Instance.ClearLoadedData(CacheLevel);
            }).AddTo(compositeDisposable);

            // Subscribed once here, not on each activation, so a click always sees whatever model
            // the latest activation set.
            InitializeButton(MainStoryButton);
            InitializeButton(GeriraButton);
            InitializeButton(DailyButton);
            InitializeButton(EventButton);

            // Jumps past chapter selection. The quest and its latest chapter (the last one when
            // none is selectable) go into the scene model before the stage select page is
            // preloaded.
            LatestMainStoryButton.ObserveClicked().Subscribe(_ =>
            {
                SceneModel.CurrentQuest = MainStoryButton.Model.Quest;
                SceneModel.CurrentChapter = MainStoryButton.Model.GetLatestChapter(AppTimeUtil.Now, UserService.StoredData);
                LiveLessonSceneManager.Instance.PreLoadStageSelectPage(SceneModel);
            }).AddTo(compositeDisposable);
        }

        /// <summary>
        /// Subscriptions and the back-key redirect are disposed before the base teardown runs.
        /// </summary>
        public override void Destroy()
        {
            compositeDisposable.Dispose();
            backKeyDisposable.Dispose();
            base.Destroy();
        }

        private void InitializeButton(TopPageButtonController button)
        {
            // The button is passed as state, so OnClickSubscribe knows which button was pressed
            // without capturing it.
            button.OnClickAsObservable().SubscribeWithState2(
                    this,
                    button,
                    (_, self, c) => { self.OnClickSubscribe(c); })
                    .AddTo(compositeDisposable);
        }

        /// <summary>
        /// The lock check comes before the event check, so a locked event button opens the dialog
        /// instead of changing sequence.
        /// </summary>
        private void OnClickSubscribe(TopPageButtonController controller)
        {
            var model = controller.Model;
            if (model != null && model.IsLock)
            {
                ConfirmationDialog dialog;
                // An empty title term means a level lock, which uses the unlock dialog. The
                // unspecified case uses the OK dialog with its title term.
                if(string.IsNullOrEmpty(model.LockDialogTitleTerm))
                {
                    dialog = DialogManager.CreateUnlockDialog(
                        model.LockDialogDescription,
                        "Dialog/LabelOkButton",
                        null
                    );
                }
                else
                {
                    dialog = DialogManager.CreateOkDialog(
                        model.LockDialogTitleTerm,
                        model.LockDialogDescription,
                        "Dialog/LabelOkButton",
                        null,
                        false,
                        InteractableMask.Default
                    );
                }
                // While the dialog is open, the back key goes to it; a later dialog replaces this
                // redirect.
                backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(dialog);
            }
            else if (controller == EventButton)
            {
                LiveLessonSceneManager.Instance.RequestSequenceChange("event");
            }
            else
            {
                SceneModel.CurrentQuest = controller.Model.Quest;
                SceneModel.CurrentMode = LiveLessonSceneModel.Mode.ChapterSelectPage;
            }
        }
    }
}
