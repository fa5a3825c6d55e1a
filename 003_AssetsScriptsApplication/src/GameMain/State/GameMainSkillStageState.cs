/*
 * Starts a skill sequence. It stops the character's random movement, turns on the grid stencil and
 * plays the animation for the head of SkillStandBy. When the animation completes, it switches to
 * the GameMainSkillFadeInState sub-state. Leaving turns the stencil off and restarts random
 * movement.
 */
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainSkillStageState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();

			GameMainManager.GetInstance().SpineStageController.StopRandomMove();
			// The head of the queue is only peeked here, so it stays queued for
			// GameMainSkillDoneState to dequeue.
			GameMainManager.GetInstance().SkillAnimationController.PlayAnimation((GameMainManager.GetInstance().DiscController.SkillStandBy.Peek().Behaviour as SkillCellBehaviour).Skill, () =>
			{
			    ChangeSubState<GameMainSkillFadeInState>();
			}, (GameMainManager.GetInstance().DiscController.SkillStandBy.Peek().Behaviour as SkillCellBehaviour));

			GameMainManager.GetInstance().DiscGridController.ToggleStencil(true);
		}

		protected override void OnStateExit()
		{
			GameMainManager.GetInstance().DiscGridController.ToggleStencil(false);
			GameMainManager.GetInstance().SpineStageController.StartRandomMove();
			base.OnStateExit();
		}
	}
}
