/*
 * Root controller of the live lesson scene. It owns the background, page and dialog controllers
 * assigned in the inspector and drives them as a group. Initialize runs the base initialization,
 * creates the thumbnail texture maker and initializes each assigned child with the same model. It
 * then subscribes so that every content change on the scene model is passed to each child.
 * StartScene picks the starting mode, and Destroy tears down the children, the texture maker and
 * the subscription.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.DialogWindow;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage;
using Assets.Scripts.Application.Menu.LiveLesson.TopPage;
using Assets.Scripts.Profiles;
using UniRx;

namespace Assets.Scripts.Application.Menu.LiveLesson
{
    public class LiveLessonSceneController : Base.ControllerBase
    {
        [UnityEngine.SerializeField]
        private BgGenericController? bgGenericController;

        [UnityEngine.SerializeField]
        private TopPageController? topPageController;

        [UnityEngine.SerializeField]
        private ChapterSelectPageController? chapterSelectPageController;

        [UnityEngine.SerializeField]
        private StageSelectPageController? stageSelectPageController;

        [UnityEngine.SerializeField]
        private DialogWindowController? dialogWindowController;

        /// <summary>
        /// Number of textures requested from the texture maker for thumbnails; it is 15 unless
        /// changed in the inspector.
        /// </summary>
        [UnityEngine.SerializeField]
        private int textureMakerTexNum = 15;

        public BgGenericController? BgGenericController => bgGenericController;
        public TopPageController? TopPageController => topPageController;
        public ChapterSelectPageController? ChapterSelectPageController => chapterSelectPageController;
        public StageSelectPageController? StageSelectPageController => stageSelectPageController;
        public DialogWindowController? DialogWindowController => dialogWindowController;
        public int TextureMakerTexNum => textureMakerTexNum;

        /// <summary>
        /// Holds the content-change subscription made in Initialize; it is disposed in Destroy.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

        /// <summary>
        /// The scene's root controller is shown whatever the contents.
        /// </summary>
        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get { return LiveLessonSceneModel.Content.Nothing; }
        }

        public TextureMakerController? TextureMaker { get; private set; }

        /// <summary>
        ///     <para>子コントローラーを取得するイテレーターです。</para>
        /// </summary>
        private IEnumerable<Base.ControllerBase?> ChildControllers
        {
            // Yields every slot, assigned or not, in a fixed order: background, top page, chapter
            // select, stage select, dialog window. The same order is used for initialization,
            // activation and destruction.
            get
            {
                yield return BgGenericController;
                yield return TopPageController;
                yield return ChapterSelectPageController;
                yield return StageSelectPageController;
                yield return DialogWindowController;
            }
        }

        /// <summary>
        ///     <para>インスペクターで設定された子コントローラーを取得する IEnumerable です。</para>
        /// </summary>
        private IEnumerable<Base.ControllerBase> AvailableChildControllers => ChildControllers.Where(c => c);

        /// <summary>
        ///     <para>コントローラーを初期化します。</para>
        /// </summary>
        /// <param name="model">初期化データが格納されている <see cref="LiveLessonSceneModel"/> インスタンスです。</param>
        /// <param name="timeLogger">タイムロガーです。</param>
        public void Initialize(LiveLessonSceneModel model, ITimeLogger timeLogger)
        {
            // The base single-argument Initialize runs first, before the texture maker and the
            // children are set up.
            timeLogger.Trace("(LiveLessonSceneController) InitializeImmediately", () => Initialize(model));


            // The texture maker is assigned before the children are initialized. Anything a child
            // reads through LiveLessonSceneManager.TextureMaker during its own Initialize
            // therefore already sees it.
            TextureMaker = timeLogger.Trace("(LiveLessonSceneController) MenuResourceManager.Instance.CreateTextureMakerController", () => MenuResourceManager.Instance.CreateTextureMakerController("thumbnailicon", TextureMakerTexNum));
            timeLogger.Trace("(LiveLessonSceneController) TextureMaker.Initialize", () => TextureMaker.Initialize());

            timeLogger.Trace("(LiveLessonSceneController) initialize child controllers", () =>
            {
                foreach (var controller in AvailableChildControllers)
                {
                    controller.Initialize(model);
                }
            });

            // Each content change is broadcast to every assigned child, and each child's SetActive
            // decides what the new contents mean for it.
            SceneModel.OnChangeContentsAsObservable()
                      .Subscribe(contents =>
                      {
                          foreach (var controller in AvailableChildControllers)
                          {
                              controller.SetActive(contents);
                          }
                      }).AddTo(compositeDisposable);
        }

        /// <summary>
        ///     <para>シーンを開始します。</para>
        /// </summary>
        public void StartScene()
        {
            var timeLogger = ProfileService.StartLogging(ProfileService.Subjects.Others, $"{nameof(LiveLessonSceneController)}.StartScene");

            timeLogger.Trace($"({nameof(LiveLessonSceneController)}) SceneModel.CurrentMode = ...", () =>
            {
                // The assignment happens inside the traced lambda, so its cost, including any
                // handlers the mode change triggers, is recorded under this label.
                var startMode = SceneModel.StartMode;
                SceneModel.CurrentMode = startMode;
                return startMode;
            });
            ProfileService.EndLogging(timeLogger);

            // The send subscription is tied to this component with AddTo(this), so it is dropped
            // when the GameObject is destroyed.
            ProfileService.SendLastLogAsync(ProfileService.Subjects.Others).Subscribe().AddTo(this);
        }

        /// <summary>
        ///     <para>ライブレッスンのメイン Activity を終了する際に呼び出されます。</para>
        /// </summary>
        public override void Destroy()
        {
            // Children are destroyed before the texture maker is released and before the content
            // subscription is disposed.
            foreach (var controller in AvailableChildControllers)
            {
                controller.Destroy();
            }

            // Unity's implicit bool skips the release when the texture maker was never created or
            // is already destroyed.
            if (TextureMaker)
            {
                TextureMaker.Release();
            }

            compositeDisposable.Dispose();
            base.Destroy();
        }

        /// <summary>
        ///     <para>シーン終了前の演出開始ダイアログON前に呼ばれます。</para>
        /// </summary>
        public void OnStartSceneTransition()
        {
            // The call is only forwarded when a dialog window controller is assigned in the
            // inspector.
            if (DialogWindowController)
            {
                DialogWindowController.OnStartSceneTransition();
            }
        }
    }
}
