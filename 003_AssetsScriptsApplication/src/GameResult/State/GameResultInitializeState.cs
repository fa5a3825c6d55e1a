/*
 * First result state: takes a bool encore flag as its argument and loads the puzzle result. It
 * resolves the stage from the encore data or from the stored puzzle's stage id. It then shows the
 * lesson or live background according to the first puzzle's round type and moves to the top state.
 */
using Assets.Scripts.Application.Service;
using Quanonia;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
	public class GameResultInitializeState : GameResultStateBase
	{
		private const long LessonRoundType = 1;

		[SerializeField] private GameObject liveBG;
		[SerializeField] private GameObject lessonBG;

		protected override void OnStateEnter(object obj)
		{
			// The argument must be a boxed bool; anything else fails the cast.
			IsEncoreResult = (bool)obj;
			puzzleResult = PuzzleService.PuzzleResult;

			if (IsEncoreResult)
			{
				stage = MasterUtil.ConvertEncoreStageToStage(MasterUtil.GetEncoreStage(puzzleResult.event_result.encore_stage_id));
				encore = MasterUtil.GetEncore(puzzleResult.event_result.encore_id);
			}
			else
			{
				stage = MasterUtil.GetStage(PuzzleService.PuzzleResult.stored_data.puzzle.stage_id);
			}

			// Only the first puzzle of the stage decides the round type.
			var puzzle = MasterUtil.GetPuzzleListFromStage(stage)[0];
			var round = MasterUtil.GetRoundFromStageAndPuzzle(stage, puzzle);
			var isLesson = round.type == LessonRoundType;

			liveBG.gameObject.SetActive(!isLesson);
			lessonBG.gameObject.SetActive(isLesson);
			ChangeState<GameResultInitializeTopState>(null);
		}
	}
}
