/*
 * Ends the game on entry by calling GameMainManager.DoneGame right after the base entry logic.
 */
using Assets.Scripts.Application.Service;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainLevelClearState : StateMachine
    {
        [SerializeField]
        private TextAnimationController textAnimator;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            GameMainManager.GetInstance().DoneGame();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
