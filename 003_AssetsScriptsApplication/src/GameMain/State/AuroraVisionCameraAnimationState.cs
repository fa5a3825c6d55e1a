/*
 * Camera state that plays an animation pattern and, after the duration it returns, moves to the
 * idle camera state; ForceChangeState cuts the wait short and moves to the fixed camera state
 * instead.
 */
namespace Assets.Scripts.Application.GameMain.State
{
    using System.Collections;
    using UnityEngine;

    public class AuroraVisionCameraAnimationState : StateMachine
    {
        [SerializeField]
        private StageController stageController;

        [SerializeField]
        private AuroraVisionAnimationController animationController;

        private Coroutine waitRoutine = null;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            // The handle is kept so ForceChangeState can stop the timed change.
            this.waitRoutine = StartCoroutine(this.WaitRoutine(this.animationController.PlayAnimationPattern()));
        }

        public void ForceChangeState()
        {
            if (this.waitRoutine != null)
            {
                this.StopCoroutine(this.waitRoutine);
            }
            ChangeState<AuroraVisionFixedCameraState>();
        }

        private IEnumerator WaitRoutine(float duration)
        {
            yield return YieldCache.WaitForSeconds(duration);

            ChangeState<AuroraVisionCameraIdleState>();
        }

        protected override void OnStateExit()
        {
            // Runs on both exits, the timed one and the forced one.
            this.animationController.StopAnimationPattern();

            base.OnStateExit();
        }
    }
}
