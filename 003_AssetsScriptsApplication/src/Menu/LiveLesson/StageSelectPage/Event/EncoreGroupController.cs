/*
 * Drives the encore panel on the stage select page from the scene model's EncoreModel. Initialize
 * refreshes the model, subscribes the button to switch the scene to the encore briefing while the
 * encore is open and, if the encore is open at that moment, starts a one-second tick that
 * refreshes the remaining-time text and hides the panel once time runs out. All subscriptions
 * share one CompositeDisposable, which is cleared on each Initialize and by Cleanup and disposed
 * in OnDestroy.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
	using UnityEngine;
	using UnityEngine.UI;

	using UniRx;

	using Assets.Scripts.Application.UI;


	public class EncoreGroupController : MonoBehaviour
	{
		[SerializeField]
		private UIButton button;

		[SerializeField]
		private EncoreTypeController encoreTypeController;

		[SerializeField]
		private RankIconController rankIconController;

		[SerializeField]
		private Text remainingTimeText;


		public UIButton Button
		{
			get { return this.button; }
		}

		public EncoreTypeController EncoreTypeController
		{
			get { return this.encoreTypeController; }
		}

		public RankIconController RankIconController
		{
			get { return this.rankIconController; }
		}

		public Text RemainingTimeText
		{
			get { return this.remainingTimeText; }
		}

		private LiveLessonSceneModel SceneModel
		{
			get;
			set;
		}

		private EncoreModel EncoreModel
		{
			get { return this.SceneModel.EncoreModel; }
		}


		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();


		public void Initialize(LiveLessonSceneModel sceneModel)
		{
			// Clearing first keeps a repeated Initialize from stacking a second click handler and
			// a second timer.
			this.compositeDisposable.Clear();

			this.SceneModel = sceneModel;

			// Refreshing here means the checks below see the current feature's puzzle and times.
			this.EncoreModel.Update();

			this.Button
				.OnClickAsObservable()
				.Subscribe(_ =>
			{
				// The encore may have closed since the last refresh, so a click at that point does
				// nothing.
				if (this.EncoreModel.IsOpened == false)
				{
					return;
				}

				this.SceneModel.CurrentMode =
					LiveLessonSceneModel.Mode.EncoreStageBriefingTop;
			})
				.AddTo(this.compositeDisposable);

			// No timer starts when the encore is already closed; UpdateUI then hides the panel,
			// and it stays hidden until Initialize runs again.
			if (this.EncoreModel.IsOpened == true)
			{
				Observable
					.Interval(
						System.TimeSpan.FromSeconds(1.0))
					.Subscribe(_ =>
				{
					if (this.EncoreModel.IsOpened == false)
					{
						// Clearing from inside the tick disposes this timer and the click handler
						// together.
						this.compositeDisposable.Clear();
						this.gameObject.SetActive(false);
						return;
					}

					this.UpdateTimeText();
				})
					.AddTo(this.compositeDisposable);
			}

			this.UpdateUI();
		}

		public void Cleanup()
		{
			this.compositeDisposable.Clear();
		}

		private void OnDestroy()
		{
			this.compositeDisposable.Dispose();
		}

		private void UpdateUI()
		{
			// The panel is active only while the encore is open.
			this.gameObject.SetActive(
				this.EncoreModel.IsOpened);

			if (this.EncoreModel.IsOpened == false)
			{
				return;
			}

			this.EncoreTypeController.EncoreType =
				this.EncoreModel.Type;

			this.RankIconController.Rank =
				this.EncoreModel.Rank;

			this.UpdateTimeText();
		}

		private void UpdateTimeText()
		{
			this.RemainingTimeText.text =
				this.EncoreModel.RemainingTimeString;
		}
	}
}
