/*
 * Generic base for the stage briefing dialog. It wires the close, unit, guest, rewards and start
 * buttons, and it runs the per-activation state. On activation it creates or keeps the model,
 * subscribes unit changes, redirects the back key to Close and refreshes the UI. On deactivation
 * it cleans up. Subscriptions made in Initialize live in a composite that is disposed only in
 * Destroy, while per-activation subscriptions sit in SerialDisposables, so assigning a new value
 * or null ends the previous one. Subclasses supply the model, the briefing type, the guest request
 * and cache clearing, and the StartStage coroutine, which the Start button runs at most once at a
 * time.
 */
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.Member;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using DG.Tweening;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.Random;
using Assets.Scripts.Application.Scene;
using Proto;
using Quanonia;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    /// <summary>
    /// 戦闘画面 Controller
    /// </summary>
    public abstract class StageBriefingTopControllerBase<T> : DialogControllerBase
        where T : StageBriefingTopModelBase
    {
        /// <summary>
        /// 閉じるボタン
        /// </summary>
        [SerializeField]
        UIButton closeButton;

        /// <summary>
        /// ユニット編成ボタン
        /// </summary>
        [SerializeField]
        UIButton unitOrganizationButton;

        /// <summary>
        /// ユニット左ボタン
        /// </summary>
        [SerializeField]
        UIButton unitLeftButton;

        /// <summary>
        /// ユニット右ボタン
        /// </summary>
        [SerializeField]
        UIButton unitRightButton;

        /// <summary>
        /// ユニットスワイプコントローラー
        /// </summary>
        [SerializeField]
        InputSwiper unitInputSwiper;

        /// <summary>
        /// ゲストを変更ボタン
        /// </summary>
        [SerializeField]
        UIButton guestsChangeButton;

        /// <summary>
        /// 報酬を見るボタン
        /// </summary>
        [SerializeField]
        UIButton rewardsButton;

        /// <summary>
        /// 開始ボタン
        /// </summary>
        [SerializeField]
        UIButton startButton;

        [SerializeField]
        GameObject invertStartButton;

        /// <summary>
        /// 章名テキスト
        /// </summary>
        [SerializeField]
        Text chapterNameText;

        /// <summary>
        /// ステージ説明テキスト
        /// </summary>
        [SerializeField]
        Text stageDescriptionText;

        /// <summary>
        /// 説明文
        /// </summary>
        [SerializeField]
        Text informationText;

        /// <summary>
        /// クエスト Slot Controller
        /// </summary>
        [SerializeField]
        MissionSlotController missionSlotController;

        /// <summary>
        /// クエストスコアラベル
        /// </summary>
        [SerializeField]
        GameObject missionScoreOnlyLabel;

        /// <summary>
        /// ユニット Slot Controller
        /// </summary>
        [SerializeField]
        UnitSlotController unitSlotController;

        /// <summary>
        /// ゲスト情報 Controller
        /// </summary>
        [SerializeField]
        GuestInfoController guestInfoController;

        /// <summary>
        /// ヘッダ: ユニット切り替え演出
        /// </summary>
        [Header("Unit Change Animation")]
        /// <summary>
        /// アニメーション対象
        /// </summary>
        [SerializeField]
        RectTransform unitChangeTarget;

        /// <summary>
        /// 移動時間
        /// </summary>
        [SerializeField]
        float unitChangeMoveSeconds = 0.2f;

        /// <summary>
        /// 移動座標
        /// </summary>
        [SerializeField]
        Vector2 unitChangeMovePosition = new Vector2(100, 0.0f);

        /// <summary>
        /// 移動イージング
        /// </summary>
        [SerializeField]
        Ease unitChangeMoveEasing = Ease.InQuad;

        /// <summary>
        /// Holds the subscriptions made in Initialize, including those a subclass adds. It is
        /// disposed only in Destroy.
        /// </summary>
        protected readonly CompositeDisposable stageBriefingCompositeDisposable = new CompositeDisposable();
        /// <summary>
        /// Each of these SerialDisposables disposes its old subscription when it is given a new
        /// one, so assigning null is how a single subscription is dropped.
        /// </summary>
        private readonly SerialDisposable changeActiveUnitIndexDisposable = new SerialDisposable();
        private readonly SerialDisposable changeGuestListDisposable = new SerialDisposable();
        private readonly SerialDisposable requestGuestListDisposable = new SerialDisposable();
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();
        /// <summary>
        /// Holds the back-key ignore wrapped around the running start coroutine. It is cleared when
        /// the coroutine completes, on cleanup and before a new start.
        /// </summary>
        private readonly CompositeDisposable ignoreBackKeyDisposable = new CompositeDisposable(1);

        /// <summary>
        /// 閉じるボタン
        /// </summary>
        public UIButton CloseButton
        {
            get
            {
                return closeButton;
            }
        }

        /// <summary>
        /// ユニット編成ボタン
        /// </summary>
        public UIButton UnitOrganizationButton
        {
            get
            {
                return unitOrganizationButton;
            }
        }

        /// <summary>
        /// ユニット左ボタン
        /// </summary>
        public UIButton UnitLeftButton
        {
            get
            {
                return unitLeftButton;
            }
        }

        /// <summary>
        /// ユニット右ボタン
        /// </summary>
        public UIButton UnitRightButton
        {
            get
            {
                return unitRightButton;
            }
        }

        /// <summary>
        /// ユニットスワイプコントローラー
        /// </summary>
        public InputSwiper UnitInputSwiper
        {
            get
            {
                return unitInputSwiper;
            }
        }

        /// <summary>
        /// ゲストを変更ボタン
        /// </summary>
        public UIButton GuestsChangeButton
        {
            get
            {
                return guestsChangeButton;
            }
        }

        /// <summary>
        /// 報酬を見るボタン
        /// </summary>
        public UIButton RewardsButton
        {
            get
            {
                return rewardsButton;
            }
        }

        /// <summary>
        /// 開始ボタン
        /// </summary>
        public UIButton StartButton
        {
            get
            {
                return startButton;
            }
        }

        /// <summary>
        /// 開始ボタン
        /// </summary>
        public GameObject InvertStartButton
        {
            get
            {
                return invertStartButton;
            }
        }


        /// <summary>
        /// 章名テキスト
        /// </summary>
        public Text ChapterNameText
        {
            get
            {
                return chapterNameText;
            }
        }

        /// <summary>
        /// ステージ説明テキスト
        /// </summary>
        public Text StageDescriptionText
        {
            get
            {
                return stageDescriptionText;
            }
        }

        /// <summary>
        /// 説明文
        /// </summary>
        public Text InformationText
        {
            get
            {
                return informationText;
            }
        }

        /// <summary>
        /// クエスト Slot Controller
        /// </summary>
        public MissionSlotController MissionSlotController
        {
            get
            {
                return missionSlotController;
            }
        }

        /// <summary>
        /// クエストスコアラベル
        /// </summary>
        public GameObject MissionScoreOnlyLabel
        {
            get
            {
                return missionScoreOnlyLabel;
            }
        }

        /// <summary>
        /// ユニット Slot Controller
        /// </summary>
        public UnitSlotController UnitSlotController
        {
            get
            {
                return unitSlotController;
            }
        }

        /// <summary>
        /// ゲスト情報 Controller
        /// </summary>
        public GuestInfoController GuestInfoController
        {
            get
            {
                return guestInfoController;
            }
        }

        /// <summary>
        /// アニメーション対象
        /// </summary>
        public RectTransform UnitChangeTarget
        {
            get
            {
                return unitChangeTarget;
            }
        }

        /// <summary>
        /// 移動時間
        /// </summary>
        public float UnitChangeMoveSeconds
        {
            get
            {
                return unitChangeMoveSeconds;
            }
        }

        /// <summary>
        /// 移動座標
        /// </summary>
        public Vector2 UnitChangeMovePosition
        {
            get
            {
                return unitChangeMovePosition;
            }
        }

        /// <summary>
        /// 移動イージング
        /// </summary>
        public Ease UnitChangeMoveEasing
        {
            get
            {
                return unitChangeMoveEasing;
            }
        }

        /// <summary>
        /// StageBriefingTop モデル
        /// </summary>
        public T Model
        {
            get;
            private set;
        }

        /// <summary>
        /// Non-null while StartStage runs. The Start button checks it so that only one start
        /// sequence can run.
        /// </summary>
        private Coroutine StartStageCoroutine
        {
            get;
            set;
        }

        /// <summary>
        /// The unit target's rest position, captured in Initialize. Each unit-change slide ends
        /// here.
        /// </summary>
        private Vector2 UnitChangeTargetAnchoredPosition
        {
            get;
            set;
        }

        /// <summary>
        /// モデルを作成する
        /// </summary>
        /// <returns>LiveLessonSceneModel.StageBriefingTop</returns>
        protected abstract T CreateModel();

        /// <summary>
        /// ブリーフィング画面 BriefingType 取得
        /// </summary>
        protected abstract LiveLessonSceneModel.BriefingType BriefingType
        {
            get;
        }

        /// <summary>
        /// ゲスト取得メソッド
        /// </summary>
        /// <param name="onComplete">
        /// PuzzleHelper          : 取得結果
        /// boolean               : キャッシュからかどうか
        /// </param>
        /// <returns>enumerator</returns>
        protected abstract IEnumerator RequestGuestList(Action<PuzzleHelper, bool> onComplete);

        /// <summary>
        /// ゲストをクリア
        /// </summary>
        protected abstract void ClearGuestListCache();

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="model">ライブレッスンシーンモデル</param>
        public override void Initialize(LiveLessonSceneModel model)
        {
            base.Initialize(model);

            // A start coroutine left over from an earlier initialization is stopped before the
            // subscriptions are wired again.
            if (this.StartStageCoroutine != null)
            {
                this.StopCoroutine(this.StartStageCoroutine);
                this.StartStageCoroutine = null;
            }

            this.OnChangeActiveAsObservable()
                .Subscribe(active =>
                {
                    if (active)
                    {
                        // The old unit-index subscription is dropped first, because Model may be
                        // replaced just below.
                        changeActiveUnitIndexDisposable.Disposable = null;
                        // The model is kept when returning from other modes such as the guest list
                        // or rewards, so the chosen unit survives. It is rebuilt only when none
                        // exists or when coming from the stage select page.
                        if (this.Model == null ||
                            this.SceneModel.PrevMode == LiveLessonSceneModel.Mode.StageSelectPage)
                        {
                            this.Model = CreateModel();
                        }

                        changeActiveUnitIndexDisposable.Disposable = Model.OnChangeUnitListIndexAsObservable()
                            .Subscribe(_ =>
                            {
                                this.UnitSlotController.Set(Model.ActiveUnit);
                            });

                        // While the dialog is active, the back key acts as a click on Close.
                        // Cleanup removes this redirect.
                        backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(this.CloseButton);

                        UpdateUI();
                    }
                    else
                    {
                        // On deactivation, Cleanup stops the start coroutine and drops the
                        // per-activation subscriptions.
                        Cleanup();
                    }
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            this.CloseButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            this.UnitOrganizationButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    try
                    {
                        // The mask is released in finally at the end of this handler, so it covers
                        // only these synchronous calls, even when one of them throws.
                        SharedInteractableMask.MaskOn(InteractableMask.Default);

                        // The current mode is saved as the start mode before it is switched to
                        // StageSelectPage and the scene model is passed to the member sequence.
                        this.SceneModel.SetStartModeToCurrentMode();
                        this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                        LiveLessonSceneManager.Instance.SetSceneArg(this.SceneModel);
                        LiveLessonSceneManager.Instance.RequestSequenceChange("member");

                        // The selected unit is written to the user before the member edit screen
                        // opens.
                        UserService.User.active_unit = this.Model.ActiveUnitIndex;
                        LiveLessonSceneManager.Instance.SetJumpArg(MemberSceneModel.CreateMemberSceneModelEdit());
                    }
                    finally
                    {
                        SharedInteractableMask.MaskOff(InteractableMask.Default);
                    }
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            this.UnitLeftButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    AddUnitListIndex(-1);
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            this.UnitRightButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    AddUnitListIndex(1);
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            // A left swipe moves to the next unit and a right swipe to the previous one, the same
            // as the right and left buttons.
            UnitInputSwiper.onSwipeLeft += (x, y) => AddUnitListIndex(1);
            UnitInputSwiper.onSwipeRight += (x, y) => AddUnitListIndex(-1);

            this.GuestsChangeButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.GuestListTop;
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            this.RewardsButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.RewardsTop;
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            this.StartButton.OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // The checks run in order: the feature-closed dialog, the subclass check, then
                    // AP. Any that fires ends the click without starting anything.
                    if(LiveLessonSceneManager.Instance.CheckFeatureCloseDialog(SceneModel)){ return; }

                    if(CheckBeforeStartStage()){return;}

                    // AP チェック
                    if (UserService.User.ap <= 0)
                    {
                        // With zero or less AP, the recovery dialog opens and no start coroutine
                        // is launched.
                        DialogManager.CreateApRecoveryDialog();
                        return;
                    }

                    // A second click while StartStage is running does nothing.
                    if (StartStageCoroutine == null)
                    {
                        // Stale back-key ignores are cleared before the new one is added. The
                        // onComplete callback clears the gate and the ignore, so a later click can
                        // start again.
                        this.ignoreBackKeyDisposable.Clear();
                        this.StartStageCoroutine = this.StartCoroutine(
                            BackKeyEvent.AsInterface()
                                .IgnoreClickWithCoroutine(() => StartStage(() =>
                                {
                                    StartStageCoroutine = null;
                                    ignoreBackKeyDisposable.Clear();
                                }))
                                .AddTo(this.ignoreBackKeyDisposable));
                    }
                })
                .AddTo(this.stageBriefingCompositeDisposable);

            if (this.UnitChangeTarget != null)
            {
                this.UnitChangeTargetAnchoredPosition = UnitChangeTarget.anchoredPosition;
            }
            else
            {
                // Without a target, the rest position is zero.
                this.UnitChangeTargetAnchoredPosition = Vector2.zero;
            }
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public override void Destroy()
        {
            // Cleanup runs before the disposables are disposed, so the coroutine is stopped and
            // the tweens are killed first. base.Destroy runs last.
            this.Cleanup();
            this.stageBriefingCompositeDisposable.Dispose();
            this.changeActiveUnitIndexDisposable.Dispose();
            this.changeGuestListDisposable.Dispose();
            this.requestGuestListDisposable.Dispose();
            this.backKeyDisposable.Dispose();
            this.ignoreBackKeyDisposable.Dispose();

            base.Destroy();
        }

        /// <summary>
        /// UI 更新
        /// </summary>
        protected virtual void UpdateUI()
        {
            // Without a model there is nothing to show, so the texts and the guest request are
            // skipped.
            if (this.Model == null)
            {
                return;
            }

            // テキスト
            this.ChapterNameText.text = this.Model.ChapterName;
            this.StageDescriptionText.text = this.Model.StageDescription;
            this.InformationText.text = this.Model.Information;

            // ユニット Slot 表示
            this.Model.ActiveUnitIndex = UserService.User.active_unit;

            // ゲスト
            UpdateGuest();
        }

        /// <summary>
        /// ユニット切り替え
        /// Index を変更して、Model に通知する
        /// </summary>
        /// <param name="add">加算値</param>
        private void AddUnitListIndex(int add)
        {
            // The index wraps in both directions. With 3 units, index 0 and add -1 give -1, which
            // becomes 2. Index 2 and add +1 give 3, which becomes 0. Only single steps are
            // handled.
            var n = this.Model.UnitListIndex + add;
            if (n < 0)
            {
                n = this.Model.UnitListCount - 1;
            }
            else if (n >= this.Model.UnitListCount)
            {
                n = 0;
            }

            this.Model.UnitListIndex = n;
            // The new unit is saved on the user right away, so UpdateUI and the start request see
            // it.
            UserService.User.active_unit = this.Model.ActiveUnitIndex;

            StartUnitChangeAnimation(add);
        }

        /// <summary>
        /// ユニット切り替えアニメーション開始
        /// </summary>
        /// <param name="add">加算値</param>
        private void StartUnitChangeAnimation(float add)
        {
            // Any running slide is killed before the zero check, so even add 0 stops the tween in
            // progress.
            this.UnitChangeTarget.DOKill();

            if (Mathf.Approximately(add, 0.0f))
            {
                return;
            }

            Singleton<Sound>.Instance.PlayInBuildSE(0);

            // The target jumps to the rest position plus the move offset times the sign of add,
            // then tweens back. With the default (100, 0), add 1 starts at rest+(100, 0) and add
            // -1 at rest-(100, 0), each returning over 0.2 seconds.
            this.UnitChangeTarget.anchoredPosition = (UnitChangeTargetAnchoredPosition) + UnitChangeMovePosition * (add / System.Math.Abs(add));
            this.UnitChangeTarget.DOAnchorPos(UnitChangeTargetAnchoredPosition, UnitChangeMoveSeconds)
                .SetEase(UnitChangeMoveEasing)
                .SetAutoKill(true);
        }

        /// <summary>
        /// ゲストを切り替え
        /// </summary>
        private void UpdateGuest()
        {
            // Both guest subscriptions are dropped before new ones are made, so callbacks from an
            // earlier request cannot write to the container.
            this.changeGuestListDisposable.Disposable = null;
            this.requestGuestListDisposable.Disposable = null;

            var container = this.SceneModel.GetGuestListContainer(BriefingType);
            if (container == null)
            {
                return;
            }

            // The old list is kept so a cached response can restore it. The list is set to null in
            // the meantime.
            var prev = container.List;
            container.List = null;

            // ゲスト表示
            this.changeGuestListDisposable.Disposable = container.OnChangeListAsObservable()
                .Subscribe(c =>
                {
                    // A null guest puts the info panel into its loading state, and a guest fills
                    // it.
                    if (c.Guest == null)
                    {
                        this.GuestInfoController.SetLoading();
                    }
                    else
                    {
                        this.GuestInfoController.Set(c.Guest);
                    }
                });

            // リクエスト結果反映
            this.requestGuestListDisposable.Disposable = Observable.FromCoroutine<UniRx.Unit>(observer => RequestGuestList((h, isCache) =>
                {
                    // A fresh response, or any response when there was no previous list, is
                    // shuffled and the index is reset to 0. A cached response with a previous list
                    // restores that list and keeps the current index.
                    if (!isCache || prev == null)
                    {
                        if (h != null && h.helpers != null)
                        {
                            // Fisher–Yates shuffle: n walks from the last slot down to 1, and each
                            // step swaps slot n with a slot k drawn by Next(n + 1) from the Menu
                            // generator. A list of 0 or 1 helpers stays as it is.
                            var newlist = h.helpers.ToArray();
                            int n = newlist.Length;
                            while (n > 1)
                            {
                                n--;
                                int k = Singleton<RandXorShift>.Instance.Menu.Next(n + 1);
                                var value = newlist[k];
                                newlist[k] = newlist[n];
                                newlist[n] = value;
                            }
                            container.List = newlist.ToList();
                        }
                        // The index is reset even when no helpers arrived and the list stays null.
                        container.Index = 0;
                    }
                    else
                    {
                        container.List = prev;
                    }
                    // The observable is completed after the container is updated. Disposing
                    // requestGuestListDisposable before then abandons the request.
                    observer.OnCompleted();
                }))
                .Subscribe();
        }

        /// <summary>
        /// ゲストクリア
        /// </summary>
        protected void ClearGuest()
        {
            // The subscriptions are dropped before the cache and the container are cleared, so the
            // clear does not reach the guest panel through them.
            this.changeGuestListDisposable.Disposable = null;
            this.requestGuestListDisposable.Disposable = null;

            ClearGuestListCache();

            var container = this.SceneModel.GetGuestListContainer(BriefingType);
            if (container != null)
            {
                container.Clear();
            }
        }

        /// <summary>
        /// クリア
        /// </summary>
        protected virtual void Cleanup()
        {
            // Stopping the coroutine here skips the onComplete callback, so the gate field is
            // reset directly.
            if (this.StartStageCoroutine != null)
            {
                this.StopCoroutine(this.StartStageCoroutine);
                this.StartStageCoroutine = null;
            }
            this.changeActiveUnitIndexDisposable.Disposable = null;
            this.changeGuestListDisposable.Disposable = null;

            this.UnitSlotController.Clear();
            this.GuestInfoController.Cleanup();

            this.UnitChangeTarget.DOKill();

            this.backKeyDisposable.Disposable = null;
            // The back-key redirect and the ignore are both removed, so the back key no longer
            // acts on this dialog.
            this.ignoreBackKeyDisposable.Clear();
        }

        /// <summary>
        /// クエスト開始
        /// </summary>
        /// <param name="onComplete">完了時コールバック</param>
        /// <returns>enumerator</returns>
        protected abstract IEnumerator StartStage(Action onComplete);

        /// <summary>
        /// クエスト開始戦闘前チェック
        /// </summary>
        protected virtual bool CheckBeforeStartStage()
        {
            // Returning true cancels the start before the AP check. The default never blocks.
            return false;
        }
    }
}
