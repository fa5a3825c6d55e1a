/*
 * Runs the live lesson stage-selection page: on every activation change it tears down the previous
 * map, and when the page becomes active it refreshes the chapter labels, builds the stage map,
 * requests unlocks for secret stages whose conditions are met, routes the back key and checks for
 * interrupting dialogs. Models, Root, Latest and UnlockModels hold per-activation state that
 * Cleanup resets before anything is rebuilt. The unlock effect runs in two steps:
 * StartUnlockAnimation reserves the chibi character and waits a delay, then PlayUnlockAnimation
 * plays route and parts animations for each unlocked button and a jump or unlock reaction.
 * Subscriptions live in four disposable holders, all released in Destroy.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.FadeIn;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;
using Quanonia;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.BG;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Unlock;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
    /// <summary>
    /// ステージ選択
    /// </summary>
    public partial class StageSelectPageController : Base.ControllerBase
    {
        /// <summary>
        /// ステージ画像のキャッシュレベル
        /// </summary>
        public const int CacheLevel = 80108;

        #region Inspector

        /// <summary>
        /// 戻るボタン
        /// </summary>
        [SerializeField]
        private UIButton chapterSelectionButton;

        /// <summary>
        /// トップへボタン
        /// </summary>
        [SerializeField]
        private UIButton liveLessonButton;

        /// <summary>
        /// 左メニューの内の縦ラインのオブジェクト
        /// </summary>
        [SerializeField]
        private GameObject leftGroupVerticalLine;

        /// <summary>
        /// チャプターテキスト
        /// </summary>
        [SerializeField]
        private Text labelChapterText;

        /// <summary>
        /// チャプターサブタイトルテキスト
        /// </summary>
        [SerializeField]
        private Text labelChapterSubTitleText;

        /// <summary>
        /// 背景ローダー
        /// </summary>
        [SerializeField]
        private List<BGLoader> bgLoaders;

        /// <summary>
        /// マップ配置コンテナ
        /// </summary>
        [SerializeField]
        private MapLayoutContainer mapLayoutContainer;

        /// <summary>
        /// マップスクロール
        /// </summary>
        [SerializeField]
        private ScrollRect mapLayoutScroll;

        /// <summary>
        /// マップパーツコンテナ
        /// </summary>
        [SerializeField]
        private MapPartsContainer mapPartsContainer;

        /// <summary>
        /// ルートスプライトコンテナ
        /// </summary>
        [SerializeField]
        private RouteSpriteContainer routeSpriteContainer;

        /// <summary>
        /// ちびキャラクタコントローラ
        /// </summary>
        [SerializeField]
        private ChibiCharacterController chibiCharacterController;

        /// <summary>
        /// ちびキャラクタを配置するルート
        /// </summary>
        [SerializeField]
        private RectTransform chibiCharacterRoot;

        /// <summary>
        /// ちびキャラクタのイベントトリガー
        /// </summary>
        [SerializeField]
        private EventTrigger chibiCharacterEventTrigger;

        /// <summary>
        /// フェードインコンテンツマネージャー
        /// </summary>
        [SerializeField]
        private FadeInContentsManager fadeInContentsManager;

        /// <summary>
        /// キャンペーンバナーコントローラ
        /// </summary>
        [SerializeField]
        private CampaignBannerController campaignBannerController;

        /// <summary>
        /// トップのマージン
        /// </summary>
        [SerializeField]
        [Range(
            0,
            1280f
        )]
        private float scrollMerginTop;

        /// <summary>
        /// Limits the delay slider to 0–3 seconds; StartUnlockAnimation waits this long on a timer
        /// before PlayUnlockAnimation runs.
        /// </summary>
        [Range(
            0,
            3f
        )]
        [Header("Unlock Animation Parameters")]
        /// <summary>
        /// アンロックアニメーションの開始待ち時間
        /// </summary>
        [SerializeField]
        private float unlockAnimationDelay;

        /// <summary>
        /// アンロック時ジャンプのかかる秒数
        /// </summary>
        [SerializeField]
        [Range(
            0,
            3f
        )]
        private float unlockJumpDuration;

        /// <summary>
        /// アンロックエフェクト管理
        /// </summary>
        [SerializeField]
        private UnlockEffectContainer unlockEffectContainer;

        /// <summary>
        /// ロック解除ルートアニメーションパラメータ
        /// </summary>
        [SerializeField]
        private RouteDrawer.AnimationParameter lockRouteAnimationParameter;

        /// <summary>
        /// ロック解除アンロックアニメーションパラメータ
        /// </summary>
        [SerializeField]
        private RouteDrawer.AnimationParameter unlockRouteAnimationParameter;

        /// <summary>
        /// ロック解除ロックアニメーションパラメータ
        /// </summary>
        [SerializeField]
        private StageButtonController.AnimationParameter lockPartsAnimationParameter;

        /// <summary>
        /// ロック解除アンロックアニメーションパラメータ
        /// </summary>
        [SerializeField]
        private StageButtonController.AnimationParameter unlockPartsAnimationParameter;

        /// <summary>
        /// アンロックジャンプ開始音
        /// </summary>
        private Sound.PlayInfoSe unlockJumpInfoSe;

        /// <summary>
        /// ちびだけアンロック時再生音
        /// </summary>
        private Sound.PlayInfoSe unlockOnlyInfoSe;

        /// <summary>
        /// Starts a separate inspector heading so the rank-up parameter is not grouped with the
        /// unlock parameters above it.
        /// </summary>
        [Header("Rank Up Animation Parameters")]
        /// <summary>
        /// ランクアニメーションパラメータ
        /// </summary>
        [SerializeField]
        private StageButtonController.AnimationParameter rankUpAnimationParameter;

        #endregion

        /// <summary>
        /// 戻るボタン
        /// </summary>
        public UIButton ChapterSelectionButton
        {
            get { return chapterSelectionButton; }
        }

        /// <summary>
        /// トップボタン
        /// </summary>
        public UIButton LiveLessonButton
        {
            get { return liveLessonButton; }
        }

        /// <summary>
        /// 左メニューの内の縦ラインのオブジェクト
        /// </summary>
        public GameObject LeftGroupVerticalLine
        {
            get { return leftGroupVerticalLine; }
        }

        /// <summary>
        /// チャプターテキスト
        /// </summary>
        public Text LabelChapterText
        {
            get { return labelChapterText; }
        }

        /// <summary>
        /// チャプターサブタイトルテキスト
        /// </summary>
        public Text LabelChapterSubTitleText
        {
            get { return labelChapterSubTitleText; }
        }

        /// <summary>
        /// 背景ローダー
        /// </summary>
        public List<BGLoader> BgLoaders
        {
            // PreLoadBG searches this list for a loader whose BGType matches, and Cleanup disposes
            // every entry in it.
            get { return bgLoaders; }
        }

        /// <summary>
        /// マップ配置コンテナ
        /// </summary>
        public MapLayoutContainer MapLayoutContainer
        {
            get { return mapLayoutContainer; }
        }

        /// <summary>
        /// マップスクロール
        /// </summary>
        public ScrollRect MapLayoutScroll
        {
            get { return mapLayoutScroll; }
        }

        /// <summary>
        /// マップパーツコンテナ
        /// </summary>
        public MapPartsContainer MapPartsContainer
        {
            get { return mapPartsContainer; }
        }

        /// <summary>
        /// ルートスプライトコンテナ
        /// </summary>
        public RouteSpriteContainer RouteSpriteContainer
        {
            get { return routeSpriteContainer; }
        }

        /// <summary>
        /// ちびキャラクタコントローラ
        /// </summary>
        public ChibiCharacterController ChibiCharacterController
        {
            get { return chibiCharacterController; }
        }

        /// <summary>
        /// ちびキャラクタを配置するルート
        /// </summary>
        public RectTransform ChibiCharacterRoot
        {
            get { return chibiCharacterRoot; }
        }

        /// <summary>
        /// ちびキャラクタのイベントトリガー
        /// </summary>
        public EventTrigger ChibiCharacterEventTrigger
        {
            get { return chibiCharacterEventTrigger; }
        }

        /// <summary>
        /// フェードインコンテンツマネージャー
        /// </summary>
        public FadeInContentsManager FadeInContentsManager
        {
            get { return fadeInContentsManager; }
        }

        /// <summary>
        /// キャンペーンバナーコントローラ
        /// </summary>
        public CampaignBannerController CampaignBannerController
        {
            get { return campaignBannerController; }
        }

        /// <summary>
        /// トップのマージン
        /// </summary>
        public float ScrollMarginTop
        {
            // The backing field keeps its own spelling, so renaming it would make Unity drop the
            // value already serialized in the scene or prefab.
            get { return scrollMerginTop; }
        }

        /// <summary>
        /// アンロックアニメーションの開始待ち時間
        /// </summary>
        public float UnlockAnimationDelay
        {
            get { return unlockAnimationDelay; }
        }

        /// <summary>
        /// アンロック時ジャンプのかかる秒数
        /// </summary>
        public float UnlockJumpDuration
        {
            // Divisor of the jump interpolation; with 0 the first frame's elapsed time already
            // exceeds it, so TakeWhile ends at once and the completion handler snaps the character
            // to its origin without any division.
            get { return unlockJumpDuration; }
        }

        /// <summary>
        /// ロック解除ルートアニメーションパラメータ
        /// </summary>
        public RouteDrawer.AnimationParameter LockRouteAnimationParameter
        {
            get { return lockRouteAnimationParameter; }
        }

        /// <summary>
        /// ロック解除アンロックアニメーションパラメータ
        /// </summary>
        public RouteDrawer.AnimationParameter UnlockRouteAnimationParameter
        {
            get { return unlockRouteAnimationParameter; }
        }

        /// <summary>
        /// ロック解除ロックアニメーションパラメータ
        /// </summary>
        public StageButtonController.AnimationParameter LockPartsAnimationParameter
        {
            get { return lockPartsAnimationParameter; }
        }

        /// <summary>
        /// ロック解除アンロックアニメーションパラメータ
        /// </summary>
        public StageButtonController.AnimationParameter UnlockPartsAnimationParameter
        {
            get { return unlockPartsAnimationParameter; }
        }

        /// <summary>
        /// アンロックエフェクト管理
        /// </summary>
        public UnlockEffectContainer UnlockEffectContainer
        {
            get { return unlockEffectContainer; }
        }

        /// <summary>
        /// アンロック時ジャンプ再生音 (セルフキャッシュ)
        /// </summary>
        public Sound.PlayInfoSe UnlockJumpInfoSe
        {
            // Built on first read and stored, so every later read returns the same play-info
            // instance.
            get { return unlockJumpInfoSe ?? (unlockJumpInfoSe = new Sound.PlayInfoSe(66)); }
        }

        /// <summary>
        /// ちびだけアンロック時再生音 (セルフキャッシュ)
        /// </summary>
        public Sound.PlayInfoSe UnlockOnlyInfoSe
        {
            // Same lazy pattern as UnlockJumpInfoSe: one instance, created on first use.
            get { return unlockOnlyInfoSe ?? (unlockOnlyInfoSe = new Sound.PlayInfoSe(156)); }
        }

        /// <summary>
        /// ランクアニメーションパラメータ
        /// </summary>
        public StageButtonController.AnimationParameter RankUpAnimationParameter
        {
            get { return rankUpAnimationParameter; }
        }

        /// <summary>
        /// Reports the StageSelectPage member of LiveLessonSceneModel.Content as the content this
        /// controller stands for.
        /// </summary>
        protected override LiveLessonSceneModel.Content ActivateContent { get { return LiveLessonSceneModel.Content.StageSelectPage; } }

        /// <summary>
        /// Holds the three subscriptions made in Initialize (activation, both buttons); it is only
        /// disposed in Destroy, so they live for the controller's whole lifetime.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(4);
        /// <summary>
        /// Holds the unlock timer, per-button animations and the jump tween; it is cleared, not
        /// disposed, at each cleanup and animation step so it can be reused, and disposing a
        /// subscription here cancels it mid-play.
        /// </summary>
        private readonly CompositeDisposable animationDisposable = new CompositeDisposable(2);
        /// <summary>
        /// Assigning a new Disposable disposes the previous one, so at most one back-key redirect
        /// to BackButton is live; Cleanup sets it to null to drop the redirect when the page
        /// deactivates.
        /// </summary>
        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();
        /// <summary>
        /// Kept apart from backKeyDisposable so the dialog's back-key redirect and the page's
        /// redirect are held independently.
        /// </summary>
        private readonly SerialDisposable newStoryDialogBackKeyDisposable = new SerialDisposable();

        /// <summary>
        /// Button models of the current map; GetLatest and SetScrollPosition search it, and Cleanup
        /// empties it (guarding against null before first assignment).
        /// </summary>
        private List<StageButtonModel> Models { get; set; }

        /// <summary>
        /// Start-point model: last fallback of GetLatest, and SetScrollPosition gives up while it
        /// is null.
        /// </summary>
        private StageButtonModel Root { get; set; }

        private StageButtonModel Latest { get; set; }

        /// <summary>
        /// Buttons whose unlock should be animated; null or empty makes both unlock methods return
        /// without doing anything.
        /// </summary>
        private List<StageButtonModel> UnlockModels { get; set; }

        /// <summary>
        /// Position the unlock jump interpolates toward and snaps to when it finishes.
        /// </summary>
        private Vector2 ChibiCharacterOriginPosition { get; set; }

        /// <summary>
        /// Virtual so a derived page can send the back key to another button; by default it is the
        /// chapter-selection button.
        /// </summary>
        protected virtual Button BackButton { get { return ChapterSelectionButton; } }



        /// <summary>
        /// 初期化処理
        /// </summary>
        public override void Initialize(LiveLessonSceneModel model)
        {
            // Runs before the subscriptions below, whose handlers read SceneModel.
            base.Initialize(model);
            OnChangeActiveAsObservable().Subscribe(active =>
            {
                // Called on both activation and deactivation, so hiding the page releases its map
                // and loads, and showing it again always rebuilds from an empty state.
                Cleanup();
                if (active)
                {
                    // Labels are set before the map is built; UpdateUI needs CurrentChapter to
                    // hold a value.
                    UpdateUI();
                    BuildStage();
                    // Runs after the map is built, so unlock requests are based on the stage list
                    // of the chapter just shown.
                    CheckUnlockSecretStage();
                    // Replaces any earlier redirect held in backKeyDisposable.
                    backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(BackButton);
                    LiveLessonSceneManager.Instance.CheckFeatureCloseDialog(SceneModel);
                    // Checked last; its own dialog redirect goes into a separate SerialDisposable,
                    // so it does not replace the page's back-button redirect.
                    CheckInterruptOpenNewStory();
                }
            }).AddTo(compositeDisposable);
            // If a feature break applies to this mode and SetJumpToEventTop returns true, the
            // handler returns and the mode stays unchanged; in every other case the page switches
            // to chapter selection.
            ChapterSelectionButton.ObserveClicked().Subscribe(_ =>
            {
                if (SceneModel.CheckFeatureBreak(LiveLessonSceneModel.Mode.StageSelectPage))
                {
                    if (SceneModel.SetJumpToEventTop(LiveLessonSceneManager.Instance))
                    {
                        return;
                    }
                }
                SceneModel.CurrentMode = LiveLessonSceneModel.Mode.ChapterSelectPage;
            }).AddTo(compositeDisposable);
            // Same break check as the back button, but the fallback target is the top page instead
            // of chapter selection.
            LiveLessonButton.ObserveClicked().Subscribe(_ =>
            {
                if (SceneModel.CheckFeatureBreak(LiveLessonSceneModel.Mode.StageSelectPage))
                {
                    if (SceneModel.SetJumpToEventTop(LiveLessonSceneManager.Instance))
                    {
                        return;
                    }
                }
                SceneModel.CurrentMode = LiveLessonSceneModel.Mode.TopPage;
            }).AddTo(compositeDisposable);
        }

        /// <summary>
        /// 廃棄処理
        /// </summary>
        public override void Destroy()
        {
            // Releases this class's subscriptions and redirects before the base class tears itself
            // down.
            compositeDisposable.Dispose();
            animationDisposable.Dispose();
            backKeyDisposable.Dispose();
            newStoryDialogBackKeyDisposable.Dispose();
            base.Destroy();
        }

        /// <summary>
        /// UIを更新する
        /// </summary>
        protected virtual void UpdateUI()
        {
            // Forces the left-menu buttons and line visible each time, whatever state a previous
            // page left them in.
            ChapterSelectionButton.gameObject.SetActive(true);
            LiveLessonButton.gameObject.SetActive(true);
            LeftGroupVerticalLine.SetActive(true);
            LabelChapterText.text = SceneModel.CurrentChapter.Value.Name;
            LabelChapterSubTitleText.text = SceneModel.CurrentChapter.Value.Description;
        }

        /// <summary>
        /// Worldページ用の背景をPreLoad
        /// </summary>
        public IEnumerator PreLoadBG(LiveLessonSceneModel model, System.Action onComplete)
        {
            // When SceneModel is null the coroutine ends here and onComplete is not called.
            if (SceneModel == null)
            {
                yield break;
            }

            // Matches against the passed model's BGType, not SceneModel's; with no match nothing
            // is loaded but onComplete still runs.
            var bgLoader = BgLoaders.FirstOrDefault(loader => loader.BGType == model.BGType);
            if (bgLoader != null)
            {
                // StartAsCoroutine lets the enumerator wait until the preload observable
                // completes.
                yield return bgLoader.PreLoadAsObservable(model.BGResourceId).StartAsCoroutine();
            }

            if (onComplete != null)
            {
                onComplete();
            }
        }

        /// <summary>
        /// 最新のモデルを取得する
        /// </summary>
        private StageButtonModel GetLatest()
        {
            StageButtonModel model = null;

            // PartsType を優先
            if (SceneModel.NextStageButtonPartsType != StageButtonModel.PartsType.None)
            {
                // First choice, from the requested parts type: a Start part yields its first next
                // stage, a Goal part yields its previous stage. Any other type, or a null result,
                // leaves model null and falls through to the saved-stage check.
                var model2 = Models.FirstOrDefault(m => m.Parts == SceneModel.NextStageButtonPartsType);
                if (model2 != null)
                {
                    switch (model2.Parts)
                    {
                        case StageButtonModel.PartsType.Start:
                            model = model2.Nexts.FirstOrDefault();
                            break;
                        case StageButtonModel.PartsType.Goal:
                            model = model2.Prev;
                            break;
                    }
                    if (model != null)
                    {
                        return model;
                    }
                }
            }

            // ローカルセーブデータ保持ステージIDに対応するモデル
            long stageId = LocalSaveDataUtil.GetChapterLastSelectStage(SceneModel.CurrentChapter.Value.ChapterId);
            // A saved stage id of 0 skips this step.
            if (stageId != 0)
            {
                model = Models.Where(m => m.Stage != null)
                               .FirstOrDefault(m => m.Stage.id == stageId);
                // The saved stage is used only while it is Selectable; otherwise the search moves
                // on to the progress stage.
                if (model != null && model.State == StageButtonModel.StateType.Selectable)
                {
                    return model;
                }
            }

            // 進捗に対応するモデル
            if (SceneModel.CurrentStage != null)
            {
                // Third choice: the button whose stage equals the scene model's current stage.
                var model2 = Models.FirstOrDefault(m => m.Stage == SceneModel.CurrentStage);
                if (model2 != null)
                {
                    return model2;
                }
            }

            // どのステージも進捗を進めていない場合、終端を選択する
            model = Models.FirstOrDefault(m => m.IsReachEnd); // 到達済み終端

            // どれも見つからなければスタート地点
            if (model == null)
            {
                // Last fallback; this is null if Root has not been assigned.
                model = Root;
            }
            return model;
        }

        /// <summary>
        /// トリガーにリスナーを追加する
        /// </summary>
        private static void AddEventTrigger(EventTrigger trigger, EventTriggerType eventId, UnityAction<PointerEventData> listener)
        {
            // Entries are appended and never deduplicated, so each call adds another listener;
            // Cleanup clears the chibi trigger's list on every activation change.
            var entry = new EventTrigger.Entry { eventID = eventId };
            // The `as` cast passes null to the listener when the event data is not pointer data.
            entry.callback.AddListener(evt => listener(evt as PointerEventData));
            trigger.triggers.Add(entry);
        }

        /// <summary>
        /// 終了する時の処理
        /// </summary>
        protected virtual void Cleanup()
        {
            // アニメーションをクリア
            animationDisposable.Clear();

            // Animations are cleared first, so nothing still running touches the models, effects
            // or parts torn down below; nulling UnlockModels also makes a late PlayUnlockAnimation
            // call return early.
            UnlockModels = null;
            UnlockEffectContainer.Cleanup();

            // モデルを削除
            if (Models != null)
            {
                // Clear keeps the same list instance rather than dropping it.
                Models.Clear();
            }
            Root = null;
            Latest = null;
            MapPartsContainer.Cleanup();
            MapLayoutContainer.Cleanup();
            // Unparents every remaining child of the scroll content so the next build starts from
            // an empty content.
            MapLayoutScroll.content.DetachChildren();

            // ちびキャラクタの配置
            if (ChibiCharacterEventTrigger)
            {
                // Removes all entries, including any added through AddEventTrigger.
                ChibiCharacterEventTrigger.triggers.Clear();
            }
            if (ChibiCharacterRoot)
            {
                // The chibi root is unparented before the map parts are dropped and hidden, so it
                // is not lost with them; worldPositionStays false keeps its local layout values.
                ChibiCharacterRoot.SetParent(null, false);
                ChibiCharacterRoot.gameObject.SetActive(false);
            }

            // フェードイン後の要素を表示状態に戻す
            FadeInContentsManager.Clear();

            // キャンペーンを固定
            CampaignBannerController.Campaign = MasterUtil.CampaignType.None;

            // 読み込み状態のリセット
            foreach (var bgLoader in BgLoaders)
            {
                // Each loader is disposed, resetting its load state for the next activation.
                bgLoader.Dispose();
            }

            // キャンセルリクエストを削除
            backKeyDisposable.Disposable = null;

            // Pending requests at this cache level are cleared before the data already loaded at
            // that level is released.
            AsyncLoadingManager.Instance.ClearRequest(StageSelectPageController.CacheLevel);
            AsyncLoadingManager.Instance.ClearLoadedData(StageSelectPageController.CacheLevel);
        }

        /// <summary>
        /// 指定したステージが見えるようにスクロール位置を調整する
        /// </summary>
        public bool SetScrollPosition(long stageId)
        {
            // heightA is the visible viewport height and heightB the content height; with no
            // overflow there is nothing to scroll and the method returns false.
            var heightA = MapLayoutScroll.viewport.rect.height;
            var heightB = MapLayoutScroll.content.sizeDelta.y;
            if (heightB <= heightA)
            {
                return false;
            }

            var root = Root;
            if (root == null)
            {
                return false;
            }

            // Looks up the button by stage id, skipping models without a stage; a missing button,
            // transform or parent returns false.
            var button = Models.Where(m => m.Stage != null)
                                     .FirstOrDefault(m => m.Stage.id == stageId);
            if (button == null
                || button.RectTransform == null
                || button.RectTransform.parent == null)
            {
                return false;
            }

            // The button's position is taken relative to its parent, so the parent's offset is
            // added below.
            var partsRoot = button.RectTransform.parent.GetComponent<RectTransform>();
            if (partsRoot == null)
            {
                return false;
            }

            // heightC is the scrollable range; the Approximately check keeps a near-zero value out
            // of the division.
            var heightC = heightB - heightA;
            if (Mathf.Approximately(heightC, 0f))
            {
                return false;
            }

            // ちびキャラ中央を考慮
            float characterOffset = 0f;
            var buttonController = button.Controller;
            if (buttonController != null && buttonController.ChibiCharacterPlace != null)
            {
                // Adds half the chibi place's height so the character's centre, not its edge, is
                // brought into view.
                characterOffset = buttonController.ChibiCharacterPlace.rect.height / 2f;
            }

            // Worked example: viewport 600 and content 1800 give heightC 1200; parent y 200,
            // button y 500 and offset 50 give d 750, so n = (750 − 300) / 1200 = 0.375.
            var d = partsRoot.anchoredPosition.y + button.RectTransform.anchoredPosition.y + characterOffset;
            var n = (d - (heightA / 2f)) / heightC;
            // Clamp01 keeps targets near either end of the content inside the valid 0–1 range.
            MapLayoutScroll.verticalNormalizedPosition = Mathf.Clamp01(n);

            // True only when a position was applied; every early exit returns false and leaves the
            // scroll untouched.
            return true;
        }

        /// <summary>
        /// 隠しステージのアンロック判定
        /// </summary>
        private void CheckUnlockSecretStage()
        {
            // Keeps stages not yet opened that have a nonzero secret_unlock_type; the query is
            // lazy and is evaluated inside the loop below.
            var stageList = SceneModel.CurrentStageList
                .Where(stage => !LiveLessonService.IsStageOpened(stage.id))
                .Where(stage => stage.secret_unlock_type != 0);
            foreach (var stage in stageList)
            {
                // Stages whose unlock condition is not met yet are skipped without a request.
                if (!MasterUtil.IsStageUnlock(stage))
                {
                    continue;
                }

                // One request is sent for each qualifying stage.
                PuzzleService.RequestSecretStageUnlock(stage.id);
            }
        }

        /// <summary>
        /// ステージボタンにおけるアニメーションを開始する
        /// </summary>
        private IObservable<Unit> StartAnimationAsObservable(StageButtonController controller, bool isLock)
        {
            // A null controller gives an empty observable that completes at once, so a WhenAll
            // that includes it still finishes.
            if (controller == null)
            {
                return Observable.Empty<Unit>();
            }

            // Lock playback uses the lock parameters and no effect container; unlock playback uses
            // the unlock parameters plus UnlockEffectContainer.
            return controller.PlayAnimationAsObservable(isLock ? LockRouteAnimationParameter : UnlockRouteAnimationParameter,
                                                        isLock ? LockPartsAnimationParameter : UnlockPartsAnimationParameter,
                                                        isLock ? null : UnlockEffectContainer);
        }

        /// <summary>
        /// アンロックアニメーションの再生を開始する
        /// </summary>
        private void StartUnlockAnimation()
        {
            animationDisposable.Clear();

            // With nothing to unlock neither the chibi reservation nor the timer is set up;
            // otherwise the timer is tied to this component's enable state and to
            // animationDisposable, so disabling or cleanup cancels it.
            if (UnlockModels == null || !UnlockModels.Any())
            {
                return;
            }

            // ちびキャラ制御権限を取得
            ChibiCharacterController.SetPlayOneShotSequenceReservation();

            // アンロック処理開始をディレイ待機
            Observable.Timer(TimeSpan.FromSeconds(UnlockAnimationDelay))
                      .TakeUntilDisable(this)
                      .Subscribe(_ => PlayUnlockAnimation())
                      .AddTo(animationDisposable);
        }

        /// <summary>
        /// アンロックアニメーションを再生する
        /// </summary>
        private void PlayUnlockAnimation()
        {
            // Drops the finished timer subscription so animationDisposable holds only what this
            // method starts.
            animationDisposable.Clear();

            if (UnlockModels == null || !UnlockModels.Any())
            {
                return;
            }

            var hasUnlockAnimation = false;
            var hasLockAnimation = false;
            // Each model with a controller gets one animation; models without a controller are
            // skipped and count toward neither flag.
            foreach (var model in UnlockModels)
            {
                var controller = model.Controller;
                if (controller == null)
                {
                    continue;
                }

                IObservable<Unit> animationObservalbe;
                var lockController = controller.LockButtonController;
                if (lockController != null)
                {
                    // The lock controller is detached from the button before playing, so a later
                    // pass does not animate the same lock again.
                    controller.LockButtonController = null;
                    // Created lazily: neither animation starts until the Subscribe below, and the
                    // lock and unlock animations then run in parallel until both complete.
                    animationObservalbe = Observable.Create<Unit>(observer =>
                    {
                        var disposables = new CompositeDisposable();

                        // アンロックアニメーションを開始
                        Observable.WhenAll(StartAnimationAsObservable(lockController, true),
                                           StartAnimationAsObservable(controller, false))
                                  .Subscribe(observer)
                                  .AddTo(disposables);

                        // Runs when the inner subscription is disposed, for example when Cleanup
                        // clears animationDisposable mid-play, so the lock character is also
                        // hidden on interruption and not only on completion.
                        disposables.Add(Disposable.Create(() =>
                        {
                            // 終了時はロックキャラ非表示 (強制中断でロックキャラが見えているとゴミになるため)
                            if (lockController)
                            {
                                lockController.gameObject.SetActive(false);
                            }
                        }));
                        return disposables;
                    });
                    // Records that at least one unlock came from a lock, which selects the jump
                    // reaction below.
                    hasLockAnimation = true;
                }
                else
                {
                    // 新規配置
                    animationObservalbe = StartAnimationAsObservable(controller, false);
                }

                // Errors are only logged; on completion the lock character is hidden, and for
                // newly placed buttons lockController is null so that check does nothing.
                animationObservalbe.Subscribe(
                    _ => { },
                    e =>
                    {
                        Debug.LogWarning(e.ToString());
                    },
                    () =>
                    {
                        // 終了時はロックキャラ非表示 (強制中断でロックキャラが見えているとゴミになるため)
                        if (lockController)
                        {
                            lockController.gameObject.SetActive(false);
                        }
                    })
                    .AddTo(animationDisposable);
                hasUnlockAnimation = true;
            }

            // アンロック成功演出
            if (hasUnlockAnimation && ChibiCharacterController != null)
            {
                // Any lock-based unlock plays the jump with its sound; when all unlocks are new
                // placements, the shorter unlock reaction plays instead.
                if (hasLockAnimation)
                {
                    ChibiCharacterController.PlayOneShotSequence(ChibiCharacterController.OneShotType.Jump, () =>
                    {
                        // 解除時ジャンプ演出
                        var startPosition = ChibiCharacterRoot.anchoredPosition;
                        // time accumulates Time.deltaTime each frame, so progress follows real
                        // frame time.
                        float time = 0;
                        // Stops if the chibi root is disabled, and is added to animationDisposable
                        // so Cleanup can cancel it.
                        ChibiCharacterRoot.UpdateAsObservable()
                                  .TakeUntilDisable(ChibiCharacterRoot)
                                  .Select(_ => time += Time.deltaTime)
                                  .TakeWhile(t => t <= UnlockJumpDuration)
                                  .Subscribe(t =>
                                  {
                                      // Example: with a duration of 0.5 seconds, after 0.25
                                      // seconds n is 0.5 and the character sits halfway between
                                      // its start and its origin.
                                      var n = Mathf.Clamp01(t / UnlockJumpDuration);
                                      // The completion handler then places it exactly at the
                                      // origin, since the last frame usually overshoots the
                                      // duration and is cut by TakeWhile.
                                      ChibiCharacterRoot.anchoredPosition = Vector2.Lerp(startPosition, ChibiCharacterOriginPosition, n);
                                  },
                                  () => ChibiCharacterRoot.anchoredPosition = ChibiCharacterOriginPosition)
                                  .AddTo(animationDisposable);
                    });
                    // The sound starts right away, without waiting for the jump callback.
                    Singleton<Sound>.Instance.Play(UnlockJumpInfoSe, false);
                }
                else
                {
                    ChibiCharacterController.PlayOneShotSequence(ChibiCharacterController.OneShotType.Unlock, null);
                    Singleton<Sound>.Instance.Play(UnlockOnlyInfoSe, false);
                }
            }
        }

        /// <summary>
        /// 新しいストーリーの解放ができるか判定して割り込む
        /// </summary>
        private void CheckInterruptOpenNewStory()
        {
            // When the unlock-stories dialog cannot be opened, no dialog is created and the back
            // key stays with the page.
            if (!UserService.CanOpenUnlockStoriesDialog())
            {
                return;
            }

            // Creates the dialog and redirects the back key to it; assigning the SerialDisposable
            // disposes any earlier dialog redirect.
            newStoryDialogBackKeyDisposable.Disposable = BackKeyEvent.AsInterface()
                                                                     .RedirectTo(DialogManager.CreateOpenNewStoryDialog
                                                                     (
                                                                         arg =>
                                                                         {
                                                                             // ストーリー画面を開いたあとチャプター選択まで直接抜ける
                                                                             LiveLessonSceneManager.Instance.IsDone = true;
                                                                             // Sets IsDone on the scene manager before returning
                                                                             // true.
                                                                             return true;
                                                                         },
                                                                         LiveLessonSceneManager.Instance.GetScene(),
                                                                         null,
                                                                         null
                                                                     ));
        }
    }
}
