/*
 * Picks one ameba cell at random, makes it divide, then returns the parent machine to idle; the
 * cell list must contain at least one ameba cell, or index 0 of an empty array throws.
 */
using System.Linq;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainDivisionAmebaState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			CellController[] array = GameMainManager.GetInstance().DiscController.cellList.Where((CellController a) => a.behaviourType == CellController.CellType.Ameba).ToArray();
			CellController cellController = array[UnityEngine.Random.Range(0, array.Length)];
			(cellController.Behaviour as AmebaCellBehaviour).Division();
			GetParentStateMachine().ChangeState<GameMainIdleState>();
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
