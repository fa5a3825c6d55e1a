/*
 * Manages the live lesson scene. It publishes itself through a static Instance while alive and
 * forwards the scene's initialization, start and end to the LiveLessonSceneController found on or
 * beside it. OnInitialize prepares the model and thumbnails before the controller initializes.
 * StartScene runs the base start before the controller's start. EndScene drops the back-key
 * redirection, destroys the controller and ends the scene. The manager also requests sequence
 * changes, preloads the stage select page and shows a close dialog when a feature is no longer in
 * session.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Event;
using Assets.Scripts.Application.Scene;
using Assets.Scripts.Application.Transision;
using Assets.Scripts.Profiles;
using JetBrains.Annotations;
using UniRx;
using SceneBase = Assets.Scripts.Application.Scene.Base;

namespace Assets.Scripts.Application.Menu.LiveLesson
{
    public class LiveLessonSceneManager : ManagerBase
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null outside this component's lifetime;
        /// if two managers are alive, the last one awakened is stored.
        /// </summary>
        private static LiveLessonSceneManager? instance;

        /// <summary>
        ///     <para>LiveLessonSceneManager の唯一のインスタンスを取得します。</para>
        /// </summary>
        public static LiveLessonSceneManager? Instance => instance;

        /// <summary>
        ///     <para>テクスチャメーカーを取得します。</para>
        /// </summary>
        public static TextureMakerController? TextureMaker => Instance == null || Instance.Controller == null ? null : Instance.Controller.TextureMaker;

        private LiveLessonSceneController? controller;

        /// <summary>
        /// Holds the current back-key redirection to a close dialog; assigning a new one disposes
        /// the previous one.
        /// </summary>
        private readonly SerialDisposable closeDialogBackKeyDisposable = new SerialDisposable();

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            instance = null;
        }

        /// <summary>
        ///     <para>シーンを初期化します。</para>
        /// </summary>
        public IEnumerator OnInitialize(LiveLessonSceneModel model, [NotNull] ITimeLogger timeLogger)
        {
            // Model setup and thumbnail initialization run before the controller's Initialize,
            // which creates the texture maker and initializes the pages from this model.
            timeLogger.Trace("(LiveLessonSceneManager) model.Setup", model.Setup);

            timeLogger.Trace("(LiveLessonSceneManager) MenuResourceManager.InitializeThumbnail", MenuResourceManager.InitializeThumbnail);

            Controller.Initialize(model, timeLogger);

            // All the work runs synchronously, so the coroutine finishes in a single step.
            yield break;
        }

        /// <summary>
        ///     <para>LiveLesson 画面のリソースを読み込みます。</para>
        /// </summary>
        public sealed override IEnumerator LoadResource()
        {
            yield break;
        }

        /// <summary>
        ///     <para>Scene Base と MangerBase にて定義されている同名メソッドを使用してシーンを開始します。</para>
        /// </summary>
        /// <param name="scene">シーンです。</param>
        public override void StartScene(SceneBase scene)
        {
            // Without a logger from the caller, a FakeTimeLogger is passed in.
            StartScene(scene, new FakeTimeLogger());
        }

        /// <summary>
        ///     <para>Scene Base と MangerBase にて定義されている <see cref="ManagerBase.StartScene(SceneBase)"/> メソッドを使用してシーンを開始します。</para>
        /// </summary>
        /// <param name="scene">シーンです。</param>
        public void StartScene(SceneBase scene, [NotNull] ITimeLogger timeLogger)
        {
            // base.StartScene runs before the controller picks its start mode.
            timeLogger.Trace("(LiveLessonSceneManager) base.StartScene", () => base.StartScene(scene));
            timeLogger.Trace("(LiveLessonSceneManager) Controller.StartScene()", () => Controller.StartScene());
        }

        /// <summary>
        ///     <para>シーン終了前の演出開始ダイアログON前に呼ばれます。</para>
        /// </summary>
        public void OnStartSceneTransition()
        {
            if (Controller)
            {
                Controller.OnStartSceneTransition();
            }
        }

        /// <summary>
        ///     <para>ライブレッスンのメイン Activity を終了する際に呼び出されます。</para>
        /// </summary>
        public sealed override IEnumerator EndScene()
        {
            // The redirection is disposed first. After disposal, UniRx's SerialDisposable disposes
            // any later assignment immediately, so a close dialog opened during teardown keeps no
            // back-key redirect.
            closeDialogBackKeyDisposable.Dispose();

            Controller.Destroy();

            EndSceneImmediately();

            yield break;
        }

        /// <summary>
        ///     <para>ライブレッスンのコントローラーを取得します。</para>
        /// </summary>
        public LiveLessonSceneController Controller => controller ?? (controller = GetComponent<LiveLessonSceneController>() ?? FindObjectOfType<LiveLessonSceneController>());

        /// <summary>
        ///     <para>シーケンスを取得します。</para>
        /// </summary>
        public Sequence Sequence => thisScene.SequenceComponent;

        /// <summary>
        ///     <para>Activity を移行すする場合は、シーケンスに移行指示を出します。</para>
        /// </summary>
        /// <param name="sequenceName">次のシーケンス名です。</param>
        /// <param name="controller">トランジションアニメーションを上書きする場合は、トランジションコントローラーを指定してください。</param>
        public bool RequestSequenceChange(string sequenceName, TransisionAnimationController? controller = null)
        {
            // The false argument is passed through to SetNextScene. IsDone is set only when the
            // change is accepted, and the result tells the caller whether the request took effect.
            if (SetNextScene(sequenceName, controller, false))
            {
                IsDone = true;
                return true;
            }

            return false;
        }

        public void PreLoadStageSelectPage(LiveLessonSceneModel model, Action? onComplete = null)
        {
            // With the stage select page present, its background preload runs as a coroutine on
            // this manager and the mode switches only when the preload completes; otherwise the
            // mode switches at once. The default callback is that same mode switch, so a custom
            // onComplete replaces it and must switch the mode itself if needed.
            if (Controller && Controller.StageSelectPageController)
            {
                if (onComplete == null)
                {
                    onComplete = () => model.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
                }
                StartCoroutine(Controller.StageSelectPageController.PreLoadBG(model, onComplete));
            }
            else
            {
                model.CurrentMode = LiveLessonSceneModel.Mode.StageSelectPage;
            }
        }

        public bool CheckFeatureCloseDialog(LiveLessonSceneModel? model)
        {
            // No model or no current feature means there is nothing to close.
            if (model == null || model.CurrentFeature == null)
            {
                return false;
            }

            // A feature no longer in session gets a close dialog whose Yes button jumps to the
            // event top, and the back key is redirected to that dialog's OK button. Returning true
            // tells the caller the dialog was shown.
            if (!model.IsFeatureInSession)
            {
                var dialog = EventUtil.CreateCloseDialog();
                dialog.SetYesButtonAction(new UnityEngine.Events.UnityAction(() => model.SetJumpToEventTop(this)));
                closeDialogBackKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectToOkayButton(dialog);
                return true;
            }

            return false;
        }
    }
}
