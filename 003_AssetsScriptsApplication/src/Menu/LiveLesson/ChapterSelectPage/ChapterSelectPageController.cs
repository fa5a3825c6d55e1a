/*
 * Drives the chapter select page. On each activity change reported by the base, it tears down the
 * chapter list, the character stage and the back-key hook, and on activation rebuilds them for the
 * scene model's current quest. Buttons come from the pool container, one per published chapter,
 * each with its own model, and the list then scrolls to the selected or last chapter. The return
 * button either jumps to an event top or switches the scene to the top page.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.LiveLesson.Base;
using Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage.ChibiCharacterStage;
using Assets.Scripts.Application.Quests;
using Assets.Scripts.Application.UI;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage
{
	public class ChapterSelectPageController : Base.ControllerBase
	{
		/// <summary>
		/// Cache level shared by the buttons' icon loads; ClearChapterList drops pending requests
		/// and loaded data at this level.
		/// </summary>
		public const int CacheLevel = 80104;


		[SerializeField]
		private UIButton returnButton = null;
		[SerializeField]
		private Text labelChapterText = null;
		[SerializeField]
		private ChapterButtonContainer chapterButtonContainer = null;
		[SerializeField]
		private ScrollRect listNodeScroll = null;
		[SerializeField]
		private MiniEventBannerContainer miniEventBannerContainer = null;
		[SerializeField]
		private ChibiCharacterStageController chibiCharacterStageController = null;

		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable(2);
		/// <summary>
		/// Assigning a new Disposable disposes the previous one, so the back key is redirected by
		/// at most one hook at a time.
		/// </summary>
		private readonly SerialDisposable backKeyDisposable = new SerialDisposable();



		public UIButton ReturnButton
		{
			get
			{
				return returnButton;
			}
		}

		public Text LabelChapterText
		{
			get
			{
				return labelChapterText;
			}
		}

		public ChapterButtonContainer ChapterButtonContainer
		{
			get
			{
				return chapterButtonContainer;
			}
		}

		public ScrollRect ListNodeScroll
		{
			get
			{
				return listNodeScroll;
			}
		}

		public MiniEventBannerContainer MiniEventBannerContainer
		{
			get
			{
				return miniEventBannerContainer;
			}
		}

		public ChibiCharacterStageController ChibiCharacterStageController
		{
			get
			{
				return chibiCharacterStageController;
			}
		}



		protected override LiveLessonSceneModel.Content ActivateContent
		{
			get
			{
				return LiveLessonSceneModel.Content.ChapterSelectPage;
			}
		}

		public bool DisableNew
		{
			get;
			set;
		}



		public override void Initialize(LiveLessonSceneModel model)
		{
			base.Initialize(model);

			OnChangeActiveAsObservable()
				.Subscribe(active =>
				{
					// Clearing runs on both activation and deactivation, so a re-shown page does
					// not stack a second list.
					ClearChapterList();
					if (ChibiCharacterStageController)
						ChibiCharacterStageController.Cleanup();
					backKeyDisposable.Disposable = null;

					if (active)
					{
						if (SceneModel.CurrentFeature != null)
						{
							LabelChapterText.text = SceneModel.CurrentQuest.description;
						}
						else
						{
							LabelChapterText.text = SceneModel.CurrentQuest.name;
						}
						CreateChapterList();
						if (ChibiCharacterStageController)
							ChibiCharacterStageController.Initialize(
								Assets.Scripts.Application.Service.UnitService.GetActiveUnit());

						backKeyDisposable.Disposable = BackKeyEvent.AsInterface().RedirectTo(ReturnButton);
                        LiveLessonSceneManager.Instance.CheckFeatureCloseDialog(SceneModel);
                    }
				})
				.AddTo(compositeDisposable);

			ReturnButton.ObserveClicked()
				.Subscribe(_ =>
				{
                    if (SceneModel.CheckFeatureBreak(LiveLessonSceneModel.Mode.ChapterSelectPage))
                    {
                        // When the feature break check passes and SetJumpToEventTop returns true,
                        // the mode change below is skipped.
                        if (SceneModel.SetJumpToEventTop(LiveLessonSceneManager.Instance))
                            return;
                    }

					SceneModel.CurrentMode = LiveLessonSceneModel.Mode.TopPage;
				})
				.AddTo(compositeDisposable);
		}

		public override void Destroy()
		{
			// Subscriptions are disposed first so no activation callback can rebuild the list
			// after it is cleared below.
			compositeDisposable.Dispose();

			ClearChapterList();
			if (ChibiCharacterStageController)
				ChibiCharacterStageController.Cleanup();

			backKeyDisposable.Dispose();

			base.Destroy();
		}

		private void CreateChapterList()
		{
			var chapters = SceneModel.CurrentChapterPublishList;
			foreach (var chapter in chapters)
			{
				// A null button is skipped, which leaves that chapter out of the list.
				var button = ChapterButtonContainer.CreateChapterButton(ListNodeScroll.content);
				if (button == null)
					continue;

				var chapterButtonModel = ChapterButtonModel.Create(chapter, DisableNew);
				button.Initialize(SceneModel, chapterButtonModel, MiniEventBannerContainer);
			}

			// スクロール位置リセット
			ListNodeScroll.verticalNormalizedPosition = 0;

			// なんか開ける章にスクロール
			var initialChapterId = SceneModel.CurrentChapter
				?? SceneModel.CurrentChapterList.Select(x => (MasterChapter?)MasterChapter.From(x)).LastOrDefault();
			// Falls back to the last chapter of CurrentChapterList when no chapter is selected;
			// with neither, the list stays at position 0.
			if (initialChapterId.HasValue)
				SetScrollPosition(initialChapterId.Value.ChapterId);
		}

		private void ClearChapterList()
		{
			ChapterButtonContainer.Cleanup();
			ListNodeScroll.content.DetachChildren();

			AsyncLoadingManager.Instance.ClearRequest(CacheLevel);
			AsyncLoadingManager.Instance.ClearLoadedData(CacheLevel);
		}

		/// <summary>
		/// Places the given chapter's button at mid viewport and returns whether it scrolled. With
		/// content 2000 high and a viewport of 500, 1500 is hidden; a button at anchored y -800
		/// gives (800 - 250) / 1500 ≈ 0.367, so the normalized position becomes about 0.633, where
		/// 1 is the top.
		/// </summary>
		public bool SetScrollPosition(long chapterId)
		{
			var contentHeight = ListNodeScroll.content.sizeDelta.y;
			var viewportHeight = ListNodeScroll.viewport.rect.height;
			// Content that fits inside the viewport cannot scroll, so nothing is done.
			if (contentHeight <= viewportHeight)
				return false;

			var buttons = ListNodeScroll.content.GetComponentsInChildren<ChapterButtonController>();
			var button = buttons.FirstOrDefault(c => c.ChapterButtonModel.Chapter.id == chapterId);
			if (button == null)
				return false;

			var buttonRectTransform = button.GetComponent<RectTransform>();
			if (buttonRectTransform == null)
				return false;

			var hiddenLength = contentHeight - viewportHeight;
			if (Mathf.Approximately(hiddenLength, 0))
				return false;

			var buttonPositionY = -buttonRectTransform.anchoredPosition.y;
			var middlePosition = (buttonPositionY - viewportHeight / 2.0f) / hiddenLength;
			ListNodeScroll.verticalNormalizedPosition = Mathf.Clamp01(1 - middlePosition);

			return true;
		}
	}
}
