/*
 * Routes a tutorial record to its next scene by title: Download jumps to the following tutorial's
 * scene and reports Download done, Puzzle02 jumps to the record's scene after LoadPuzzle02
 * prepares the stage, helper and puzzle start, and any other title jumps straight to the record's
 * scene.
 */
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Service;
using JsonFx;
using Proto;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class TutorialBranch : BranchBase<Quanonia.Tutorial>
	{
		public TutorialBranch(Base.State st = Base.State.Next, string jump = null) : base(st, jump)
		{
			this.SetSceneName(EmptyScene);
		}

		/// <summary>
		/// A null record only logs an error and sets no jump state.
		/// </summary>
		protected override void Branch(Quanonia.Tutorial arg)
		{
			if (arg != null)
			{
				if (arg.title == MasterUtil.TutorialTitle.Download.ToString())
				{
					this.SetState(Base.State.Jump, MasterUtil.GetNextTutorial(arg.step).scene);
					WaitCoroutine(TutorialService.RequestDone(MasterUtil.TutorialTitle.Download));
				}
				else if (arg.title == MasterUtil.TutorialTitle.Puzzle02.ToString())
				{
					// The constant holds a JSON array of stage ids and only the first is used. An
					// empty array gives id 0 through FirstOrDefault.
					string value = MasterUtil.GetConstantValue<string>(ConstantKeyString.tutorial_stage_ids, null);
					Quanonia.Stage stage = MasterUtil.GetStage(JsonReader.Deserialize<long[]>(value).FirstOrDefault<long>());
					List<Quanonia.Story> storyListFromStageId = MasterUtil.GetStoryListFromStageId(stage.id);
					this.SetState(Base.State.Jump, arg.scene);
					// Jump argument slots 0 and 3 take the stage's first and second stories, so
					// the story list must hold at least two entries.
					base.SetJumpArg<StoryLauncherArg>(0, StoryLauncherArg.Create(storyListFromStageId[0]));
					base.SetJumpArg<StoryLauncherArg>(3, StoryLauncherArg.Create(storyListFromStageId[1]));
					WaitCoroutine(LoadPuzzle02(stage));
				}
				else
				{
					this.SetState(Base.State.Jump, arg.scene);
				}
			}
			else
			{
				Debug.LogError("arg is null");
			}
		}

		internal static IEnumerator LoadPuzzle02(Quanonia.Stage stage)
		{
			Singleton<GameManager>.Instance.GameStageInfo = new GameStageInfo
			{
				Stage = stage,
				PuzzleList = MasterUtil.GetPuzzleListFromStage(stage)
			};
			PuzzleService.ClearGetHelperListCache();
			Proto.ListUser helperUser = null;
			// First() takes the first helper in the response. The start request below is sent only
			// when this callback has set helperUser.
			yield return PuzzleService.RequestGetHelperList(delegate(Proto.PuzzleHelper helper, bool _)
			{
				helperUser = helper.helpers.First<Proto.ListUser>();
			});
			if (helperUser == null)
			{
				Debug.LogError("helper is null.");
				yield break;
			}
			yield return PuzzleService.RequestPostStart(stage.id.ToString(), UserService.User.active_unit, helperUser.uid, false, null);
			yield break;
		}
	}
}
