/*
 * Wraps the chain-building phase: it highlights tappable cells on entry, enters the find-next-cell
 * substate at once, and removes the highlight on exit.
 */
namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainHandleCellState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			GameMainManager.GetInstance().DiscController.ToggleHighlightTappableCell(true);
			ChangeSubState<GameMainFindNextCellState>();
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
			GameMainManager.GetInstance().DiscController.ToggleHighlightTappableCell(false);
		}
	}
}
