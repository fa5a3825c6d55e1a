/*
 * Event stage select page that also shows a per-chapter event banner and starts the event talk for
 * the current feature. Each UI refresh releases the previously loaded banner textures before
 * loading the new one.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
	using UnityEngine;
	using UnityEngine.UI;

	using EventTalk =
		Assets.Scripts.Application.Menu.Event.EventTalk;


	public class Event01StageSelectPageController : EncoreStageSelectPageController
	{
		[SerializeField]
		private RawImage eventBannerImage;
		[SerializeField]
		private EventTalk eventTalk;


		public RawImage EventBannerImage
		{
			get { return this.eventBannerImage; }
		}

		public EventTalk EventTalk
		{
			get { return this.eventTalk; }
		}


		protected override void UpdateUI()
		{
			base.UpdateUI();

			// Releasing before loading keeps repeated refreshes from accumulating banner textures.
			this.ReleaseEventBannerTextures();


			if (this.EventBannerImage)
			{
				this.LoadEventBannerImage(
					this.EventBannerImage);
			}
		}

		public void StartTalk()
		{
			if (this.EventTalk == null ||
				this.SceneModel.CurrentFeature == null)
			{
				return;
			}


			// Without a current chapter, the talk starts with chapter id 0.
			var chapterId = 0L;

			if (this.SceneModel.CurrentChapter.HasValue == true)
			{
				chapterId = this.SceneModel.CurrentChapter.Value.ChapterId;
			}


			this.EventTalk.StartTalk(
				this.SceneModel.CurrentFeature.id,
				chapterId);
		}
	}
}
