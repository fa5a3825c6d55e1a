/*
 * Adds the encore panel to event stage select pages: after the base UI refresh it initializes the
 * EncoreGroupController with the scene model, and after the base cleanup it cleans that controller
 * up.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
	using UnityEngine;


	public abstract class EncoreStageSelectPageController : EventStageSelectPageController
	{
		[SerializeField]
		private EncoreGroupController encoreGroupController;


		public EncoreGroupController EncoreGroupController
		{
			get { return this.encoreGroupController; }
		}


		protected override void UpdateUI()
		{
			base.UpdateUI();

			// Unity's null check lets pages without an encore panel skip this step.
			if (this.EncoreGroupController)
			{
				this.EncoreGroupController
					.Initialize(this.SceneModel);
			}
		}

		protected override void Cleanup()
		{
			base.Cleanup();

			if (this.EncoreGroupController)
			{
				this.EncoreGroupController
					.Cleanup();
			}
		}
	}
}
