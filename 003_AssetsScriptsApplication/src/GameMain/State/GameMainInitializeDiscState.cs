/*
 * Prepares a stage before play. It loads passive skills, builds the unit cards, sets up and
 * shuffles the interlude voices, and preloads cell effects. It then waits for the guest setup
 * routine and moves to the round start state.
 */
using System.Collections;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainInitializeDiscState : StateMachine
	{
		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			StartCoroutine(PopDiscRoutine());
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}

		private IEnumerator PopDiscRoutine()
		{
			GameMainManager.GetInstance().StageManager.LoadPassiveSkill();
			GameMainManager.GetInstance().UnitUIManager.InitializeUnitCards();
			GameMainManager.GetInstance().GameMainAudioManager.InitializeinterludeVoice();
			GameMainManager.GetInstance().GameMainAudioManager.RandomizeInterludeVoice();
			GameMainManager.GetInstance().ResourceManager.PreloadCellEffect();
			// Round start is entered only after the guest setup routine has completed.
			yield return StartCoroutine(GameMainManager.GetInstance().GuestUIController.InitializeGuestRoutine());
			ChangeState<GameMainRoundStartState>();
		}
	}
}
