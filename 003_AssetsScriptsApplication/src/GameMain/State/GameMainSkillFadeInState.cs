/*
 * Passes straight through to GameMainSkillDoneState on entry, and forwards obj when one is given.
 */
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainSkillFadeInState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();

		    ChangeState<GameMainSkillDoneState>();
		}

		protected override void OnStateEnter(object obj)
		{
			base.OnStateEnter(obj);

		    ChangeState<GameMainSkillDoneState>(obj);
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
