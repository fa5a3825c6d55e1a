/*
 * Plays the aurora vision camera's fixed shot, or switches to the null state when the stage has no
 * aurora vision. Entering shows the camera and plays its fixed animation; leaving hides it again.
 */
using UnityEngine;
using System.Collections;

namespace Assets.Scripts.Application.GameMain.State
{
    public class AuroraVisionFixedCameraState : StateMachine
    {
        [SerializeField]
        private StageController stageController;

        [SerializeField]
        private SpineStageCameraController cameraController;

        protected override void OnStateEnter()
        {
            if (!stageController.HasAuroraVision)
            {
                ChangeState<AuroraVisionNullState>();
                // Returning here skips showing the camera and starting the timer.
                return;
            }
            cameraController.gameObject.SetActive(true);
            // Float Random.Range includes both ends, so after 20 to 25 seconds the coroutine
            // switches to the animation state.
            StartCoroutine(WaitRoutine(UnityEngine.Random.Range(20f, 25f)));
            cameraController.PlayFixedAnimation();
            base.OnStateEnter();
        }

        private IEnumerator WaitRoutine(float duration)
        {
            yield return YieldCache.WaitForSeconds(duration);
            ChangeState<AuroraVisionCameraAnimationState>();
        }

        public void EndFixedCamera()
        {
            cameraController.PlayFixedAnimation();
        }

        protected override void OnStateExit()
        {
            cameraController.gameObject.SetActive(false);
            base.OnStateExit();
        }
    }
}
