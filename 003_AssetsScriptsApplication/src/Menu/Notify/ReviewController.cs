/*
 * Shows the store-review prompt as a notification. Each of the three buttons sends its own review
 * request and, once that completes, pushes into doneSubject. StartNotification forwards
 * doneSubject to the caller's onComplete. On iOS, when interrupting and in-app review is
 * available, the buttons are bypassed: the routine accepts, shows the native review sheet and
 * completes at once. Otherwise it loads the oshimen name and image, fades the scene in, and waits
 * for a button. OnInitailize must have run first for the buttons to be wired.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using I2.Loc;
using Assets.Scripts.Application.DesignPattern;
using Quanonia;
using Dorvatro;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Notify
{

    public class ReviewController : ControllerBase, INotifyController, System.IDisposable
    {
        //レビューなしのボタン
        [SerializeField]
        private UIButton buttonNo;
        //あとでのボタン
        [SerializeField]
        private UIButton buttonAfter;
        //レビューを書くボタン
        [SerializeField]
        private UIButton buttonReview;
        //推しメン名
        [SerializeField]
        private Localize characterName = null;
        //推しメン
        [SerializeField]
        private RawImage character = null;

        /// <summary>
        /// A plain Subject has no replay, so only subscribers present at the moment of emission are
        /// told that the prompt is finished.
        /// </summary>
        Subject<UniRx.Unit> doneSubject = new Subject<UniRx.Unit>();

        protected override void OnInitailize()
        {
            base.OnInitailize();

            // Each button handler completes the notification only after its service request
            // finishes, not on the click itself.
            buttonNo.OnClickAsObservable().Subscribe(u =>
            {
                ReviewService.RequestDecline().ToObservable()
                    .Subscribe(_ =>
                    {
                        doneSubject.OnNext(UniRx.Unit.Default);
                    }).AddTo(this);

            }).AddTo(this);

            buttonAfter.OnClickAsObservable().Subscribe(u =>
            {
                ReviewService.RequestSuspend().ToObservable()
                    .Subscribe(_ => { 
                        doneSubject.OnNext(UniRx.Unit.Default); 
                    }).AddTo(this);

            }).AddTo(this);

            buttonReview.OnClickAsObservable().Subscribe(u =>
            {
                ReviewService.RequestAccept().ToObservable().
                    Subscribe(_ =>
                    {
                        //リンクへ遷移してdoneSubjectを呼んでる
                        if (!string.IsNullOrEmpty(ReviewService.ReviewUrl))
                        {
                            UnityEngine.Application.OpenURL(ReviewService.ReviewUrl);
                            doneSubject.OnNext(UniRx.Unit.Default);
                        }

                    }).AddTo(this);
            }).AddTo(this);
        }

        /// <summary>
        /// Always reports a pending notification, so the review prompt is never skipped on that
        /// basis.
        /// </summary>
        public bool HasNotification()
        {
            return true;
        }

        public void StartNotification(System.Action onComplete, bool isInterrupt)
        {
            // The subscription is made before StartCoroutine because the iOS path emits on
            // doneSubject without any button press, and that signal would otherwise be lost.
            doneSubject.Subscribe(_ =>
            {
                onComplete();
            }).AddTo(this);

            StartCoroutine(StartRoutine(isInterrupt));
        }

        private IEnumerator StartRoutine(bool isInterrupt)
        {
            // All three conditions must hold for the native path; otherwise the custom prompt with
            // its buttons is used.
            if (Platform.IsIOS && isInterrupt && ReviewPlugin.CanReviewInApp())
            {
                // The accept request finishes before the native review sheet is requested.
                yield return ReviewService.RequestAccept();

                ReviewPlugin.RequestReview();
                doneSubject.OnNext(UniRx.Unit.Default);
            }
            else
            {
                // Load yields either null, which waits one frame, or its polling routine, so the
                // fade starts only after the image is set.
                yield return new OshimenLoader(characterName, character).Load();

                NotifySceneManager mng = NotifySceneManager.Instance;
                yield return mng.StartFade(0, mng.FadeInDuration);
            }
        }

        public void Dispose()
        {
        }
    }
}
