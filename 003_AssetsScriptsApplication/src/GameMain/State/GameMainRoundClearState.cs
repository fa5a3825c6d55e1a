/*
 * Relays a cleared round to GameMainLevelBonusState. Entered without an argument, it ends the game
 * at once in test mode and otherwise starts the bonus phase with ignoreBonus set to false. Entered
 * with an argument, it passes that flag on instead.
 */
using Assets.Scripts.Application.DesignPattern;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainRoundClearState : StateMachine
    {
        [SerializeField]
        private TextAnimationController animationController;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            if (Singleton<GameManager>.Instance.GameStageInfo.IsTestMode)
            {
                GameMainManager.GetInstance().IsGameDone = true;
            }
            else
            {
                StartCoroutine(RoundClearRoutine());
            }
        }

        protected override void OnStateEnter(object obj)
        {
            // obj must be a boxed bool. This overload has no test-mode branch.
            StartCoroutine(RoundClearRoutine((bool)obj));
        }

        IEnumerator RoundClearRoutine(bool ignoreBonus = false)
        {
            // The state change happens on the coroutine's first step, and the yield after it only
            // ends the routine.
            ChangeState<GameMainLevelBonusState>(ignoreBonus);
            yield return 0;
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
