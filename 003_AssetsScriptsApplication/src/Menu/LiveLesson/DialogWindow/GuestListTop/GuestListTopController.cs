/*
 * Runs the guest list dialog. While active, it rebuilds rows whenever the current guest list
 * container reports a list change, and it routes the device back key to the close button. A
 * rebuild removes the old rows, blocks input and shows a loading icon. A coroutine then emits a
 * (user, index) pair for each row, a few per frame, and each pair becomes a GuestButtonModel with
 * its own GuestButtonController. On completion the content is shown and scrolled to the selected
 * index, and each scroll change rechecks which rows need thumbnails.
 */
using System;
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.GuestListTop
{
    public class GuestListTopController : DialogControllerBase
    {
        [SerializeField] private UIButton closeButton = null;

        [SerializeField] private ScrollRect scrollRect = null;

        [SerializeField] private GuestButtonPrefabContainer prefabContainer = null;

        /// <summary>
        /// Number of rows created per frame; the Range attribute keeps it between 1 and 10 in the
        /// inspector.
        /// </summary>
        [SerializeField, Range(1, 10)] private int listCreateUnitCount = 2;

        public UIButton CloseButton
        {
            get => closeButton;
        }

        public ScrollRect ScrollRect
        {
            get => scrollRect;
        }

        public GuestButtonPrefabContainer PrefabContainer
        {
            get => prefabContainer;
        }

        public int ListCreateUnitCount
        {
            get => listCreateUnitCount;
        }

        private Graphic ScrollRaycastTarget
        {
            // The content's Graphic; toggling its raycastTarget blocks or allows pointer input on
            // the list during loading.
            get => scrollRaycastTarget ?? (scrollRaycastTarget = ScrollRect.content.GetComponent<Graphic>());
        }

        private Graphic scrollRaycastTarget;

        protected override LiveLessonSceneModel.Content ActivateContent
        {
            get => LiveLessonSceneModel.Content.GuestListTop;
        }

        private GameObject ListLoadingIcon
        {
            get;
            set;
        }

        /// <summary>
        /// Capacity 3 matches the three subscriptions added in Initialize.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(3);

        /// <summary>
        /// Each SerialDisposable disposes its previous subscription when a new one or null is
        /// assigned, so at most one list subscription, one build and one back key hook exist at a
        /// time.
        /// </summary>
        private readonly SerialDisposable changeListDisposable = new SerialDisposable();

        private readonly SerialDisposable createListDisposable = new SerialDisposable();

        private readonly SerialDisposable backKeyDisposable = new SerialDisposable();

        public override void Initialize(LiveLessonSceneModel model)
        {
            base.Initialize(model);

            // 活性/非活性
            OnChangeActiveAsObservable()
                .Subscribe(active =>
                {
                    // On activation, subscribes to list changes on whichever container is current
                    // at that moment.
                    if (active)
                    {
                        // リスト更新
                        changeListDisposable.Disposable =
                            SceneModel.CurrentGuestListContainer
                                .OnChangeListAsObservable()
                                .Subscribe(UpdateGuestList);

                        // 端末の戻るボタン
                        backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(CloseButton);
                    }
                    else
                    {
                        // Clearing all three stops list updates, any build in progress and back
                        // key routing while the dialog is inactive.
                        changeListDisposable.Disposable = null;
                        createListDisposable.Disposable = null;
                        backKeyDisposable.Disposable = null;
                    }
                })
                .AddTo(compositeDisposable);

            CloseButton.OnClickAsObservable()
                .Subscribe(_ => SceneModel.CurrentMode = SceneModel.ModeFromCurrentBriefingType)
                .AddTo(compositeDisposable);

            // 表示されているリストの更新
            ScrollRect.onValueChanged.AsObservable().Subscribe(_ => UpdateGuestListVisibility()).AddTo(compositeDisposable);
        }

        public override void Destroy()
        {
            // Cleanup first cancels any build and removes the rows and the loading icon, and only
            // then are the subscriptions disposed.
            Cleanup();

            compositeDisposable.Dispose();
            changeListDisposable.Dispose();
            createListDisposable.Dispose();
            backKeyDisposable.Dispose();

            base.Destroy();
        }

        private void UpdateGuestList(LiveLessonSceneModel.GuestListContainer container)
        {
            // Old rows are removed before the new build starts, so rows from two lists are never
            // mixed.
            Cleanup();
            CreateList(container);
        }

        private void CreateList(LiveLessonSceneModel.GuestListContainer container)
        {
            // Cancels any earlier build that is still emitting rows.
            createListDisposable.Disposable = null;

            // ロード中は操作できないように
            ScrollRaycastTarget.raycastTarget = false;
            // 1 is the top of the list, so the view starts at the top while loading.
            ScrollRect.verticalNormalizedPosition = 1f;

            // ロード中
            if (!ListLoadingIcon)
            {
                // Creates the loading icon under the viewport, centred, when none exists;
                // otherwise the existing icon is reactivated.
                ListLoadingIcon = LoadingIcon.CreateLoadingIcon(ScrollRect.viewport, Vector3.zero);
                var listLoadingIconRectTransform = ListLoadingIcon.GetComponent<RectTransform>();
                if (listLoadingIconRectTransform)
                {
                    listLoadingIconRectTransform.anchoredPosition = Vector2.zero;
                }
            }
            else
            {
                ListLoadingIcon.SetActive(true);
            }

            // Content stays hidden until the build completes.
            ScrollRect.content.gameObject.SetActive(false);

            // With no container or an inactive dialog, nothing is built and the list stays in its
            // loading state until the next call.
            if (container == null || !IsActive) return;

            // TakeUntilDisable ends the stream if this component is disabled partway through a
            // build.
            createListDisposable.Disposable = Observable.FromCoroutine<Tuple<Proto.ListUser, int>>((observer) => HelperElementCoroutine(observer, container))
                .TakeUntilDisable(this)
                .Subscribe(element =>
                    {
                        // Each emitted pair gives a model whose Index is the user's position in
                        // container.List.
                        var model = GuestButtonModel.Create(container, element.Item1, element.Item2);
                        var controller = PrefabContainer.CreateInstance(ScrollRect.content);
                        controller.Initialize(SceneModel, model, LiveLessonSceneManager.TextureMaker);
                    },
                    () =>
                    {
                        if (ListLoadingIcon)
                        {
                            ListLoadingIcon.SetActive(false);
                        }

                        ScrollRect.content.gameObject.SetActive(true);

                        // サイズとスクロール座標を強制設定
                        LayoutRebuilder.ForceRebuildLayoutImmediate(ScrollRect.content);
                        // The ForceRebuildLayoutImmediate call just above gives content its final
                        // size, which SetScrollPosition reads to bring the selected row into view.
                        SetScrollPosition(container.Index);

                        // Input is restored, and thumbnails are loaded for the rows now in view.
                        ScrollRaycastTarget.raycastTarget = true;

                        UpdateGuestListVisibility();
                    });
        }

        private IEnumerator HelperElementCoroutine(IObserver<Tuple<Proto.ListUser, int>> observer,
            LiveLessonSceneModel.GuestListContainer container)
        {
            // Emits every user with its list index and yields a frame after each
            // ListCreateUnitCount rows. With 5 users and a count of 2: rows 0-1, a frame, rows
            // 2-3, a frame, row 4, then the final frame and OnCompleted.
            var counter = 0;
            foreach (var element in container.List.Select((helper, index) => new Tuple<Proto.ListUser, int>(helper, index)))
            {
                observer.OnNext(element);

                if (++counter != ListCreateUnitCount) continue;
                yield return null;
                counter = 0;
            }

            // One more frame passes after the last row before OnCompleted triggers the completion
            // handler.
            yield return null;

            observer.OnCompleted();
        }

        private void UpdateGuestListVisibility()
        {
            // Finds every GuestButtonController under content, and each one checks its overlap
            // with the viewport.
            var controllerList = ScrollRect.content.GetComponentsInChildren<GuestButtonController>();
            foreach (var chunk in controllerList)
            {
                chunk.CheckVisibility(ScrollRect.viewport);
            }

            // 要素のサイズ更新などが走った場合にContentSizeFilterが更新されないので再計算
            LayoutRebuilder.MarkLayoutForRebuild(ScrollRect.content);
        }

        private void Cleanup()
        {
            createListDisposable.Disposable = null;

            // Rows are unparented from content before PrefabContainer.Cleanup runs.
            ScrollRect.content.DetachChildren();
            PrefabContainer.Cleanup();

            // ロード
            if (ListLoadingIcon)
            {
                Destroy(ListLoadingIcon);
                ListLoadingIcon = null;
            }
        }

        /// <summary>
        /// Returns false without scrolling when the content fits inside the viewport, the index is
        /// out of range or the child has no RectTransform.
        /// </summary>
        private bool SetScrollPosition(int index)
        {
            // スクロール状態変更
            var contentHeight = ScrollRect.content.sizeDelta.y;
            var viewportHeight = ScrollRect.viewport.rect.height;
            if (contentHeight <= viewportHeight)
            {
                return false;
            }

            if (index < 0 || index >= ScrollRect.content.childCount)
            {
                return false;
            }

            var child = ScrollRect.content.GetChild(index);
            if (child == null)
            {
                return false;
            }

            var childRectTransform = child.GetComponent<RectTransform>();
            if (childRectTransform == null)
            {
                return false;
            }

            // スクロールできない状態なので位置設定は不要
            var scrollHeight = contentHeight - viewportHeight;
            if (Mathf.Approximately(scrollHeight, 0f))
            {
                return false;
            }

            // Anchorが中点なので、上部分の一つめの高さが半分低い
            var childPositionHeight = -childRectTransform.anchoredPosition.y;
            // Worked example: content 1000, viewport 400, so scrollHeight is 600. A child at
            // anchoredPosition.y -500 gives (500 - 200) / 600 = 0.5, so the child's anchored point
            // lands at the middle of the viewport.
            var numberScrollMove = (childPositionHeight - viewportHeight / 2.0f) / scrollHeight;

            // verticalNormalizedPosition runs from 1 at the top to 0 at the bottom; a child near
            // the top gives a negative fraction, which clamps to 1.
            ScrollRect.verticalNormalizedPosition = Mathf.Clamp01(1f - numberScrollMove);

            return true;
        }
    }
}
