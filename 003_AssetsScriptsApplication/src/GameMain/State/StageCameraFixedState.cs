/*
 * Fixed stage camera shot: entering turns look-at off and plays the controller's fixed animation,
 * and leaving stops whatever animation is playing.
 */
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
    public class StageCameraFixedState : StageCameraStateBase
    {
        [SerializeField]
        private StageController stageController;

        [SerializeField]
        private SpineStageCameraController cameraController;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            cameraController.UseLookAt = false;
            cameraController.PlayFixedAnimation();
        }

        protected override void OnStateExit()
        {
            cameraController.StopCurrentAnimation();
            base.OnStateExit();
        }

        /// <summary>
        /// Restarts the controller's fixed animation without leaving this state.
        /// </summary>
        public void EndFixedCamera()
        {
            cameraController.PlayFixedAnimation();
        }
    }
}
