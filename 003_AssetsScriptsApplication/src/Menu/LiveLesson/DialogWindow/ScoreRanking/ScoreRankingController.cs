using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.UI;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking
{
    public class ScoreRankingController : DialogControllerBase
    {
        [Range(1, 10), SerializeField]
        private int listCreateUnitCount = 5;

        [SerializeField]
        private UIButton closeButton;

        [SerializeField]
        private Text stageTitleText;

        [SerializeField]
        private UIButton leaderButton;

        [SerializeField]
        private UIButton friendButton;

        [SerializeField]
        private GameObject leaderEnableGroup;

        [SerializeField]
        private GameObject leaderDisableGroup;

        [SerializeField]
        private GameObject friendEnableGroup;

        [SerializeField]
        private GameObject friendDisableGroup;

        [SerializeField]
        private GameObject noFollowersGroup;

        [SerializeField]
        private ScrollRect scrollRect;

        [SerializeField]
        private ScoreRankingPrefabContainer prefabContainer;

        [SerializeField]
        private ScoreRankingUserController playerRankingController;

        [SerializeField]
        private GameObject rankingPaddingBottom;

        private Graphic scrollRaycastTarget;

        private Dictionary<GameObject, ScoreRankingModel.Mode> rankingModeGroups;

        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(4);

        private readonly CompositeDisposable modelDisposable = new CompositeDisposable(2);

        private readonly SerialDisposable requestRankingDisposable = new SerialDisposable();

        private readonly SerialDisposable createListDisposable = new SerialDisposable();

        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        private GameObject ListLoadingIcon { get; set; }

        public UIButton CloseButton
        {
            get
            {
                return closeButton;
            }
        }

        public Text StageTitleText
        {
            get
            {
                return stageTitleText;
            }
        }

        public UIButton LeaderButton
        {
            get
            {
                return leaderButton;
            }
        }

        public UIButton FriendButton
        {
            get
            {
                return friendButton;
            }
        }

        public GameObject LeaderEnableGroup
        {
            get
            {
                return leaderEnableGroup;
            }
        }

        public GameObject LeaderDisableGroup
        {
            get
            {
                return leaderDisableGroup;
            }
        }

        public GameObject FriendEnableGroup
        {
            get
            {
                return friendEnableGroup;
            }
        }

        public GameObject FriendDisableGroup
        {
            get
            {
                return friendDisableGroup;
            }
        }

        public GameObject NoFollowersGroup
        {
            get
            {
                return noFollowersGroup;
            }
        }

        public ScrollRect ScrollRect
        {
            get
            {
                return scrollRect;
            }
        }

        public ScoreRankingPrefabContainer PrefabContainer
        {
            get
            {
                return prefabContainer;
            }
        }

        public ScoreRankingUserController PlayerRankingController
        {
            get
            {
                return playerRankingController;
            }
        }

        public GameObject RankingPaddingBottom
        {
            get
            {
                return rankingPaddingBottom;
            }
        }

        public int ListCreateUnitCount
        {
            get
            {
                return listCreateUnitCount;
            }
        }

        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get
            {
                return LiveLessonSceneModel.Content.ScoreRanking;
            }
        }

        private Graphic ScrollRaycastTarget
        {
            get
            {
                return scrollRaycastTarget ?? (scrollRaycastTarget = ScrollRect.content.GetComponent<Graphic>());
            }
        }

        private Dictionary<GameObject, ScoreRankingModel.Mode> RankingModeGroups
        {
            get
            {
                if (rankingModeGroups != null)
                {
                    return rankingModeGroups;
                }
                rankingModeGroups = new Dictionary<GameObject, ScoreRankingModel.Mode>
                {
                    { LeaderEnableGroup, ScoreRankingModel.Mode.Leader },
                    { LeaderDisableGroup, ScoreRankingModel.Mode.Friend },
                    { FriendEnableGroup, ScoreRankingModel.Mode.Friend },
                    { FriendDisableGroup, ScoreRankingModel.Mode.Leader }
                };
                return rankingModeGroups;
            }
        }

        private ScoreRankingModel.Mode mode;

        public ScoreRankingModel.Mode Mode
        {
            get
            {
                return mode;
            }

            private set
            {
                mode = value;
                foreach (var pair in RankingModeGroups)
                {
                    if (pair.Key == null)
                    {
                        continue;
                    }
                    pair.Key.SetActive(pair.Value == mode);
                }
            }
        }

        public ScoreRankingModel Model { get; private set; }

        public override void Initialize(LiveLessonSceneModel model)
        {
            base.Initialize(model);

            OnChangeActiveAsObservable().Subscribe(active =>
            {
                modelDisposable.Clear();
                if (active)
                {
                    Model = ScoreRankingModel.Create(SceneModel.CurrentStage);
                    Model.OnChangePuzzleRankingAsObservable().Subscribe(_ => {
                        UpdateList();
                        UpdatePlayerRanking();
                    }).AddTo(modelDisposable);
                    Model.OnChangeCurrentModeAsObservable().Subscribe(_ => UpdateUI()).AddTo(modelDisposable);
                    backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(CloseButton);
                }
                else
                {
                    Cleanup();
                    if(ListLoadingIcon){
                        Destroy(ListLoadingIcon);
                        ListLoadingIcon = null;
                    }
                    Model = null;
                    backKeyDisposable.Disposable = null;
                }
            }).AddTo(compositeDisposable);

            CloseButton.OnClickAsObservable().Subscribe(_ => SceneModel.CurrentMode = SceneModel.ModeFromCurrentBriefingType).AddTo(compositeDisposable);

            LeaderButton.OnClickAsObservable().Subscribe(_ =>
            {
                if (Model != null)
                {
                    Model.CurrentMode = ScoreRankingModel.Mode.Leader;
                }
            }).AddTo(compositeDisposable);

            FriendButton.OnClickAsObservable().Subscribe(_ =>
            {
                if (Model != null)
                {
                    Model.CurrentMode = ScoreRankingModel.Mode.Friend;
                }
            }).AddTo(compositeDisposable);
        }

        public override void Destroy()
        {
            Model = null;
            compositeDisposable.Dispose();
            modelDisposable.Dispose();
            requestRankingDisposable.Dispose();
            createListDisposable.Dispose();
            backKeyDisposable.Dispose();
            base.Destroy();
        }

        private void UpdateUI()
        {
            Cleanup();

            requestRankingDisposable.Disposable = null;
            if (Model == null)
            {
                return;
            }

            StageTitleText.text = Model.StageDescription;

            Mode = Model.CurrentMode;

            requestRankingDisposable.Disposable = Model.RequestGetRankingAsObservable().First().Subscribe(ranking => Model.PuzzleRanking = ranking);
        }

        private void UpdateList()
        {
            Cleanup();
            CreateList();
        }

        private void CreateList()
        {
            createListDisposable.Disposable = null;

            ScrollRaycastTarget.raycastTarget = false;

            ScrollRect.verticalNormalizedPosition = 1f;

            if(!ListLoadingIcon){
                ListLoadingIcon = LoadingIcon.CreateLoadingIcon(ScrollRect.viewport, Vector3.zero);

                var rt = ListLoadingIcon.GetComponent<RectTransform>();
                if(rt){
                    rt.anchoredPosition = Vector2.zero;
                }
            }else{
                ListLoadingIcon.SetActive(true);
            }

            ScrollRect.content.gameObject.SetActive(false);

            if (Model == null || Model.PuzzleRanking == null || !IsActive)
            {
                return;
            }

            Proto.Ranking ranking;
            if (Model.CurrentMode == ScoreRankingModel.Mode.Friend)
            {
                ranking = Model.PuzzleRanking.friend;
                if (ranking == null || !ranking.ranker.Any())
                {
                    if (NoFollowersGroup)
                    {
                        NoFollowersGroup.SetActive(true);
                    }
                }
            }
            else
            {
                ranking = Model.PuzzleRanking.leader;
            }

            createListDisposable.Disposable = Observable.FromCoroutine<Proto.RankUser>(observer => RankingElementCoroutine(observer, ranking)).Subscribe(
                    rankUser =>
                    {
                        var userModel = ScoreRankingUserModel.Create(rankUser, ranking);
                        var controller = PrefabContainer.CreateInstance(userModel, ScrollRect.content);
                        controller.Initialize(userModel);
                    },
                    () =>
                    {
                        RankingPaddingBottom.transform.SetParent(ScrollRect.content, false);
                        RankingPaddingBottom.SetActive(true);
#if !DEBUG
                        RankingPaddingBottom.hideFlags = HideFlags.None;
#endif
                        if(ListLoadingIcon){
                            ListLoadingIcon.SetActive(false);
                        }
                        ScrollRect.content.gameObject.SetActive(true);

                        LayoutRebuilder.ForceRebuildLayoutImmediate(ScrollRect.content);

                        if (ranking != null) {
                            if (ranking.player != null) {
                                SetScrollPosition (ranking.player.uid);
                            }
                        }

                        ScrollRaycastTarget.raycastTarget = true;
                    });
        }

        private IEnumerator RankingElementCoroutine(IObserver<Proto.RankUser> observer, Proto.Ranking ranking)
        {
            if (ranking != null)
            {
                var counter = 0;
                foreach (var rankUser in ranking.ranker)
                {
                    observer.OnNext(rankUser);
                    if (++counter == ListCreateUnitCount)
                    {
                        yield return null;
                        counter = 0;
                    }
                }
                yield return null;
            }
            observer.OnCompleted();
        }

        private void UpdatePlayerRanking()
        {
            PlayerRankingController.Clear();
            if (Model == null || Model.PuzzleRanking == null)
            {
                return;
            }
            var ranking = Model.CurrentMode == ScoreRankingModel.Mode.Friend
                ? Model.PuzzleRanking.friend
                : Model.PuzzleRanking.leader;
            if (ranking == null || ranking.player == null)
            {
                return;
            }
            var userModel = ScoreRankingUserModel.Create(ranking.player, ranking);
            PlayerRankingController.Initialize(userModel);
        }

        private void Cleanup()
        {
            requestRankingDisposable.Disposable = null;
            createListDisposable.Disposable = null;
            ScrollRect.content.DetachChildren();
            PrefabContainer.Cleanup();
            PlayerRankingController.Clear();
            if (RankingPaddingBottom)
            {
                RankingPaddingBottom.SetActive(false);
#if !DEBUG
                RankingPaddingBottom.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
#endif
            }
            if (NoFollowersGroup)
            {
                NoFollowersGroup.SetActive(false);
            }
        }

        private bool SetScrollPosition(long userId)
        {
            var contentHeight = this.ScrollRect.content.sizeDelta.y;
            var viewportHeight = this.ScrollRect.viewport.rect.height;
            if (contentHeight <= viewportHeight)
            {
                return false;
            }

            var controllers = ScrollRect.content.GetComponentsInChildren<ScoreRankingUserController>();
            var tup = controllers.Select((c, i) => new { Controller = c, Index = i }).FirstOrDefault(e => e.Controller.UserModel.UserId == userId);
            if (tup == null)
            {
                return false;
            }
            var index = tup.Index;

            if (index < 0 || ScrollRect.content.childCount <= index)
            {
                return false;
            }

            var child = ScrollRect.content.GetChild(index);

            if (child == null)
            {
                return false;
            }

            var rect = child.GetComponent<RectTransform>();
            if (rect == null)
            {
                return false;
            }

            var displayHeight = contentHeight - viewportHeight;
            if (Mathf.Approximately(displayHeight, 0f))
            {
                return false;
            }

            var targetPos = -rect.anchoredPosition.y;
            var focusTotalHeight = targetPos - (viewportHeight / 2);

            var pivotPosition = focusTotalHeight / displayHeight;
            ScrollRect.verticalNormalizedPosition = Mathf.Clamp01(1 - pivotPosition);
            return true;
        }
    }
}
