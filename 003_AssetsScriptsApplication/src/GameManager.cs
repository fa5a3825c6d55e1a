/*
 * Holds game-wide session data in a singleton and prepares retries of a cleared stage or encore
 * puzzle. CreateRetryPuzzle or CreateRetryEncore builds the GameStageInfo, raises the retry flag
 * and returns a sequence name. The matching Set...JumpArg method then fills a SequenceArg with a
 * lesson scene model and, for stage retries with more than one story, the story to launch.
 * ExitRetryPuzzle clears the flag.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.LiveLesson;
using Assets.Scripts.Application.Scene;
using Quanonia;
using Proto;
using Dorvatro;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Application
{
	public class GameManager : Singleton<GameManager>
	{
		#region Data

		private bool isRetryPuzzle;
		public bool IsRetryPuzzle
		{
			get { return isRetryPuzzle; }
		}

		public void ExitRetryPuzzle()
		{
			isRetryPuzzle = false;
		}

		/// <summary>
		/// Returns one of four sequence names. Stages with more than one story get the "adv"
		/// variants, and loadtoretry picks the "retryload" form; for example, two stories with
		/// loadtoretry true gives "retryloadpuzzleadv".
		/// </summary>
		public string CreateRetryPuzzle(long stageid, bool loadtoretry = false)
		{
			Quanonia.Stage stage = MasterUtil.GetStage(stageid);
			GameStageInfo info = new GameStageInfo
			{
				Stage = stage,
				PuzzleList = MasterUtil.GetPuzzleListFromStage(stage)
			};
			GameStageInfo = info;
			isRetryPuzzle = true;

			List<Quanonia.Story> stories = MasterUtil.GetStoryListFromStageId(stageid);
			if (stories.Count > 1)
			{
				return loadtoretry ? "retryloadpuzzleadv" : "retrypuzzleadv";
			}

			return loadtoretry ? "retryloadpuzzle" : "retrypuzzle";
		}

		public void SetRetryPuzzleJumpArg(long stageid, string sequenceName, SequenceArg arg)
		{
			LiveLessonSceneModel model = LiveLessonSceneModel.Create(MasterUtil.GetChapterFromStage(stageid));
			model.CurrentStage = MasterUtil.GetStage(stageid);
			model.SaveUnlockStageList();
			arg.Set(model);

			List<Quanonia.Story> stories = MasterUtil.GetStoryListFromStageId(stageid);
			if (stories.Count > 1)
			{
				// Only the two "adv" names get a story argument, and it is always the second story
				// in the list. Other names leave arg holding only the model.
				switch (sequenceName)
				{
					case "retryloadpuzzleadv":
					case "retrypuzzleadv":
						arg.Set(StoryLauncherArg.Create(stories[1]));
						break;
				}
			}
		}

		/// <summary>
		/// The encore is converted into an ordinary Stage so that the same GameStageInfo path
		/// works. The converted stage takes the encore's feature id as its chapter id and its puid
		/// as its name.
		/// </summary>
		public string CreateRetryEncore(EncorePuzzle encore, bool loadtoretry = false)
		{
			EncoreStage stage = MasterUtil.GetEncoreStage(encore.encore_stage_id);

			Quanonia.Stage stage_ = MasterUtil.ConvertEncoreStageToStage(stage);
			stage_.chapter_id = encore.feature_id;
			stage_.name = encore.puid;
			GameStageInfo info = new GameStageInfo
			{
				Stage = stage_,
				PuzzleList = MasterUtil.GetPuzzleListFromStage(stage_)
			};
			GameStageInfo = info;
			isRetryPuzzle = true;

			return loadtoretry ? "retryloadencorepuzzle" : "retryencorepuzzle";
		}

		public void SetRetryEncoreJumpArg(EncorePuzzle encore, SequenceArg arg)
		{
			Quanonia.Quest quest = MasterUtil.GetQuestByFeatureId(encore.feature_id);
			// Uses the first chapter in the currently published list for the quest tied to the
			// encore's feature; First throws if that list is empty.
			Quanonia.Chapter chapter = MasterUtil.GetChapterCurrentPublishList(quest.id).First();

			LiveLessonSceneModel model = LiveLessonSceneModel.Create(chapter);
			model.SaveUnlockStageList();

			arg.Set(model);
		}

		private GameStageInfo info;
		public GameStageInfo GameStageInfo
		{
			set { info = value; }
			get { return info; }
		}
		#endregion

		#region Local Data
		/// <summary>
		/// Starts as a default instance, so callers get a usable object until another one is
		/// assigned.
		/// </summary>
		private MemberSortInfo sortInfo = new MemberSortInfo();
		public MemberSortInfo MemberSortInfo
		{
			set { sortInfo = value; }
			get { return sortInfo; }
		}
		#endregion
	}
}
