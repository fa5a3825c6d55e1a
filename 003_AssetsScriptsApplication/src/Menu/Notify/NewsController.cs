/*
 * Runs the news popup. It switches between a list view and a detail view with fade transitions,
 * marks opened news as read, and on close sends the read ids to the server before reporting
 * completion. OnInitailize wires both child views' observables and must run before
 * StartNotification, which subscribes the close handler and opens the list. readNewsIds is shared
 * between ShowDetail, which appends ids, and the close handler, which sends them. NextScene is
 * called by the detail view's anchor links and closes the popup by clicking the close button in
 * code.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Notify.DB;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts.Application.Menu.Notify
{
    public class NewsController : ControllerBase, INotifyController, System.IDisposable
    {
        [SerializeField] private NewsListController newsListController;
        [SerializeField] private NewsDetailController newsDetailController;
        [SerializeField] private Toggle checkbox;
        [SerializeField] private Button closeButton;
        [SerializeField] private UIInvisibleImage inputBlock;

        /// <summary>
        /// Ids marked read during this popup session. ShowDetail uses it to avoid reading the same
        /// news twice, and the close handler sends them all in one request.
        /// </summary>
        private List<long> readNewsIds = new List<long>();
        private ManagerBase sceneManager;

        public List<Proto.NoticeNews> NewsList { get; private set; }

        protected override void OnInitailize()
        {
            base.OnInitailize();

            sceneManager = GetComponentInParent<ManagerBase>();

            // The list is taken from the service as-is. Only a null list makes HasNotification
            // false; an empty list still opens the popup.
            NewsList = NewsService.NewsList;

            checkbox.onValueChanged.AddListener(b => { Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(0)); });

            // Both child views start hidden. A selection in the list masks input, fades out, and
            // only after the fade's first completion cleans up the list and shows the detail,
            // which fades back in.
            newsListController.gameObject.SetActive(false);
            newsListController.Initialize();
            newsListController.OnShowDetailObservable.Subscribe(news =>
            {
                SharedInteractableMask.MaskOn(InteractableMask.Default);
                var notifySceneManager = NotifySceneManager.Instance;
                notifySceneManager.StartFade(1f, notifySceneManager.FadeOutDuration).ToObservable().First()
                    .Subscribe(_ =>
                    {
                        SharedInteractableMask.MaskOff(InteractableMask.Default);
                        newsListController.Cleanup();
                        ShowDetail(news);
                    });
            });

            newsDetailController.gameObject.SetActive(false);
            newsDetailController.Initialize();
            // Mirror of the list-to-detail path: mask, fade out, then clean up the detail and show
            // the list again.
            newsDetailController.OnReturnObservable.Subscribe(_ =>
            {
                SharedInteractableMask.MaskOn(InteractableMask.Default);
                var notifySceneManager = NotifySceneManager.Instance;
                notifySceneManager.StartFade(1f, notifySceneManager.FadeOutDuration).ToObservable().First()
                    .Subscribe(unit =>
                    {
                        SharedInteractableMask.MaskOff(InteractableMask.Default);
                        newsDetailController.Cleanup();
                        ShowList();
                    });
            });

            News.SetLatestNewsId(UserService.StoredData.news_latest_id);
            News.NextJumpDate = AppTimeUtil.Appdate(AppTimeUtil.Now.AddDays(1), 4);
        }

        public bool HasNotification()
        {
            return NewsList != null;
        }

        public void StartNotification(System.Action onComplete, bool isInterrupt)
        {
            // Raycast blocking is turned off while the popup runs and turned back on by the close
            // handler.
            inputBlock.raycastTarget = false;
            if (HasNotification())
            {
                BackKeyEvent.AsInterface().RedirectTo(closeButton);

                // The subject only carries completion. When the close handler completes it, the
                // close-button subscription is disposed so later clicks do nothing, and onComplete
                // is called.
                var subject = new Subject<Unit>();
                var disposable = OnClose(subject);
                subject.Subscribe(_ => { }, () =>
                {
                    disposable.Dispose();
                    onComplete();
                });

                ShowList();
            }
            else
            {
                onComplete();
            }
        }

        /// <summary>
        /// Only hides and cleans up the child views; the subscriptions made in OnInitailize are
        /// left in place.
        /// </summary>
        public void Dispose()
        {
            newsListController.Cleanup();
            newsListController.gameObject.SetActive(false);
            newsDetailController.Cleanup();
            newsDetailController.gameObject.SetActive(false);
        }

        /// <summary>
        /// IsDone is set before the close button is clicked so the close handler plays system sound
        /// 1 instead of 4. Nothing happens if JumpTo returns false.
        /// </summary>
        public void NextScene(string link)
        {
            if (ManagerAction.JumpTo(sceneManager, link))
            {
                sceneManager.IsDone = true;
                closeButton.onClick.Invoke();
            }
        }

        /// <summary>
        /// The fade-in runs as a coroutine while the views are swapped at once, so the list is
        /// rebuilt underneath the fade.
        /// </summary>
        private void ShowList()
        {
            var notifySceneManager = NotifySceneManager.Instance;
            StartCoroutine(notifySceneManager.StartFade(0f, notifySceneManager.FadeInDuration));

            newsDetailController.gameObject.SetActive(false);
            newsListController.gameObject.SetActive(true);
            newsListController.Show();
        }

        private void ShowDetail(Proto.NoticeNews news)
        {
            var notifySceneManager = NotifySceneManager.Instance;
            StartCoroutine(notifySceneManager.StartFade(0f, notifySceneManager.FadeInDuration));

            newsListController.gameObject.SetActive(false);
            newsDetailController.gameObject.SetActive(true);
            newsDetailController.Show(news);

            // Skips news that is already read or was read earlier in this session. For example,
            // opening the same unread item twice adds its id only once.
            if (!NewsService.IsUnread(news) || readNewsIds.Contains(news.id))
            {
                return;
            }

            NewsService.Read(news);
            readNewsIds.Add(news.id);
        }

        /// <summary>
        /// Close handler: restores the input block, plays a sound chosen by IsDone, and records
        /// today's date via News.SetTodayNo when the checkbox is on. It then completes the
        /// observer, either at once or after the read request.
        /// </summary>
        private System.IDisposable OnClose(System.IObserver<Unit> observer)
        {
            return closeButton.OnClickAsObservable().Subscribe(_ =>
                {
                    inputBlock.raycastTarget = true;
                    if (sceneManager.IsDone)
                    {
                        Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(1));
                    }
                    else
                    {
                        Singleton<Sound>.Instance.Play(new Sound.PlayInfoSystemSe(4));
                    }

                    if (checkbox.isOn)
                    {
                        News.SetTodayNo();
                    }

                    var action = CloseAction(observer);
                    if (readNewsIds.Count != 0)
                    {
                        // The ids are sent as strings, and the completion action is passed as
                        // onCompleted, so the popup finishes only when the request sequence
                        // completes.
                        NewsService.RequestReadNews(readNewsIds.Select(id => id.ToString()).ToArray())
                            .ToObservable()
                            .Subscribe(__ => { }, action)
                            .AddTo(this);
                    }
                    else
                    {
                        action();
                    }
                }
            );
        }

        private System.Action CloseAction(System.IObserver<Unit> observer)
        {
            return () => { observer.OnCompleted(); };
        }
    }
}
