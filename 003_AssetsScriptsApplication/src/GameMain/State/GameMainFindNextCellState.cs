/*
 * Builds a chain of linked cells while a touch lasts, working on the disc controller's shared
 * tapList, which already holds the first cell. Each hit cell that is related to and connectable
 * with the last one is appended. Touching the previous cell again steps the chain back by one. On
 * release, three or more cells start the tap state, and a lone skill cell is queued for the skill
 * stage. Anything else clears the chain and returns to idle. Background swipe and the listed UI
 * raycasters stay off while this state is active and are restored on exit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainFindNextCellState : StateMachine
	{
		private List<CellController> tapList;

		[SerializeField]
		private PauseDialogController pauseDialog;

		[SerializeField]
		private ConnectLineManager connectLineManager;

		[SerializeField]
		private ChainCountController chainCountController;

		[SerializeField]
		private GraphicRaycaster[] raycasters;

		private GameMainState mainState;

		public float cellScalingRatio = 1.5f;

		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(false);
			tapList = GameMainManager.GetInstance().DiscController.tapList;
			// If the touch has already ended before entry, the chain is resolved at once with the
			// same three-cell threshold as OnMouseUp, but without the skill-cell case or the
			// cancel motion.
			if (GameMainManager.GetInstance().InputWrapper.TouchCount == 0)
			{
				if (tapList.Count >= 3)
				{
					ChangeState<GameMainStartTapState>();
				}
				else
				{
					tapList.Clear();
					GetParentStateMachine().ChangeState<GameMainIdleState>();
					connectLineManager.ClearConnectLine();
				}
				return;
			}
			// Relies on tapList already holding at least one cell.
			tapList[0].Select(cellScalingRatio);
			foreach (GraphicRaycaster graphicRaycaster in raycasters)
			{
				if (graphicRaycaster != null)
				{
					graphicRaycaster.enabled = false;
				}
			}
			// The root state is looked up once and cached, because FindHit is called on it on
			// every move.
			if (mainState == null)
			{
				mainState = GetRootStateMachine() as GameMainState;
			}
			chainCountController.ShowCount(GameMainManager.GetInstance().DiscController.CurrentChainCount(), tapList.Last().transform.position);
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
			GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(true);
			foreach (GraphicRaycaster graphicRaycaster in raycasters)
			{
				if (graphicRaycaster != null)
				{
					graphicRaycaster.enabled = true;
				}
			}
		}

		private void Update()
		{
			GameMainManager.GetInstance().StageManager.UpdateTime(true);
			// Release is found by polling the touch count each frame.
			if (GameMainManager.GetInstance().InputWrapper.TouchCount == 0)
			{
				OnMouseUp();
			}
		}

		private void OnMouseButton()
		{
			// A chain whose last cell is a skill cell accepts no further cells.
			if (tapList.Last().behaviourType == CellController.CellType.Skill)
			{
				return;
			}
			CellController cellController = mainState.FindHit();
			if (cellController != null)
			{
				OnHit(cellController);
			}
		}

		private void OnHit(CellController cell)
		{
			if (tapList.Count == 0)
			{
				if (!tapList.Contains(cell))
				{
					tapList.Add(cell);
					connectLineManager.AddConnectLine(cell);
					cell.Select(cellScalingRatio);
				}
			}
			else
			{
				if (!tapList.LastOrDefault().IsRelated(cell))
				{
					return;
				}
				if (GameMainManager.GetInstance().DiscController.IsConnectable(tapList.Last(), cell))
				{
					if (!tapList.Contains(cell))
					{
						tapList.Add(cell);
						connectLineManager.AddConnectLine(cell);
						cell.Select(cellScalingRatio);
						int chainCount = GameMainManager.GetInstance().DiscController.CurrentChainCount();
						chainCountController.ShowCount(chainCount, tapList.Last().transform.position);
					}
					else if (tapList.IndexOf(cell) == tapList.Count - 2)
					{
						connectLineManager.RemoveConnectLine();
						tapList.RemoveAt(tapList.Count - 1);
						cell.Select(cellScalingRatio);
						int chainCount = GameMainManager.GetInstance().DiscController.CurrentChainCount();
						chainCountController.ShowCount(chainCount, tapList.Last().transform.position);
					}
				}
			}
		}

		private void OnMouseUp()
		{
			if (tapList.Count >= 3)
			{
				ChangeState<GameMainStartTapState>();
			}
			else if (tapList.Count == 1 && tapList.First().behaviourType == CellController.CellType.Skill)
			{
				// The lone skill cell is handed to SkillStandBy before the list is cleared, since
				// clearing drops the only reference here.
				GameMainManager.GetInstance().DiscController.SkillStandBy.Enqueue(tapList.FirstOrDefault());
				tapList.Clear();
				GetParentStateMachine().ChangeState<GameMainSkillStageState>();
				connectLineManager.ClearConnectLine();
			}
			else
			{
				tapList.Clear();
				GetParentStateMachine().ChangeState<GameMainIdleState>();
				connectLineManager.ClearConnectLine();
				GameMainManager.GetInstance().SpineStageController.PlayCancelMotion();
			}
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			if (pauseStatus)
			{
				pauseDialog.OpenDialog();
			}
		}

		private void OnChangeOrientation()
		{
			pauseDialog.OpenDialog();
		}

		private void ClosePauseDialog()
		{
			// Closing the pause dialog resolves the current chain as if the finger were lifted.
			OnMouseUp();
		}
	}
}
