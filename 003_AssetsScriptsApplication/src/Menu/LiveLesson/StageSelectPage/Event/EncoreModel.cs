/*
 * Gathers the state of the encore tied to the scene's current feature: the master feature, encore
 * and encore stage records, the user's encore and active encore puzzle from stored user data, and
 * the window in which the encore is open. Create builds the model for a scene model and calls
 * Update, which resets every field and then fills them in step by step, stopping early when the
 * feature or an active puzzle is missing. IsOpened, RemainingTime and RemainingTimeString read the
 * clock on each access, so they change over time without another Update.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event
{
	using System;
	using System.Linq;

	using Assets.Scripts.Application.Service;
	using static Assets.Scripts.Application.Service.LiveLessonService;


	public class EncoreModel
	{
		/// <summary>
		/// Protected so that instances come from Create, which sets SceneModel before the first
		/// Update.
		/// </summary>
		protected EncoreModel() { }


		public LiveLessonSceneModel SceneModel
		{
			get;
			private set;
		}


		public Quanonia.Feature MasterFeature
		{
			get;
			private set;
		}

		public Quanonia.Encore MasterEncore
		{
			get;
			private set;
		}

		public Quanonia.EncoreStage MasterEncoreStage
		{
			get;
			private set;
		}


		public Dorvatro.Encore UserEncore
		{
			get;
			private set;
		}

		public Dorvatro.EncorePuzzle UserEncorePuzzle
		{
			get;
			private set;
		}


		public bool IsOpened
		{
			get
			{
				// Open requires an active puzzle and a close time that has not passed; with
				// CloseTime exactly now, Ticks is 0, so the encore still counts as open.
				if (this.UserEncorePuzzle == null)
				{
					return false;
				}

				return (this.RemainingTime.Ticks >= 0);
			}
		}

		public MasterUtil.EncoreType Type
		{
			get
			{
				if (this.MasterEncore == null)
				{
					return MasterUtil.EncoreType.Normal;
				}

				return ((MasterUtil.EncoreType)this.MasterEncore.type);
			}
		}

		public Rank Rank
		{
			get
			{
				if (this.UserEncore == null)
				{
					return Rank.None;
				}

				return ((Rank)this.UserEncore.rank);
			}
		}


		public string RemainingTimeString
		{
			get { return MasterUtil.GetTimeSpanSecondsString(this.RemainingTime); }
		}

		public TimeSpan RemainingTime
		{
			// Becomes negative once CloseTime has passed, which is what turns IsOpened false.
			get { return (this.CloseTime - AppTimeUtil.Now); }
		}


		public DateTime StartTime
		{
			get;
			private set;
		}

		public DateTime CloseTime
		{
			get;
			private set;
		}


		public void Update()
		{
			this.MasterFeature = null;
			this.MasterEncore = null;
			this.MasterEncoreStage = null;

			this.UserEncore = null;
			this.UserEncorePuzzle = null;

			// With both times set to now, any early return leaves RemainingTime at or below zero;
			// IsOpened is false in that case anyway because the puzzle is null.
			this.StartTime = this.CloseTime = AppTimeUtil.Now;

			if (this.SceneModel == null)
			{
				return;
			}


			// 有効な Feature.

			this.MasterFeature =
				this.SceneModel.CurrentFeature;

			if (this.MasterFeature == null)
			{
				return;
			}


			// 有効な EncorePuzzle.

			this.UserEncorePuzzle =
				UserService.StoredData.encore_puzzle
					.FirstOrDefault(ep =>
						(ep.feature_id == this.MasterFeature.id &&
						 ep.status == 1));

			// Only the first stored puzzle for this feature whose status equals 1 is used; without
			// one, the stage, the encore, the user encore and the times keep their reset values.
			if (this.UserEncorePuzzle == null)
			{
				return;
			}


			// EncoreStage.

			this.MasterEncoreStage =
				MasterUtil.GetEncoreStage(
					this.UserEncorePuzzle.encore_stage_id);

			// Encore.

			if (this.MasterEncoreStage != null)
			{
				// A missing encore stage leaves MasterEncore null, so Type falls back to Normal
				// and no appearance time is added.
				this.MasterEncore =
					MasterUtil.GetEncore(
						this.MasterEncoreStage.encore_id);
			}


			// Encore

			this.UserEncore =
				UserService.StoredData.encore
					.FirstOrDefault(encore => (encore.feature_id == this.MasterFeature.id));


			// 時間.

			this.UpdateTime();
		}


		private void UpdateTime()
		{
			DateTime appeared_at;

			// A missing puzzle or an appeared_at value that does not parse falls back to the
			// current time.
			if (this.UserEncorePuzzle == null ||
				DateTime.TryParse(this.UserEncorePuzzle.appeared_at, out appeared_at) == false)
			{
				appeared_at = AppTimeUtil.Now;
			}


			this.StartTime = appeared_at;

			var closeTime = appeared_at;

			// 出現時間を加算.

			if (this.MasterEncore != null)
			{
				// appearance_time is counted in seconds; for example, appearing at time T with
				// appearance_time 3600 gives a close time of T plus one hour.
				closeTime +=
					TimeSpan.FromSeconds(this.MasterEncore.appearance_time);
			}

			// Feature 終了日時の制限を適用.

			DateTime featureCloseTime;

			// The close time is capped at the feature's end_date when that value parses; a close
			// at T plus one hour with the feature ending at T plus 30 minutes yields T plus 30
			// minutes.
			if (this.MasterFeature != null &&
				DateTime.TryParse(this.MasterFeature.end_date, out featureCloseTime) &&
				closeTime > featureCloseTime)
			{
				closeTime = featureCloseTime;
			}


			this.CloseTime = closeTime;
		}


		public static EncoreModel Create(LiveLessonSceneModel sceneModel)
		{
			// Returns null instead of a model with no scene.
			if (sceneModel == null)
			{
				return null;
			}


			var model = new EncoreModel()
			{
				SceneModel = sceneModel,
			};

			model.Update();

			return model;
		}
	}
}
