/*
 * Shared base for stage camera states; it only forwards enter and exit to StateMachine.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class StageCameraStateBase : StateMachine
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
