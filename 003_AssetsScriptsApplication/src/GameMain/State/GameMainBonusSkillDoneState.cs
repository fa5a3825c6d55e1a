/*
 * Runs one bonus skill after a clear. Entry stores the bonus count passed in. UseBonusSkill takes
 * the tapped cell from the event context, counts the skill use, clears the charge and tap lists,
 * plays the skill sound and waits for the skill to finish. It then starts the cells moving and
 * either pops another bonus skill or completes the clear-bonus animation.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainBonusSkillDoneState : StateMachine
	{
		[SerializeField]
		private SkillRunner skillRunner;

		[SerializeField]
		private TextAnimationController animationController;

		private int bonusCount;

		protected override void OnStateEnter(object obj)
		{
			base.OnStateEnter(obj);
			// obj must be a boxed int; any other type throws InvalidCastException here.
			bonusCount = (int)obj;
		}

		public void UseBonusSkill(StateEventContext context)
		{
			StartCoroutine(UseSkillRoutine(context.obj as CellController));
		}

		private IEnumerator UseSkillRoutine(CellController pivot)
		{
			GameMainManager.GetInstance().StageManager.GameProgress.UseSkillCount++;
			GameMainManager.GetInstance().DiscController.chargeList.Clear();
			GameMainManager.GetInstance().DiscController.tapList.Clear();
			GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.ACTIVESKILL);
			yield return StartCoroutine(UseSkill(pivot));
			GameMainManager.GetInstance().DiscGridController.StartMoveCellRoutine();
			// Another pop round follows while bonus count remains or any skill cell is still on
			// the board; for example, bonusCount 0 with one skill cell left still pops again.
			if (bonusCount > 0 || GameMainManager.GetInstance().DiscController.cellList.Any((CellController arg) => arg.behaviourType == CellController.CellType.Skill))
			{
				ChangeState<GameMainLevelBonusPopSkillState>(bonusCount);
			}
			else
			{
				animationController.OnCompleteClearBonus();
			}
			// Both lists are cleared again after the skill run, so whatever they hold now does not
			// reach the next state.
			GameMainManager.GetInstance().DiscController.chargeList.Clear();
			GameMainManager.GetInstance().DiscController.tapList.Clear();
		}

		private IEnumerator UseSkill(CellController cell)
		{
			yield return skillRunner.Run(cell, false);
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
