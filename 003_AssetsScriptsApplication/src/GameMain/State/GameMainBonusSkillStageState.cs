/*
 * Prepares the bonus-skill phase: entry turns on the grid stencil and starts a routine. That
 * routine waits for moving cells to settle, lets an active, unused guest pop its skill, and then
 * enters the bonus pop-skill substate with the same obj.
 */
using System.Collections;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainBonusSkillStageState : StateMachine
	{
		protected override void OnStateEnter(object obj)
		{
			base.OnStateEnter(obj);
			StartCoroutine(InitializeRoutine(obj));
			GameMainManager.GetInstance().DiscGridController.ToggleStencil(true);
		}

		private IEnumerator InitializeRoutine(object obj)
		{
			yield return GameMainManager.GetInstance().DiscGridController.MoveCellRoutine();
			if (GameMainManager.GetInstance().GuestUIController.IsActive && !GameMainManager.GetInstance().GuestUIController.Used)
			{
				yield return StartCoroutine(GameMainManager.GetInstance().GuestUIController.PopSkill());
			}
			ChangeSubState<GameMainLevelBonusPopSkillState>(obj);
		}
	}
}
