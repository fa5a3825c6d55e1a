/*
 * Parent state for the aurora vision camera that adds no behaviour on entry or exit.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class AuroraVisionCameraState : StateMachine
    {
        protected override void OnStateEnter()
        {
            base.OnStateEnter();
        }

        /// <summary>
        /// External entry point that starts the fixed-camera sub-state.
        /// </summary>
        public void StartAuroraVisionCamera()
        {
            ChangeSubState<AuroraVisionFixedCameraState>();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
