/*
 * Base class for event stage select pages. It reuses the stage select page but hides chapter
 * selection, the rehearsal button and the left divider, shows the chapter name and description,
 * and supplies the return button wherever the base class asks for a back button. The return button
 * goes to the event top when the feature check and the jump both succeed, and otherwise to chapter
 * select. Loaded banner textures are tracked in a list so they can be released on cleanup or
 * before a reload.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
	using System.Collections.Generic;
	using System.Linq;

	using UnityEngine;
	using UnityEngine.UI;

	using UniRx;

	using Assets.Scripts.Application.UI;
	using Assets.Scripts.Application.DesignPattern;

	using ImageLoadUtil =
		Assets.Scripts.Application.Menu.LiveLesson.Util.ImageLoadUtil;


	public abstract class EventStageSelectPageController : StageSelectPageController
	{
		[Header("Event")]
		[SerializeField]
		private UIButton returnButton;


		public UIButton ReturnButton
		{
			get { return this.returnButton; }
		}


		/// <summary>
		/// Hands the base class the event return button in place of its own back button.
		/// </summary>
		protected override Button BackButton
		{
			get { return this.ReturnButton; }
		}


		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
		/// <summary>
		/// Every texture resource returned by banner loads, held until ReleaseEventBannerTextures
		/// unloads it.
		/// </summary>
		private readonly List<MenuResourceManager.TextureResource> eventBannerTextureResources = new List<MenuResourceManager.TextureResource>();

		protected void LoadEventBannerImage(RawImage target)
		{
			// Chapter numbers in the file name start at 1, so chapter index 0 loads banner number
			// 1.
			var fileName =
				ResourceBanner
					.FileName(
						ResourceBanner.Prefix.Banner47_512x512,
						ResourceBanner.Type.Event,
						this.SceneModel.CurrentFeature.id,
						this.SceneModel.CurrentChapterIndex + 1);

			var assetBundleName =
				ResourceBanner
					.AssetBundleName(
						ResourceBanner.Prefix.Banner47_512x512,
						fileName);


			ImageLoadUtil
			   .Load(
					target,
					fileName,
					assetBundleName,
					textureResource =>
					{
						// Each loaded resource is recorded here because it is unloaded later
						// through the resource manager.
						this.eventBannerTextureResources.Add(textureResource);
					},
					true,
					true,
					CacheLevel);
		}

		public override void Initialize(LiveLessonSceneModel model)
		{
			base.Initialize(model);

			if (this.ReturnButton)
			{
				this.ReturnButton
					.OnClickAsObservable()
					.Subscribe(_ =>
				{
					// Because of short-circuiting, SetJumpToEventTop runs only when
					// CheckFeatureBreak returns true; if either call returns false, the page falls
					// back to chapter select.
					if (this.SceneModel.CheckFeatureBreak(LiveLessonSceneModel.Mode.StageSelectPage) &&
						this.SceneModel.SetJumpToEventTop(LiveLessonSceneManager.Instance))
					{
						return;
					}


					this.SceneModel.CurrentMode =
						LiveLessonSceneModel.Mode.ChapterSelectPage;
				})
					.AddTo(this.compositeDisposable);
			}
		}

		public override void Destroy()
		{
			// Disposes the return button subscription before the base teardown runs.
			this.compositeDisposable.Dispose();


			base.Destroy();
		}

		protected override void UpdateUI()
		{
			base.UpdateUI();


			// チャプター選択ボタンを非表示.

			this.ChapterSelectionButton.gameObject
				.SetActive(false);


			// リハーサル開始ボタンを非表示.

			this.LiveLessonButton.gameObject
				.SetActive(false);


			// LeftGroupVerticalLine を非表示

			this.LeftGroupVerticalLine.SetActive(false);


			// 章のサブ名

			this.LabelChapterSubTitleText.text =
				this.SceneModel.CurrentChapter.Value.Name + " " +
				this.SceneModel.CurrentChapter.Value.Description;


			// ReturnButton 表示

			if (this.ReturnButton)
			{
				this.ReturnButton
					.gameObject
					.SetActive(true);
			}
		}

		protected override void Cleanup()
		{
			// Banner textures are unloaded as part of page cleanup, before the base cleanup.
			this.ReleaseEventBannerTextures();

			base.Cleanup();
		}

		protected void ReleaseEventBannerTextures()
		{
			// An empty list returns early without touching the resource manager singleton.
			if (this.eventBannerTextureResources.Any() == false)
			{
				return;
			}

			foreach (var textureResource in this.eventBannerTextureResources)
			{
				SingletonBehaviour<MenuResourceManager>.Instance
					.UnloadTexResource(textureResource);
			}

			// Clearing the list keeps a later call from unloading the same resources twice.
			this.eventBannerTextureResources.Clear();
		}
	}
}
