/*
 * Parent stage-camera state whose only behaviour is switching into the fixed-camera sub-state when
 * asked.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class StageCameraState : StageCameraStateBase
    {
        protected override void OnStateEnter()
        {
            base.OnStateEnter();
        }

        /// <summary>
        /// Called externally to start the fixed shot.
        /// </summary>
        public void StartCameraAnimation()
        {
            ChangeSubState<StageCameraFixedState>();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
