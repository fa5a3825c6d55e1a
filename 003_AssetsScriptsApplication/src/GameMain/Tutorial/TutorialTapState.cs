/*
 * Receives the cells to tap as its enter argument, runs the shared tap sequence, then moves on to
 * the next step.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Application.GameMain.Tutorial
{
	public class TutorialTapState : TutorialStateBase
	{
		protected override void OnStateEnter(object obj)
		{
			base.OnStateEnter();

			List<CellController> tapList = obj as List<CellController>;

			GameMainManager.GetInstance().DiscController.tapList = tapList;

			StartCoroutine(TapRoutine(() => StepNextState()));
		}
	}
}
