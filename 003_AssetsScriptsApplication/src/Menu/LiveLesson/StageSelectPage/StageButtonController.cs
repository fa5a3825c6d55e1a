/*
 * Drives one stage button on the stage select page. It binds a StageButtonModel to the button's
 * UI, places the button, turns clicks into scene model changes, and plays curve-driven animations.
 * Initialize or InitializeLock stores the models, sets the anchored position and calls UpdateUI,
 * and UpdateRoute points the RouteDrawer at the previous stage's transform. Each animation is an
 * AnimationParameter: a frame count, an fps and a list of target/curve pairs. ApplyAnimationTarget
 * evaluates one curve at a normalized time from 0 to 1 and writes the result to an alpha, a
 * uniform scale or an active flag. SetupAnimation and SetRankUpAnimation pose targets at time 0,
 * and the PlayAnimationAsObservable methods and StartRankUpAnimation run them to time 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.FadeIn;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Unlock;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Quests;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Util;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
    public class StageButtonController : PrefabControllerBase
    {
        /// <summary>
        /// Frame-based timing for one animation. Duration in seconds is frame divided by fps, so 45
        /// frames at 30 fps gives 1.5 s. The inspector limits fps to 1–60. A frame of 0 gives a
        /// Duration of 0, which PlayAnimationCoroutine rejects with an error.
        /// </summary>
        [Serializable]
        public class AnimationParameter
        {
            [SerializeField]
            private float frame;

            [SerializeField, Range(1.0f, 60.0f)]
            private float fps = 30.0f;

            [SerializeField]
            private List<AnimationTargetParameter> parameters;

            public float Fps
            {
                get { return this.fps; }
            }

            public float Duration
            {
                get { return this.frame / this.Fps; }
            }

            public List<AnimationTargetParameter> Parameters
            {
                get { return this.parameters; }
            }
        }

        /// <summary>
        /// Each value selects one property in ApplyAnimationTarget. The Alpha targets set a
        /// CanvasGroup's alpha, the Scale targets set a uniform localScale, and Active and
        /// EffectActive switch a GameObject on when the curve is at or above 0.5.
        /// </summary>
        public enum AnimationTarget
        {
            AllAlpha,
            BaseScale,
            PlateAlpha,
            NewAlpha,
            RankAlpha,
            RankScale,
            Active,
            EffectActive,
        }

        [Serializable]
        public class AnimationTargetParameter
        {
            [SerializeField]
            private AnimationTarget target;

            /// <summary>
            /// The default curve is a constant 1 from time 0 to 1, so an unedited entry keeps its
            /// target at full alpha, scale 1 or active for the whole animation.
            /// </summary>
            [SerializeField]
            private AnimationCurve curve = AnimationCurve.Linear(0.0f, 1.0f, 1.0f, 1.0f);

            public AnimationTarget Target
            {
                get { return this.target; }
            }

            public AnimationCurve Curve
            {
                get { return this.curve; }
            }
        }

        [SerializeField]
        private UIButton button;

        [SerializeField]
        private RouteDrawer routeDrawer;

        [SerializeField]
        private GameObject alertNew;

        [Header("Chibi Character"), SerializeField]
        private RectTransform chibiCharacterPlace;

        [SerializeField]
        private GameObject hideTargetOnChibiCharacterRide;

        [Header("Cleard"), SerializeField]
        private GameObject iconRankCleard;

        [SerializeField]
        private Text labelNumberCleard;

        [Header("Not Cleard"), SerializeField]
        private GameObject iconRankNotCleard;

        [SerializeField]
        private Text labelNumberNotCleard;

        [Header("Rank Icon"), SerializeField]
        private RankIconController rankIconController;

        [Header("Parts Fade In"), SerializeField]
        private FadeInContents partsFadeInContents;

        [Header("Animation Target"), SerializeField]
        private CanvasGroup allCanvasGroup;

        [SerializeField]
        private RectTransform baseTransform;

        [SerializeField]
        private CanvasGroup plateCanvasGroup;

        [SerializeField]
        private CanvasGroup newCanvasGroup;

        [SerializeField]
        private CanvasGroup rankCanvasGroup;

        [SerializeField]
        private RectTransform rankTransform;

        [Header("Latest Stage Effect"), SerializeField]
        private GameObject latestStageEffect;

        /// <summary>
        /// Filled on first read by the RectTransform property and then reused.
        /// </summary>
        private RectTransform rectTransform;

        /// <summary>
        /// Backs LockButtonController; the property reads and writes this reference's Target.
        /// </summary>
        private UnityWeakReference<StageButtonController> lockButtonControllerReference = new UnityWeakReference<StageButtonController>(null);

        /// <summary>
        /// Holds the running rank-up animation. Assigning a new Disposable (or null) disposes the
        /// previous one, so at most one rank-up animation is held. Disposing it snaps its targets
        /// to their end values.
        /// </summary>
        private readonly SerialDisposable rankUpAnimationDisposable = new SerialDisposable();

        public UIButton Button
        {
            get { return this.button; }
        }

        public RouteDrawer RouteDrawer
        {
            get { return this.routeDrawer; }
        }

        public GameObject AlertNew
        {
            get { return this.alertNew; }
        }

        public RectTransform ChibiCharacterPlace
        {
            get { return this.chibiCharacterPlace; }
        }

        public GameObject HideTargetOnChibiCharacterRide
        {
            get { return this.hideTargetOnChibiCharacterRide; }
        }

        public GameObject IconRankCleard
        {
            get { return this.iconRankCleard; }
        }

        public Text LabelNumberCleard
        {
            get { return this.labelNumberCleard; }
        }

        public GameObject IconRankNotCleard
        {
            get { return this.iconRankNotCleard; }
        }

        public Text LabelNumberNotCleard
        {
            get { return this.labelNumberNotCleard; }
        }

        public RankIconController RankIconController
        {
            get { return this.rankIconController; }
        }

        public FadeInContents PartsFadeInContents
        {
            get { return this.partsFadeInContents; }
        }

        public CanvasGroup AllCanvasGroup
        {
            get { return this.allCanvasGroup; }
        }

        public RectTransform BaseTransform
        {
            get { return this.baseTransform; }
        }

        public CanvasGroup PlateCanvasGroup
        {
            get { return this.plateCanvasGroup; }
        }

        public CanvasGroup NewCanvasGroup
        {
            get { return this.newCanvasGroup; }
        }

        public CanvasGroup RankCanvasGroup
        {
            get { return this.rankCanvasGroup; }
        }

        public RectTransform RankTransform
        {
            get { return this.rankTransform; }
        }

        public GameObject LatestStageEffect
        {
            get { return this.latestStageEffect; }
        }

        public LiveLessonSceneModel SceneModel { get; private set; }

        public StageButtonModel StageButtonModel { get; private set; }

        public RectTransform RectTransform
        {
            get { return this.rectTransform ?? (this.rectTransform = this.GetComponent<RectTransform>()); }
        }

        public StageButtonController LockButtonController
        {
            get { return this.lockButtonControllerReference.Target; }
            set { this.lockButtonControllerReference.Target = value; }
        }

        private bool IsLockButton { get; set; }

        private AnimationParameter RankUpAnimationParameter { get; set; }

        /// <summary>
        /// Clears every model reference and flag so a reused instance starts blank. The rank-up
        /// animation is cancelled first, which applies its curves at time 1. ResetAnimationTarget
        /// then forces alpha 1 and scale 1, but it leaves active flags as the cancellation set
        /// them.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            this.SceneModel = null;
            this.StageButtonModel = null;
            this.LockButtonController = null;
            this.IsLockButton = false;
            this.RankUpAnimationParameter = null;

            this.rankUpAnimationDisposable.Disposable = null;

            this.ResetAnimationTarget();
        }

        /// <summary>
        /// Stops a running rank-up animation before the base class releases.
        /// </summary>
        protected override void Release()
        {
            this.rankUpAnimationDisposable.Disposable = null;

            base.Release();
        }

        /// <summary>
        /// Disposes the SerialDisposable itself rather than just emptying it; after that, any
        /// Disposable assigned to it is disposed at once.
        /// </summary>
        protected override void OnDestroy()
        {
            this.rankUpAnimationDisposable.Dispose();

            base.OnDestroy();
        }

        /// <summary>
        /// A null model leaves the references stored and the UI untouched. Otherwise the model gets
        /// a back-reference to this controller, which lets a later button reach this one through
        /// Prev.Controller in GetChibiCharacterPlaceDistance.
        /// </summary>
        public void Initialize(LiveLessonSceneModel sceneModel, StageButtonModel stageButtonModel)
        {
            this.SceneModel = sceneModel;
            this.StageButtonModel = stageButtonModel;

            if (this.StageButtonModel == null)
            {
                return;
            }

            this.StageButtonModel.Controller = this;

            // A disabled stage is hidden and gets neither a click handler, a position nor a UI
            // update.
            if (this.StageButtonModel.State == StageButtonModel.StateType.Disable)
            {
                this.gameObject.SetActive(false);
                return;
            }

            if (this.StageButtonModel.IsClickable)
            {
                // Only clickable models get a handler, and the subscription is tied to the
                // compositeDisposable inherited from the base class.
                this.Button.OnClickAsObservable().Subscribe(this.OnClickSubscribe).AddTo(this.compositeDisposable);
            }

            // The model's Offset is used directly as the anchored position within the parent.
            this.RectTransform.anchoredPosition = this.StageButtonModel.Offset;

            this.UpdateUI();
        }

        /// <summary>
        /// Lock-button variant of Initialize. It sets no Controller back-reference, subscribes no
        /// click handler and skips the Disable check. The route dot always uses the Unreached
        /// sprite instead of the model's Route.
        /// </summary>
        public void InitializeLock(LiveLessonSceneModel sceneModel, StageButtonModel stageButtonModel, RouteSpriteContainer container)
        {
            this.SceneModel = sceneModel;
            this.StageButtonModel = stageButtonModel;

            this.IsLockButton = true;

            if (this.StageButtonModel == null)
            {
                return;
            }

            this.RectTransform.anchoredPosition = this.StageButtonModel.Offset;

            this.UpdateUI();

            if (this.RouteDrawer != null)
            {
                this.RouteDrawer.DotSprite = container.GetSprite(StageButtonModel.RouteType.Unreached);
                if (this.StageButtonModel.Prev != null)
                {
                    this.RouteDrawer.Target = this.StageButtonModel.Prev.RectTransform;
                }
            }
        }

        /// <summary>
        /// Every UI reference is optional and skipped when unassigned. The cleared and not-cleared
        /// icons are set to opposite states from IsCleared, and both labels get the same
        /// SerialNumber.
        /// </summary>
        private void UpdateUI()
        {
            if (this.StageButtonModel == null)
            {
                return;
            }

            if (this.AlertNew != null)
            {
                this.AlertNew.SetActive(this.StageButtonModel.IsNew);
            }

            if (this.IconRankCleard != null)
            {
                this.IconRankCleard.SetActive(this.StageButtonModel.IsCleared);
            }

            if (this.LabelNumberCleard != null)
            {
                this.LabelNumberCleard.text = this.StageButtonModel.SerialNumber;
            }

            if (this.IconRankNotCleard != null)
            {
                this.IconRankNotCleard.SetActive(!this.StageButtonModel.IsCleared);
            }

            if (this.LabelNumberNotCleard != null)
            {
                this.LabelNumberNotCleard.text = this.StageButtonModel.SerialNumber;
            }

            if (this.RankIconController != null)
            {
                this.RankIconController.Rank = this.StageButtonModel.Rank;
            }

            if (this.LatestStageEffect != null)
            {
                // The latest-stage effect shows only when the route type is Challenge.
                this.LatestStageEffect.SetActive(this.StageButtonModel.Route == StageButtonModel.RouteType.Challenge);
            }
        }

        /// <summary>
        /// Chooses the dot sprite from the model's current Route. If there is no previous stage,
        /// the drawer's existing Target is kept rather than cleared.
        /// </summary>
        public void UpdateRoute(RouteSpriteContainer container)
        {
            if (this.RouteDrawer == null || this.StageButtonModel == null)
            {
                return;
            }

            this.RouteDrawer.DotSprite = container.GetSprite(this.StageButtonModel.Route);
            if (this.StageButtonModel.Prev != null)
            {
                this.RouteDrawer.Target = this.StageButtonModel.Prev.RectTransform;
            }
        }

        /// <summary>
        /// Passes the stagger index to the parts fade-in; this does nothing when no FadeInContents
        /// is assigned.
        /// </summary>
        public void Ready(int intervalIndex)
        {
            if (this.PartsFadeInContents != null)
            {
                this.PartsFadeInContents.IntervalIndex = intervalIndex;
            }
        }

        /// <summary>
        /// Returns the world-space vector from this button's chibi place to the previous stage's
        /// chibi place. For example, previous at (100, 50) and this at (300, 50) gives (-200, 0).
        /// Any missing model, previous stage, controller or place returns Vector2.zero.
        /// </summary>
        public Vector2 GetChibiCharacterPlaceDistance()
        {
            if (this.StageButtonModel == null || this.StageButtonModel.Prev == null || this.ChibiCharacterPlace == null)
            {
                return Vector2.zero;
            }

            StageButtonController controller = this.StageButtonModel.Prev.Controller;
            if (controller == null || controller.ChibiCharacterPlace == null)
            {
                return Vector2.zero;
            }

            return RectTransformUtil.GetWorldPoint(controller.ChibiCharacterPlace) - RectTransformUtil.GetWorldPoint(this.ChibiCharacterPlace);
        }

        /// <summary>
        /// Start and Goal buttons move between chapters. Start loads the previous chapter and marks
        /// Goal as the next parts type, and Goal loads the next chapter and marks Start. Stage
        /// buttons instead set CurrentStage and a mode.
        /// </summary>
        private void OnClickSubscribe(Unit unit)
        {
            switch (this.StageButtonModel.Parts)
            {
                case StageButtonModel.PartsType.Start:
                    this.SceneModel.CurrentChapter = MasterChapter.From(this.SceneModel.PrevChapter);
                    this.SceneModel.NextStageButtonPartsType = StageButtonModel.PartsType.Goal;

                    LiveLessonSceneManager.Instance.PreLoadStageSelectPage(this.SceneModel, () =>
                    {
                        // Assigning Reset first ensures the following StageSelectPage assignment
                        // differs from the current mode, even when the mode was already
                        // StageSelectPage.
                        this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.Reset;
                        this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                    });
                    break;
                case StageButtonModel.PartsType.Goal:
                    this.SceneModel.CurrentChapter = MasterChapter.From(this.SceneModel.NextChapter);
                    this.SceneModel.NextStageButtonPartsType = StageButtonModel.PartsType.Start;

                    LiveLessonSceneManager.Instance.PreLoadStageSelectPage(this.SceneModel, () =>
                    {
                        this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.Reset;
                        this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                    });
                    break;
                // Secret-locked stages open the release conditions screen, and every other parts
                // type opens the stage briefing.
                case StageButtonModel.PartsType.SecretLock:
                    this.SceneModel.CurrentStage = this.StageButtonModel.Stage;
                    this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.SecretReleaseConditionsTop;
                    break;
                default:
                    this.SceneModel.CurrentStage = this.StageButtonModel.Stage;
                    this.SceneModel.CurrentMode = LiveLessonSceneModel.Mode.StageBriefingTop;
                    break;
            }
        }

        /// <summary>
        /// Prepares the entrance animation without playing it. The route drawer gets its own setup,
        /// and each parts target is posed at time 0. FadeInContents on the plate or new canvas
        /// groups is force-disabled for targets this parameter animates.
        /// </summary>
        public void SetupAnimation(RouteDrawer.AnimationParameter routeAnimationParameter, AnimationParameter partsAnimationParameter)
        {
            if (this.RouteDrawer != null && routeAnimationParameter != null)
            {
                this.RouteDrawer.SetupAnimation(routeAnimationParameter);
            }

            if (partsAnimationParameter != null)
            {
                foreach (AnimationTargetParameter parameter in partsAnimationParameter.Parameters)
                {
                    this.SetDisableFadeInContents(parameter);
                    this.ApplyAnimationTarget(parameter, 0.0f);
                }
            }
        }

        /// <summary>
        /// Combines up to three observables, and WhenAll finishes only after all of them do. The
        /// parts animation is cold and starts only when the result is subscribed. The unlock effect
        /// is instantiated immediately under this transform and moved to the last sibling so it
        /// draws above the button's other children.
        /// </summary>
        public IObservable<Unit> PlayAnimationAsObservable(RouteDrawer.AnimationParameter routeAnimationParameter, AnimationParameter partsAnimationParameter, UnlockEffectContainer unlockEffectContainer)
        {
            List<IObservable<Unit>> observables = new List<IObservable<Unit>>();

            if (this.RouteDrawer != null && routeAnimationParameter != null)
            {
                observables.Add(this.RouteDrawer.PlayAnimationAsObservable(routeAnimationParameter));
            }

            if (partsAnimationParameter != null)
            {
                observables.Add(this.PlayAnimationAsObservable(partsAnimationParameter));
            }

            if (unlockEffectContainer != null)
            {
                UnlockEffectController effectController = unlockEffectContainer.CreateInstance(this.transform);
                effectController.transform.SetAsLastSibling();

                // Emits when the effect's GameObject is disabled and completes at that same
                // disable, so the effect ends when it turns itself off.
                observables.Add(effectController.OnDisableAsObservable().TakeUntilDisable(effectController));
            }

            return Observable.WhenAll(observables);
        }

        /// <summary>
        /// Cancels any running rank-up animation, stores the new parameter and poses its targets at
        /// time 0. Passing null only cancels.
        /// </summary>
        public void SetRankUpAnimation(AnimationParameter parameter)
        {
            this.rankUpAnimationDisposable.Disposable = null;

            this.RankUpAnimationParameter = parameter;
            if (this.RankUpAnimationParameter != null)
            {
                foreach (AnimationTargetParameter targetParameter in this.RankUpAnimationParameter.Parameters)
                {
                    this.ApplyAnimationTarget(targetParameter, 0.0f);
                }
            }
        }

        /// <summary>
        /// Always restarts from the beginning, because the previous run is disposed first. The
        /// subscription is kept in the SerialDisposable so a later call, Release or Initialize can
        /// cancel it.
        /// </summary>
        public void StartRankUpAnimation()
        {
            this.rankUpAnimationDisposable.Disposable = null;

            if (this.RankUpAnimationParameter == null)
            {
                return;
            }

            this.rankUpAnimationDisposable.Disposable = this.PlayAnimationAsObservable(this.RankUpAnimationParameter).Subscribe();
        }

        /// <summary>
        /// Each subscription poses the targets at time 0 and runs the coroutine. Disposing the
        /// subscription applies every curve at time 1, so cancelling mid-way snaps to the end pose
        /// instead of freezing.
        /// </summary>
        private IObservable<Unit> PlayAnimationAsObservable(AnimationParameter parameter)
        {
            return Observable.Create<Unit>(observer =>
            {
                CompositeDisposable disposable = new CompositeDisposable();

                foreach (AnimationTargetParameter targetParameter in parameter.Parameters)
                {
                    this.ApplyAnimationTarget(targetParameter, 0.0f);
                }

                Observable.FromCoroutine<Unit>(o => this.PlayAnimationCoroutine(o, parameter)).Subscribe(observer).AddTo(disposable);

                disposable.Add(Disposable.Create(() =>
                {
                    foreach (AnimationTargetParameter targetParameter in parameter.Parameters)
                    {
                        this.ApplyAnimationTarget(targetParameter, 1.0f);
                    }
                }));

                return disposable;
            });
        }

        /// <summary>
        /// Reports null or near-zero duration to the observer as an error instead of throwing. A
        /// negative duration skips the loop and jumps straight to the end pose.
        /// </summary>
        private IEnumerator PlayAnimationCoroutine(IObserver<Unit> observer, AnimationParameter parameter)
        {
            if (parameter == null)
            {
                observer.OnError(new ArgumentException("parameter is null."));
                yield break;
            }

            if (Mathf.Approximately(parameter.Duration, 0.0f))
            {
                observer.OnError(new ArgumentException("parameter.Duration is zero."));
                yield break;
            }

            float deltaTime = 0.0f;

            // Normalized time is elapsed seconds over Duration, sampled before each frame's wait.
            // For a 1 s animation at 60 fps, the samples are 0, about 0.017, about 0.033, and so
            // on.
            while (deltaTime < parameter.Duration)
            {
                float delta = Mathf.Clamp01(deltaTime / parameter.Duration);
                foreach (AnimationTargetParameter targetParameter in parameter.Parameters)
                {
                    this.ApplyAnimationTarget(targetParameter, delta);
                }

                // The wait comes before the time is added, so the first sample is always exactly
                // 0.
                yield return YieldCache.WaitForEndOfFrame;

                deltaTime += UnityEngine.Time.deltaTime;
            }

            // The loop exits before reaching 1, so the end pose is applied explicitly before the
            // single OnNext and OnCompleted.
            foreach (AnimationTargetParameter targetParameter in parameter.Parameters)
            {
                this.ApplyAnimationTarget(targetParameter, 1.0f);
            }

            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        /// <summary>
        /// Maps one target to its component and applies the curve value at the given normalized
        /// time. Unassigned components are skipped silently.
        /// </summary>
        private void ApplyAnimationTarget(AnimationTargetParameter parameter, float delta)
        {
            // Unity's overloaded bool check is false after destruction, so callbacks such as the
            // disposal action do nothing on a destroyed button.
            if (!this)
            {
                return;
            }

            CanvasGroup canvasGroup = null;
            RectTransform rectTransform = null;
            GameObject targetObject = null;
            switch (parameter.Target)
            {
                case AnimationTarget.AllAlpha:
                    canvasGroup = this.AllCanvasGroup;
                    break;
                case AnimationTarget.BaseScale:
                    rectTransform = this.BaseTransform;
                    break;
                case AnimationTarget.PlateAlpha:
                    canvasGroup = this.PlateCanvasGroup;
                    break;
                case AnimationTarget.NewAlpha:
                    canvasGroup = this.NewCanvasGroup;
                    break;
                case AnimationTarget.RankAlpha:
                    canvasGroup = this.RankCanvasGroup;
                    break;
                case AnimationTarget.RankScale:
                    rectTransform = this.RankTransform;
                    break;
                case AnimationTarget.Active:
                    targetObject = this.gameObject;
                    break;
                case AnimationTarget.EffectActive:
                    targetObject = this.LatestStageEffect;
                    break;
            }

            if (canvasGroup != null)
            {
                canvasGroup.alpha = parameter.Curve.Evaluate(delta);
            }

            if (rectTransform != null)
            {
                // The curve value sets all three axes equally; for example, 0.5 gives (0.5, 0.5,
                // 0.5).
                rectTransform.localScale = Vector3.one * parameter.Curve.Evaluate(delta);
            }

            if (targetObject != null)
            {
                // Curve values at or above 0.5 mean active. SetActive is called only on a change,
                // so repeated frames with the same value do not toggle the object.
                bool isActive = parameter.Curve.Evaluate(delta) >= 0.5f;
                if (targetObject.activeSelf != isActive)
                {
                    targetObject.SetActive(isActive);
                }
            }
        }

        /// <summary>
        /// Only PlateAlpha and NewAlpha are handled. The FadeInContents is looked up on the same
        /// GameObject as that CanvasGroup, and either lookup failing leaves everything unchanged.
        /// </summary>
        private void SetDisableFadeInContents(AnimationTargetParameter parameter)
        {
            Component component = null;
            switch (parameter.Target)
            {
                case AnimationTarget.PlateAlpha:
                    component = this.PlateCanvasGroup;
                    break;
                case AnimationTarget.NewAlpha:
                    component = this.NewCanvasGroup;
                    break;
            }

            if (component == null)
            {
                return;
            }

            FadeInContents fadeInContents = component.GetComponent<FadeInContents>();
            if (fadeInContents == null)
            {
                return;
            }

            fadeInContents.IsForceDisable = true;
        }

        /// <summary>
        /// Restores alpha 1 and scale 1 on the six alpha and scale targets. Active flags, including
        /// LatestStageEffect, are not touched here.
        /// </summary>
        private void ResetAnimationTarget()
        {
            if (this.AllCanvasGroup != null)
            {
                this.AllCanvasGroup.alpha = 1.0f;
            }

            if (this.BaseTransform != null)
            {
                this.BaseTransform.localScale = Vector3.one;
            }

            if (this.PlateCanvasGroup != null)
            {
                this.PlateCanvasGroup.alpha = 1.0f;
            }

            if (this.NewCanvasGroup != null)
            {
                this.NewCanvasGroup.alpha = 1.0f;
            }

            if (this.RankCanvasGroup != null)
            {
                this.RankCanvasGroup.alpha = 1.0f;
            }

            if (this.RankTransform != null)
            {
                this.RankTransform.localScale = Vector3.one;
            }
        }
    }
}
