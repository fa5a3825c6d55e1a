/*
 * Fills the score and level display and fades its canvas group in over duration seconds. Once the
 * fade completes, it moves on to the unit card state.
 */
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
	public class GameResultInitializePlayerLevelState : GameResultStateBase
	{
		[SerializeField]
		private ScoreGroupController scoreGroupController;
		[SerializeField]
		private CanvasGroup canvasGroup;
		[SerializeField]
		private float duration = 0.3f;

		protected override void OnStateEnter()
		{
			base.OnStateEnter();

			scoreGroupController.InitializeStatus(puzzleResult, stage);

			canvasGroup.DOFade(1f, duration).OnComplete(() =>
			{
				ChangeState<GameResultInitializeUnitCardState>(null);
			});
		}
	}

}
