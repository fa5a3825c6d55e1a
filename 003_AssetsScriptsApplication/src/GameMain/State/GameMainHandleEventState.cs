/*
 * Drains the stage's event queue one event at a time. The routine waits for each handler before
 * taking the next event, then returns to idle. Type 0 reserves a cell drop. Type 1 replaces the
 * pop ratio with the master record whose id matches the first parameter. Type 2 rewrites one grid
 * cell. Events of any other type are dequeued and ignored.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Quanonia;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainHandleEventState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			StartCoroutine(HandleEventsRoutine());
		}

		private IEnumerator HandleEventsRoutine()
		{
			while (GameMainManager.GetInstance().StageManager.EventQueue.Any())
			{
				StageEvent stageEvent = GameMainManager.GetInstance().StageManager.EventQueue.Dequeue();
				switch (stageEvent.type)
				{
				case 0L:
					yield return StartCoroutine(DropCellEventRoutine(stageEvent));
					break;
				case 1L:
					yield return StartCoroutine(ChangePopRatioRoutine(stageEvent));
					break;
				case 2L:
					yield return StartCoroutine(TransformCellRoutine(stageEvent));
					break;
				}
			}
			ChangeState<GameMainIdleState>();
		}

		private IEnumerator DropCellEventRoutine(StageEvent stageEvent)
		{
			GameMainManager.GetInstance().DiscController.AddReserveDrop(stageEvent);
			// Yielding 0 waits one frame, so each handled event takes at least one frame.
			yield return 0;
		}

		private IEnumerator ChangePopRatioRoutine(StageEvent stageEvent)
		{
			// First throws InvalidOperationException if no master record has that id.
			GameMainManager.GetInstance().StageManager.PopRatio = Singleton<MasterCacher>.Instance.GetMaster<PopRatio>().First((PopRatio arg) => arg.id == stageEvent.term_param1);
			yield return 0;
		}

		private IEnumerator TransformCellRoutine(StageEvent stageEvent)
		{
			// Parameters 1 and 2 give colour and cell type, 3 and 4 the grid x and y, and 5 to 7
			// the behaviour parameters, each cast from long to int.
			ColorType colorType = CellController.ConvertColorTypeFromInt((int)stageEvent.term_param1);
			CellController.CellType cellType = CellController.ConvertCellTypeFromInt((int)stageEvent.term_param2);
			int positionX = (int)stageEvent.term_param3;
			int positionY = (int)stageEvent.term_param4;
			int param1 = (int)stageEvent.term_param5;
			int param2 = (int)stageEvent.term_param6;
			int param3 = (int)stageEvent.term_param7;
			// A position outside the grid is skipped, so CellGrid is never indexed with it.
			if (GameMainManager.GetInstance().DiscGridController.isValidArea(positionX, positionY))
			{
				CellController cellController = GameMainManager.GetInstance().DiscGridController.CellGrid[positionX, positionY];
				cellController.ChangeBehaviour(colorType, cellType, param1, param2, param3);
			}
			yield return 0;
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
