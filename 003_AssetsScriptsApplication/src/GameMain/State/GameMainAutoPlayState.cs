/*
 * Auto-play state for the main game that adds nothing to the base state machine's enter and exit
 * behaviour.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class GameMainAutoPlayState : StateMachine
    {
        protected override void OnStateEnter()
        {
            base.OnStateEnter();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
