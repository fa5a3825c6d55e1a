/*
 * Keeps the state of the live lesson menu scene: which page mode is active, which visual parts
 * that mode shows, and the quest, chapter and stage picked by the player. Assigning a quest
 * refills the chapter lists and clears the chapter; assigning a chapter refills the stage list and
 * clears the stage, so higher levels must be set before lower ones. StartModeChangeToContentChange
 * must be subscribed for CurrentContents and CurrentBriefingType to follow mode changes.
 * SaveUnlockStageList takes a snapshot of unlocks and ranks that the later Get/Is diff methods
 * compare against and then discard. It also holds one guest list per briefing type and routes
 * feature events to their event top sequences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event;
using Assets.Scripts.Application.Quests;
using Assets.Scripts.Application.Service;
using Quanonia;
using Proto;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson
{
    /// <summary>
    /// Instances come only from the static Create overloads, since the constructor is protected;
    /// StartMode records the page to open while CurrentMode still begins at Initialize.
    /// </summary>
    public class LiveLessonSceneModel
    {
        public const int CacheLevel = 80100;

        public enum Mode
        {
            Initialize = 0,
            Reset = 1,
            TopPage = 2,
            ChapterSelectPage = 3,
            StageSelectPage = 4,
            StageBriefingTop = 5,
            GuestListTop = 6,
            RewardsTop = 7,
            ScoreRanking = 8,
            SecretReleaseConditionsTop = 9,
            EncoreStageBriefingTop = 10,
        }

        /// <summary>
        /// Each value is a distinct bit, so a mode's visible parts are combined with | and tested
        /// with &amp;; zero means nothing is shown.
        /// </summary>
        [Flags]
        public enum Content
        {
            Nothing = 0,
            BgGenericBlue = 1,
            TopPage = 2,
            ChapterSelectPage = 4,
            StageSelectPage = 8,
            DialogWindow = 16,
            StageBriefingTop = 32,
            GuestListTop = 64,
            RewardsTop = 128,
            ScoreRanking = 256,
            SecretReleaseConditionsTop = 512,
            EncoreStageBriefingTop = 1024,
        }

        public enum BriefingType
        {
            Puzzle = 0,
            Encore = 1,
        }

        /// <summary>
        /// The Saved* members start null, meaning no snapshot exists, so the diff methods return
        /// null or false until SaveUnlockStageList has run with a chapter set.
        /// </summary>
        protected LiveLessonSceneModel()
        {
            CurrentQuestList = new List<Quest>();
            CurrentChapterPublishList = new List<Chapter>();
            CurrentChapterList = new List<Chapter>();
            CurrentStageList = new List<Stage>();
            SavedUnlockStageList = null;
            SavedNextChapterEnable = null;
            SavedStageRankList = null;
        }

        #region モードロジック

        private ReactiveProperty<Mode> _currentModeReactive;

        private ReactiveProperty<Mode> CurrentModeReactive
        {
            get
            {
                // Created lazily on first access, starting at Initialize.
                return _currentModeReactive ?? (_currentModeReactive = new ReactiveProperty<Mode>(Mode.Initialize));
            }
        }

        public Mode CurrentMode
        {
            get { return CurrentModeReactive.Value; }
            // PrevMode takes the old value even when the new value is the same, so PrevMode then
            // equals CurrentMode; ReactiveProperty publishes only when the value differs, so no
            // mode event fires in that case.
            set
            {
                PrevMode = CurrentModeReactive.Value;
                CurrentModeReactive.Value = value;
            }
        }

        public Mode PrevMode { get; private set; }

        public Mode StartMode { get; private set; }

        /// <summary>
        /// A ReactiveProperty sends its current value to each new subscriber, so subscribers handle
        /// the present mode at once and then every later change.
        /// </summary>
        public IObservable<Mode> OnChangeCurrentModeAsObservable()
        {
            return CurrentModeReactive.AsObservable();
        }

        #endregion

        #region コンテンツロジック

        private ReactiveProperty<Content> _currentContentsReactive;

        private ReactiveProperty<Content> CurrentContentsReactive
        {
            get
            {
                return _currentContentsReactive ??
                       (_currentContentsReactive = new ReactiveProperty<Content>((Content) 0));
            }
        }

        public Content CurrentContents
        {
            get { return CurrentContentsReactive.Value; }
            set { CurrentContentsReactive.Value = value; }
        }

        /// <summary>
        /// Skips the value present at subscription, so only later assignments reach the subscriber.
        /// </summary>
        public IObservable<Content> OnChangeContentsAsObservable()
        {
            return CurrentContentsReactive.SkipLatestValueOnSubscribe();
        }

        public Content CurrentEnableContents
        {
            get
            {
                Content contents;
                // Every defined Mode has an entry, so the zero fallback is hit only for values
                // outside the enum.
                if (!EnableContents.TryGetValue(CurrentMode, out contents))
                {
                    contents = (Content) 0;
                }

                return contents;
            }
        }

        public Content CurrentFilterContents
        {
            get
            {
                Content contents;
                // Only the stage select and dialog modes have filter bits; every other mode yields
                // Nothing.
                if (!FilterContents.TryGetValue(CurrentMode, out contents))
                {
                    contents = (Content) 0;
                }

                return contents;
            }
        }

        #endregion

        #region 演出タイプのロジック

        /// <summary>
        /// The full set of parts each mode wants shown; the dialog modes keep StageSelectPage so
        /// the page stays visible behind the dialog window.
        /// </summary>
        private static readonly Dictionary<Mode, Content> EnableContents = new Dictionary<Mode, Content>()
        {
            {Mode.Initialize, (Content) 0},
            {Mode.Reset, (Content) 0},
            {Mode.TopPage, Content.BgGenericBlue | Content.TopPage},
            {Mode.ChapterSelectPage, Content.BgGenericBlue | Content.ChapterSelectPage},
            {Mode.StageSelectPage, Content.StageSelectPage},
            {
                Mode.StageBriefingTop,
                Content.StageSelectPage | Content.DialogWindow | Content.StageBriefingTop
            },
            {Mode.GuestListTop, Content.StageSelectPage | Content.DialogWindow | Content.GuestListTop},
            {Mode.RewardsTop, Content.StageSelectPage | Content.DialogWindow | Content.RewardsTop},
            {Mode.ScoreRanking, Content.StageSelectPage | Content.DialogWindow | Content.ScoreRanking},
            {
                Mode.SecretReleaseConditionsTop,
                Content.StageSelectPage | Content.DialogWindow | Content.SecretReleaseConditionsTop
            },
            {
                Mode.EncoreStageBriefingTop,
                Content.StageSelectPage | Content.DialogWindow | Content.EncoreStageBriefingTop
            },
        };

        /// <summary>
        /// Bits listed here are carried over from the previous contents instead of being set or
        /// cleared by the mode, so the blue background stays if it was already shown and stays
        /// hidden if it was not.
        /// </summary>
        private static readonly Dictionary<Mode, Content> FilterContents = new Dictionary<Mode, Content>()
        {
            {Mode.StageSelectPage, Content.BgGenericBlue},
            {Mode.StageBriefingTop, Content.BgGenericBlue},
            {Mode.GuestListTop, Content.BgGenericBlue},
            {Mode.RewardsTop, Content.BgGenericBlue},
            {Mode.ScoreRanking, Content.BgGenericBlue},
            {Mode.SecretReleaseConditionsTop, Content.BgGenericBlue},
            {Mode.EncoreStageBriefingTop, Content.BgGenericBlue}
        };

        /// <summary>
        /// Only the two briefing modes have entries; entering any other mode leaves
        /// CurrentBriefingType unchanged.
        /// </summary>
        private static readonly Dictionary<Mode, BriefingType> ModeBriefingType = new Dictionary<Mode, BriefingType>()
        {
            {Mode.StageBriefingTop, BriefingType.Puzzle},
            {Mode.EncoreStageBriefingTop, BriefingType.Encore},
        };

        /// <summary>
        /// Defaults to Puzzle (value 0) until a briefing mode is entered while the mode-to-content
        /// subscription is active.
        /// </summary>
        public BriefingType CurrentBriefingType { get; private set; }

        public Mode ModeFromCurrentBriefingType
        {
            // Each briefing type maps to exactly one mode here, so First always finds a match.
            get { return ModeBriefingType.First(pair => pair.Value == CurrentBriefingType).Key; }
        }

        #region イベントページ遷移用

        /// <summary>
        /// For each event feature type, the mode at which navigation leaves the normal flow and
        /// returns to that event's top sequence.
        /// </summary>
        private static readonly Dictionary<MasterUtil.FeatureType, Mode> FeatureTypeBreakList =
            new Dictionary<MasterUtil.FeatureType, Mode>()
            {
                {MasterUtil.FeatureType.Event01, Mode.ChapterSelectPage},
                {MasterUtil.FeatureType.Event02, Mode.StageSelectPage},
                {MasterUtil.FeatureType.Event03, Mode.ChapterSelectPage},
            };

        private static readonly Dictionary<MasterUtil.FeatureType, string> FeatureEventTopSequenceList =
            new Dictionary<MasterUtil.FeatureType, string>()
            {
                {MasterUtil.FeatureType.Event01, "event01"},
                {MasterUtil.FeatureType.Event02, "event02"},
                {MasterUtil.FeatureType.Event03, "event03"},
            };

        /// <summary>
        /// True only when a feature is set, its type has a break mode and the given mode equals it;
        /// for example an Event02 feature breaks at StageSelectPage but not at ChapterSelectPage.
        /// </summary>
        public bool CheckFeatureBreak(Mode currentMode)
        {
            if (CurrentFeature == null)
            {
                return false;
            }

            Mode breakMode;
            if (!FeatureTypeBreakList.TryGetValue((MasterUtil.FeatureType) CurrentFeature.type, out breakMode))
            {
                return false;
            }

            if (currentMode != breakMode)
            {
                return false;
            }

            return true;
        }

        public bool SetJumpToEventTop(LiveLessonSceneManager manager)
        {
            if (manager == null || CurrentFeature == null)
            {
                return false;
            }

            // A chapter id of 0 stands for no chapter and is not copied into the jump argument.
            return SetJumpToEventTop(manager, CurrentFeature, CurrentChapter != null ? CurrentChapter.Value.ChapterId : 0);
        }

        private static bool SetJumpToEventTop(LiveLessonSceneManager manager, Quanonia.Feature feature, long chapterId = 0)
        {
            if (manager == null || feature == null)
            {
                return false;
            }

            string sequenceCode;
            // Feature types without a sequence code return false before the manager is asked for
            // anything.
            if (!FeatureEventTopSequenceList.TryGetValue((MasterUtil.FeatureType) feature.type, out sequenceCode))
            {
                return false;
            }

            // The jump argument is set only after the manager accepts the sequence change, so a
            // refused request leaves no argument behind.
            if (!manager.RequestSequenceChange(sequenceCode, null))
            {
                return false;
            }

            var arg = new EventArg(feature.id);
            if (chapterId != 0)
            {
                arg.chapterId = chapterId;
            }

            manager.SetJumpArg(arg);
            return true;
        }

        #endregion

        #endregion

        #region 各種ページクラスから参照されるデータを保持するMVPモデル

        #region クエスト

        public List<Quest> CurrentQuestList { get; private set; }

        private Quest currentQuest;

        /// <summary>
        /// Setting a quest resets everything below it: the chapter lists are cleared and refilled
        /// from master data, and assigning CurrentChapter = null also clears the stage list,
        /// CurrentStage and the next stage button type.
        /// </summary>
        public Quest CurrentQuest
        {
            get { return currentQuest; }
            set
            {
                currentQuest = value;

                CurrentChapterPublishList.Clear();
                CurrentChapterList.Clear();
                CurrentChapter = null;
                CurrentFeature = null;

                if (currentQuest != null)
                {
                    CurrentChapterPublishList.AddRange(MasterUtil.GetChapterCurrentPublishList(currentQuest.id));
                    CurrentChapterList.AddRange(MasterUtil.GetChapterCurrentList(currentQuest.id));
                    CurrentFeature = MasterUtil.GetFeatureByFeatureId(currentQuest.feature_id);
                }

                // The encore model is created with this model on the first assignment, even when
                // the quest is null; later assignments call Update so it can read the refreshed
                // chapter and feature data.
                if (EncoreModel == null)
                {
                    EncoreModel = EncoreModel.Create(this);
                }
                else
                {
                    EncoreModel.Update();
                }
            }
        }

        /// <summary>
        /// Searches CurrentQuestList, which stays empty until UpdateCurrentQuestIdList fills it;
        /// returns null when no quest has that type.
        /// </summary>
        public Quest GetCurrentQuest(MasterUtil.QuestType type)
        {
            return CurrentQuestList.FirstOrDefault(quest => quest.type == (int) type);
        }

        #endregion

        #region 章

        public List<Chapter> CurrentChapterPublishList { get; private set; }

        public List<Chapter> CurrentChapterList { get; private set; }

        private MasterChapter? currentChapter;

        public MasterChapter? CurrentChapter
        {
            get { return currentChapter; }
            // Clears the stage list and the selected stage before refilling, so the stage must be
            // assigned after the chapter.
            set
            {
                currentChapter = value;

                CurrentStageList.Clear();
                CurrentStage = null;

                if (currentChapter != null)
                {
                    CurrentStageList.AddRange(MasterUtil.GetStageCurrentList(currentChapter.Value.ChapterId));
                }

                // Reset on every assignment, including reassigning the same chapter.
                NextStageButtonPartsType = StageButtonModel.PartsType.None;
            }
        }

        public StageButtonModel.PartsType NextStageButtonPartsType { get; set; }

        /// <summary>
        /// Null unless a chapter is selected, master data gives a previous chapter, and that
        /// chapter is also in CurrentChapterList; this keeps navigation inside the current quest's
        /// listed chapters.
        /// </summary>
        public Chapter PrevChapter
        {
            get
            {
                if (CurrentChapter == null || !CurrentChapterList.Any())
                {
                    return null;
                }

                Chapter prevChapter = MasterUtil.GetPrevChapterIfSingle(CurrentChapter.Value.ChapterId);
                if (prevChapter == null)
                {
                    return null;
                }

                if (!CurrentChapterList.Contains(prevChapter))
                {
                    return null;
                }

                return prevChapter;
            }
        }

        public Chapter NextChapter
        {
            get
            {
                if (CurrentChapter == null || !CurrentChapterList.Any())
                {
                    return null;
                }

                Chapter nextChapter = MasterUtil.GetNextChapterIfSingle(CurrentChapter.Value.ChapterId);
                if (nextChapter == null)
                {
                    return null;
                }

                if (!CurrentChapterList.Contains(nextChapter))
                {
                    return null;
                }

                return nextChapter;
            }
        }

        /// <summary>
        /// Unlike NextChapter this does not require the chapter to be in CurrentChapterList, so it
        /// can be true while NextChapter is null.
        /// </summary>
        public bool IsExistNextChapter
        {
            get
            {
                return CurrentChapter != null &&
                       MasterUtil.GetNextChapterIfSingle(CurrentChapter.Value.ChapterId) != null;
            }
        }

        /// <summary>
        /// Returns -1 when no chapter is selected or the list is empty, and IndexOf also gives -1
        /// when the chapter is not in the list.
        /// </summary>
        public int CurrentChapterIndex
        {
            get
            {
                if (CurrentChapter == null || !CurrentChapterList.Any())
                {
                    return -1;
                }

                if (CurrentChapter == null)
                {
                    return -1;
                }

                Chapter chapter = MasterUtil.GetChapter(CurrentChapter.Value.ChapterId);
                return CurrentChapterList.IndexOf(chapter);
            }
        }

        #endregion

        #region ステージ

        public List<Stage> CurrentStageList { get; private set; }

        public Stage CurrentStage { get; set; }

        #endregion

        #region 解禁ステージ

        private List<long> SavedUnlockStageList { get; set; }

        private bool? SavedNextChapterEnable { get; set; }

        /// <summary>
        /// Returns the ids unlocked now but missing from the snapshot, then drops the snapshot so a
        /// second call returns null; for example saved {1, 2} and now {1, 2, 3} give {3}.
        /// </summary>
        public List<long> GetUnlockStageDiffList()
        {
            if (SavedUnlockStageList == null)
            {
                return null;
            }

            // Returns before the snapshot is cleared, so it survives until a chapter is set.
            if (CurrentChapter == null)
            {
                return null;
            }

            List<long> diff =
                MasterUtil.GetStageUnlockedList(CurrentChapter.Value.ChapterId).Select(s => s.id).ToList();
            diff.RemoveAll(SavedUnlockStageList.Contains);

            SavedUnlockStageList = null;
            return diff;
        }

        /// <summary>
        /// True only when the snapshot had no next chapter and one exists now; the flag is consumed
        /// either way, so the result is reported once.
        /// </summary>
        public bool IsUnlockStageGoal()
        {
            if (SavedNextChapterEnable == null)
            {
                return false;
            }

            bool isUnlockGoal = !SavedNextChapterEnable.Value && NextChapter != null;

            SavedNextChapterEnable = null;
            return isUnlockGoal;
        }

        #endregion

        #region ステージランク

        private Dictionary<long, LiveLessonService.Rank> SavedStageRankList { get; set; }

        /// <summary>
        /// Lists the current chapter's stages whose rank differs from the snapshot, then drops the
        /// snapshot so a second call returns null.
        /// </summary>
        public List<Stage> GetStageRankDiffList()
        {
            if (SavedStageRankList == null)
            {
                return null;
            }

            if (CurrentChapter == null)
            {
                return null;
            }

            List<Stage> diff = MasterUtil.GetStageList(CurrentChapter.Value.ChapterId)
                .Where(stage =>
                {
                    LiveLessonService.Rank savedRank;
                    // Stages missing from the snapshot are never reported, even if they now have a
                    // rank.
                    if (!SavedStageRankList.TryGetValue(stage.id, out savedRank))
                    {
                        return false;
                    }

                    LiveLessonService.Rank rank = LiveLessonService.GetUserStageRank(stage.id);

                    // ランクの値の大小関係は考慮しない
                    return savedRank != rank;
                }).ToList();

            SavedStageRankList = null;
            return diff;
        }

        #endregion

        #region FeatureEvent

        public Feature CurrentFeature { get; private set; }

        /// <summary>
        /// False without a feature; otherwise asks master data whether the current app time falls
        /// in the feature's session term.
        /// </summary>
        public bool IsFeatureInSession
        {
            get
            {
                if (CurrentFeature == null)
                {
                    return false;
                }

                var term = MasterUtil.GetFeatureTerm(CurrentFeature, AppTimeUtil.Now);
                return term == MasterUtil.FeatureTerm.Session;
            }
        }

        public EncoreModel EncoreModel { get; private set; }

        #endregion

        #region 助っ人

        /// <summary>
        /// Holds one guest list and a selected index as reactive properties, so views can react to
        /// either changing separately.
        /// </summary>
        public class GuestListContainer
        {
            private ReactiveProperty<List<ListUser>> reactiveList;

            private ReactiveProperty<List<ListUser>> ReactiveList
            {
                get { return reactiveList ?? (reactiveList = new ReactiveProperty<List<ListUser>>(null)); }
            }

            public List<ListUser> List
            {
                get { return ReactiveList.Value; }
                set { ReactiveList.Value = value; }
            }

            private IntReactiveProperty reactiveIndex;

            private IntReactiveProperty ReactiveIndex
            {
                get { return reactiveIndex ?? (reactiveIndex = new IntReactiveProperty(0)); }
            }

            public int Index
            {
                get { return ReactiveIndex.Value; }
                set { ReactiveIndex.Value = value; }
            }

            /// <summary>
            /// Null when no list is set or the index is out of range, so callers need no bounds
            /// checks; for example index 3 with 3 guests gives null.
            /// </summary>
            public ListUser Guest
            {
                get
                {
                    if (List == null)
                    {
                        return null;
                    }

                    if (Index < 0 || Index >= List.Count)
                    {
                        return null;
                    }

                    return List[Index];
                }
            }

            /// <summary>
            /// Emits the container itself instead of the list, once at subscription and again on
            /// each change to a different list.
            /// </summary>
            public IObservable<GuestListContainer> OnChangeListAsObservable()
            {
                return ReactiveList.AsObservable().Select(_ => this);
            }

            public IObservable<GuestListContainer> OnChangeIndexAsObservable()
            {
                return ReactiveIndex.AsObservable().Select(_ => this);
            }

            /// <summary>
            /// After Clear, Guest returns null until a new list is assigned.
            /// </summary>
            public void Clear()
            {
                List = null;
                Index = 0;
            }
        }

        /// <summary>
        /// One container per briefing type, so puzzle and encore briefings keep separate guest
        /// selections.
        /// </summary>
        private readonly Dictionary<BriefingType, GuestListContainer> GuestLists =
            new Dictionary<BriefingType, GuestListContainer>()
            {
                {BriefingType.Puzzle, new GuestListContainer()},
                {BriefingType.Encore, new GuestListContainer()}
            };

        /// <summary>
        /// The indexer throws for a type with no entry; both defined briefing types have one.
        /// </summary>
        public GuestListContainer GetGuestListContainer(BriefingType type)
        {
            return GuestLists[type];
        }

        /// <summary>
        /// Follows CurrentBriefingType, so it switches containers only when the subscription
        /// records a new briefing mode.
        /// </summary>
        public GuestListContainer CurrentGuestListContainer
        {
            get { return GetGuestListContainer(CurrentBriefingType); }
        }

        #endregion

        #region 背景

        /// <summary>
        /// Prefers the 3D model resource when it is nonzero and falls back to the 2D background; 0
        /// when no chapter is selected.
        /// </summary>
        public long BGResourceId
        {
            get
            {
                if (CurrentChapter == null)
                {
                    return 0;
                }

                if (CurrentChapter.Value.BackgroundModelResourceId != 0)
                {
                    return CurrentChapter.Value.BackgroundModelResourceId;
                }

                return CurrentChapter.Value.BackgroundResourceId;
            }
        }

        /// <summary>
        /// Matches BGResourceId: BG3D exactly when the model resource id is nonzero, otherwise
        /// BG2D.
        /// </summary>
        public BGType BGType
        {
            get
            {
                if (CurrentChapter == null)
                {
                    return BGType.BG2D;
                }

                if (CurrentChapter.Value.BackgroundModelResourceId != 0)
                {
                    return BGType.BG3D;
                }

                return BGType.BG2D;
            }
        }

        #endregion

        #endregion

        public bool IsViaLauncher { get; set; }

        #region エントリーポイント

        public static LiveLessonSceneModel Create(Mode startMode = Mode.TopPage)
        {
            // Only StartMode is set here; CurrentMode stays Initialize until the caller changes
            // it.
            var model = new LiveLessonSceneModel {StartMode = startMode};
            return model;
        }

        public static LiveLessonSceneModel Create(Quest quest)
        {
            var model = Create(Mode.ChapterSelectPage);
            model.CurrentQuest = quest;
            return model;
        }

        /// <summary>
        /// The quest is looked up from the chapter and assigned first, because setting CurrentQuest
        /// clears CurrentChapter.
        /// </summary>
        public static LiveLessonSceneModel Create(Chapter chapter)
        {
            var model = Create(Mode.StageSelectPage);
            Quest quest = MasterUtil.GetQuest(chapter.quest_id);
            model.CurrentQuest = quest;
            model.CurrentChapter = MasterChapter.From(chapter);
            return model;
        }

        /// <summary>
        /// Quest, chapter and stage are assigned top-down, since each setter clears the level below
        /// it.
        /// </summary>
        public static LiveLessonSceneModel Create(Stage stage)
        {
            var model = Create(Mode.StageBriefingTop);
            Chapter chapter = MasterUtil.GetChapter(stage.chapter_id);
            Quest quest = MasterUtil.GetQuest(chapter.quest_id);
            model.CurrentQuest = quest;
            model.CurrentChapter = MasterChapter.From(chapter);
            model.CurrentStage = stage;
            return model;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Must run before GetCurrentQuest can find anything, since the constructor leaves the
        /// quest list empty.
        /// </summary>
        public void UpdateCurrentQuestIdList()
        {
            CurrentQuestList.Clear();
            CurrentQuestList.AddRange(MasterUtil.GetQuestCurrentList());
        }

        public void SetStartModeToCurrentMode()
        {
            StartMode = CurrentMode;
        }

        public void SetStartMode(Mode startMode)
        {
            StartMode = startMode;
        }

        /// <summary>
        /// The returned subscription keeps CurrentContents and CurrentBriefingType in step with the
        /// mode until it is disposed; because the mode observable replays its current value, the
        /// current mode is applied immediately.
        /// </summary>
        public IDisposable StartModeChangeToContentChange()
        {
            return OnChangeCurrentModeAsObservable()
                .Where(mode => EnableContents.ContainsKey(mode))
                .Subscribe(mode =>
                {
                    Content enableContents = EnableContents[mode];

                    Content filteredContents;
                    if (!FilterContents.TryGetValue(mode, out filteredContents))
                    {
                        filteredContents = (Content) 0;
                    }

                    // Mode bits outside the filter replace the old contents, and filter bits keep
                    // their old state; from TopPage (contents 3) to StageSelectPage this gives (8
                    // & ~1) | (3 & 1) = 9, while from Initialize (0) it gives 8, without the blue
                    // background.
                    CurrentContents = (enableContents & ~filteredContents) | (CurrentContents & filteredContents);

                    BriefingType briefingType;
                    if (ModeBriefingType.TryGetValue(mode, out briefingType))
                    {
                        CurrentBriefingType = briefingType;
                    }
                });
        }

        /// <summary>
        ///     モードに依存するModelのデータを、Modelが持つ現状のデータから再構築する
        /// </summary>
        public void Setup()
        {
            // The values are read out first because each setter clears the levels below it;
            // re-assigning them in order reloads the lists from master data and keeps the
            // selection.
            Quest quest = CurrentQuest;
            MasterChapter? chapter = CurrentChapter;
            Stage stage = CurrentStage;

            CurrentQuest = quest;
            CurrentChapter = chapter;
            CurrentStage = stage;
        }

        /// <summary>
        /// ステージの解放状態、解放されているステージランクを退避させます。
        /// </summary>
        public void SaveUnlockStageList()
        {
            // All three are cleared first, so a call with no chapter leaves no old snapshot for
            // the diff methods.
            SavedUnlockStageList = null;
            SavedNextChapterEnable = null;
            SavedStageRankList = null;

            if (CurrentChapter == null)
            {
                return;
            }

            SavedUnlockStageList =
                MasterUtil.GetStageUnlockedList(CurrentChapter.Value.ChapterId).Select(s => s.id).ToList();
            SavedNextChapterEnable = NextChapter != null;
            // ToDictionary throws if master data returns two stages with the same id.
            SavedStageRankList = MasterUtil.GetStageList(CurrentChapter.Value.ChapterId).ToDictionary(
                stage => stage.id,
                stage => LiveLessonService.GetUserStageRank(stage.id));
        }

        #endregion
    }
}
