/*
 * Aurora vision state that turns off the aurora vision camera on entry.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class AuroraVisionNullState : StateMachine
    {
        [SerializeField]
        private Camera auroraVisionCamera;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            auroraVisionCamera.enabled = false;
        }

        protected override void OnStateExit()
        {
            // Exit does not re-enable the camera.
            base.OnStateExit();
        }
    }
}
