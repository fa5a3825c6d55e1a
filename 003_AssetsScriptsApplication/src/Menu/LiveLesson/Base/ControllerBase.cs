/*
 * Base for the live lesson controllers. It ties each controller's active state to a set of content
 * flags and turns its GameObject's enable and disable events into observables. Awake and
 * Initialize both call StartToListenGameObjectStatus, and a flag makes the enable and disable
 * subscriptions happen once, whichever of the two runs first. Awake also forwards onEnabled and
 * onDisabled into onStatusChanged as true and false. Initialize stores the scene model in a
 * ReactiveProperty that subclasses watch through OnChangeModelAsObservable. All subscriptions go
 * into one CompositeDisposable, which OnDestroy disposes.
 */
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.Base
{
    public abstract class ControllerBase : MonoBehaviour
    {
        protected abstract LiveLessonSceneModel.Content ActivateContent { get; }

        private ReactiveProperty<LiveLessonSceneModel> sceneModelReactive = new ReactiveProperty<LiveLessonSceneModel>();

        readonly Subject<Unit> onEnabled = new Subject<Unit>();
        readonly Subject<Unit> onDisabled = new Subject<Unit>();
        readonly Subject<bool> onStatusChanged = new Subject<bool>();
        readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
        /// <summary>
        /// Set once the enable and disable events are hooked, so a second call adds no duplicate
        /// subscriptions.
        /// </summary>
        bool gameObjectStatusListeningStarted = false;

        public virtual bool IsActive
        {
            get { return this.gameObject.activeSelf; }
            set
            {
                // Skips unchanged values so SetActive does not run without a state change.
                if (this.gameObject.activeSelf == value)
                {
                    return;
                }
                this.gameObject.SetActive(value);
            }
        }

        public void SetActive(LiveLessonSceneModel.Content contents)
        {
            // Active only when contents holds every bit of ActivateContent; e.g. ActivateContent
            // A|B with contents A gives false, and with A|B|C gives true.
            IsActive = (contents & ActivateContent) == ActivateContent;
        }

        protected void OnDestroy()
        {
            compositeDisposable.Dispose();
        }

        protected virtual void Awake()
        {
            this.onEnabled
                .SubscribeWithState(this.onStatusChanged, (_, s) => s.OnNext(true))
                .AddTo(this.compositeDisposable);

            this.onDisabled
                .SubscribeWithState(this.onStatusChanged, (_, s) => s.OnNext(false))
                .AddTo(this.compositeDisposable);

            StartToListenGameObjectStatus();
        }

        void StartToListenGameObjectStatus()
        {
            if (this.gameObjectStatusListeningStarted) return;

            this.gameObject.OnEnableAsObservable()
                .SubscribeWithState(this.onEnabled, (_, s) => s.OnNext(Unit.Default))
                .AddTo(this.compositeDisposable);

            this.gameObject.OnDisableAsObservable()
                .SubscribeWithState(this.onDisabled, (_, s) => s.OnNext(Unit.Default))
                .AddTo(this.compositeDisposable);

            this.gameObjectStatusListeningStarted = true;
        }

        public LiveLessonSceneModel SceneModel
        {
            get { return this.sceneModelReactive.Value; }
            private set { this.sceneModelReactive.Value = value; }
        }

        public virtual void Initialize(LiveLessonSceneModel model)
        {
            this.StartToListenGameObjectStatus();

            this.SceneModel = model;
        }

        public virtual void Destroy()
        {
        }

        protected IObservable<LiveLessonSceneModel> OnChangeModelAsObservable()
        {
            // Nulls are filtered out, and ReactiveProperty replays its current value, so a
            // subscriber added after Initialize receives the model at once.
            return this.sceneModelReactive.Where(model => model != null);
        }

        public IObservable<bool> OnChangeActiveAsObservable()
        {
            // A plain Subject, so subscribers see only later changes, not the current state.
            return this.onStatusChanged;
        }

        protected IObservable<Unit> OnActivatedAsObservable()
        {
            return this.onEnabled;
        }

        protected IObservable<Unit> OnDeactivatedAsObservable()
        {
            return this.onDisabled;
        }
    }
}
