/*
 * On entry, ticks every count-down cell on the grid once through its behaviour and skips empty
 * grid slots; this state makes no state change itself.
 */
namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainCountDownState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			CellController[,] cellGrid = GameMainManager.GetInstance().DiscGridController.CellGrid;
			int length = cellGrid.GetLength(0);
			int length2 = cellGrid.GetLength(1);
			for (int i = 0; i < length; i++)
			{
				for (int j = 0; j < length2; j++)
				{
					CellController cellController = cellGrid[i, j];
					// Grid slots with no cell hold null.
					if (cellController == null)
					{
						continue;
					}
					if (cellController.behaviourType == CellController.CellType.CountDown)
					{
						(cellController.Behaviour as CountDownCellBehaviour).CountDown();
					}
				}
			}
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
