/*
 * Waits for the player between moves. Entry resets the background camera and swipe, plays the idle
 * or pinch post-process event and updates missions. It then checks the run: no taps left means
 * clear or fail, a met clear condition goes to round clear, and a board with nothing selectable is
 * shuffled. After that a hint countdown starts, and any chain already swiped in the background
 * becomes the tap list. While idle, the countdown shows a hint once, and touching a tappable cell
 * starts a new chain. Pause, orientation, guest-skill and unit-icon events lead to other states.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainIdleState : StateMachine
	{
		[SerializeField]
		private PauseDialogController pauseDialog;

		[SerializeField]
		private ConnectLineManager connectLineManager;

		[SerializeField]
		private MissionBoardController missionBoard;

		[SerializeField]
		private StageManager levelManager;

		private float hintCountDown;

		private bool showHint;

		protected override void OnStateEnter()
		{
			GameMainManager.GetInstance().DiscGridController.ToggleBGCameraMode(true);
			GameMainManager.GetInstance().RootState.ToggleBackgroundSwipe(true);
			GameMainManager.GetInstance().SpineStageController.PostProcessEventRunner.RunEventByName((!GameMainManager.GetInstance().SpineStageController.IsPinchMode) ? PostProcessorEventType.Idle : PostProcessorEventType.Pinch);
			missionBoard.UpdateMissionStatus();
			// The out-of-taps check comes before CheckClear, so the final turn is judged by
			// CheckClearFinally and ends in either round clear or the root OnLevelFail event.
			if (GameMainManager.GetInstance().StageManager.GameProgress.RemainTapCount == 0)
			{
				if (GameMainManager.GetInstance().StageManager.CheckClearFinally())
				{
					ChangeState<GameMainRoundClearState>();
				}
				else
				{
					GetRootStateMachine().CallEvent("OnLevelFail");
				}
				return;
			}
			if (GameMainManager.GetInstance().StageManager.CheckClear())
			{
				GameMainManager.GetInstance().RootState.ChangeSubState<GameMainRoundClearState>();
				return;
			}
			if (!GameMainManager.GetInstance().DiscController.EnableSelect())
			{
				ChangeState<GameMainShuffleState>();
			}
			showHint = false;
			// 5f is passed as the default value for the helpguide_time constant.
			hintCountDown = MasterUtil.GetConstantValue("helpguide_time", 5f);
			if ((GetRootStateMachine() as GameMainState).BackGroundTapList.Count > 0)
			{
				ChangeHandleStateFromBackgroud();
			}
			base.OnStateEnter();
		}

		protected override void OnStateExit()
		{
			// The hint highlight is turned off only if it was turned on.
			if (showHint)
			{
				GameMainManager.GetInstance().DiscController.ToggleHighlightHint(false);
			}
			base.OnStateExit();
		}

		private void Update()
		{
			GameMainManager.GetInstance().StageManager.UpdateTime(true);
			if (!showHint)
			{
				// Counts down only until the hint shows; with 5 seconds at 60 fps that is about
				// 300 frames, and the hint does not repeat until the state is entered again.
				hintCountDown -= Time.deltaTime;
				if (hintCountDown < 0f)
				{
					ShowHint();
				}
			}
		}

		private void ShowHint()
		{
			showHint = true;
			GameMainManager.GetInstance().DiscController.ToggleHighlightHint(true);
		}

		public void OnClickPauseButton()
		{
			pauseDialog.OpenDialog();
		}

		private void OnMouseButton()
		{
			if ((GetRootStateMachine() as GameMainState).BackGroundTapList.Count > 0)
			{
				ChangeHandleStateFromBackgroud();
			}
		}

		private void OnMouseDown()
		{
			CellController cellController = (GetRootStateMachine() as GameMainState).FindHit();
			if (cellController != null && cellController.Behaviour.Tappable())
			{
				// The tap list is cleared first, so the new chain starts from this one tappable
				// cell alone.
				GameMainManager.GetInstance().DiscController.tapList.Clear();
				GameMainManager.GetInstance().DiscController.tapList.Add(cellController);
				connectLineManager.AddConnectLine(cellController);
				ChangeState<GameMainHandleCellState>();
			}
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			if (pauseStatus)
			{
				OnClickPauseButton();
			}
		}

		private void OnChangeOrientation()
		{
			OnClickPauseButton();
		}

		private void OnUseGuestSkill()
		{
			ChangeState<GameMainUseGuestSkillState>();
			// Marks the guest as used, so the bonus-skill stage's guest check later skips
			// PopSkill.
			GameMainManager.GetInstance().GuestUIController.Used = true;
		}

		private void OnPressUnitIcon(StateEventContext context)
		{
			ChangeState<GameMainShowSkillDescriptionState>(context.obj);
		}

		private void ChangeHandleStateFromBackgroud()
		{
			List<CellController> backGroundTapList = (GetRootStateMachine() as GameMainState).BackGroundTapList;
			if (backGroundTapList.Count() == 0)
			{
				return;
			}
			// In a timed stage with no time left, the background chain is ignored.
			if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.TIME && !(GameMainManager.GetInstance().StageManager.GameProgress.RemainTime > 0f))
			{
				return;
			}
			GameMainManager.GetInstance().DiscController.tapList.Clear();
			CellController cellController = backGroundTapList.First();
			GameMainManager.GetInstance().DiscController.tapList.Add(cellController);
			connectLineManager.AddConnectLine(cellController);
			// Copies the background chain in order and stops at the first cell that cannot connect
			// to the one before it; for taps A,B,C,D where C cannot connect to B, the tap list
			// becomes A,B.
			for (int i = 1; i < backGroundTapList.Count(); i++)
			{
				CellController cellController2 = backGroundTapList[i];
				if (GameMainManager.GetInstance().DiscController.IsConnectable(cellController, cellController2))
				{
					GameMainManager.GetInstance().DiscController.tapList.Add(cellController2);
					connectLineManager.AddConnectLine(cellController2);
				}
				else
				{
					break;
				}
				cellController = cellController2;
			}
			// Background tracking ends before the handle state takes over the chain.
			GameMainManager.GetInstance().RootState.EndFindCellInBackground();
			ChangeState<GameMainHandleCellState>();
		}
	}
}
