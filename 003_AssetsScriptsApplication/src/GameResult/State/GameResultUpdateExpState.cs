/*
 * Runs the experience and score gauge animations together and moves to the completed experience
 * state either when both have finished or at once on a click.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Brarevel.SE;
using UnityEngine;

namespace Assets.Scripts.Application.GameResult.State
{
    public class GameResultUpdateExpState : GameResultStateBase
    {
        [SerializeField] private ExpDialogController expDialogController;

        [SerializeField] private ScoreGroupController scoreGroupController;

        [SerializeField] private float gaugeAnimationDuration = 2f;

        private Coroutine waitAnimationRoutine;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();

            expDialogController.StartGainExpAnimation(gaugeAnimationDuration);
            scoreGroupController.StartGaugeAnimation(gaugeAnimationDuration);
            // The handle is kept so a click can stop this wait, which would otherwise change state
            // a second time after the click already had.
            waitAnimationRoutine = StartCoroutine(WaitAnimationRoutine());
            
            Sound.Instance.PlaySE(SE.SE2023);
        }

        private IEnumerator WaitAnimationRoutine()
        {
            // Checks once per frame until neither controller reports a running animation.
            while (expDialogController.IsRunningAnimation || scoreGroupController.IsRunningAnimation)
            {
                yield return YieldCache.WaitForEndOfFrame;
            }

            ChangeState<GameResultCompleteShowExpState>();
        }

        public void OnMouseDown()
        {
            Sound.Instance.StopSe();
            // Forces both animations to stop before leaving, so the next state does not begin with
            // them still running.
            expDialogController.StopAllAnimation();
            scoreGroupController.ForceStopAnimation();

            if (waitAnimationRoutine != null)
            {
                StopCoroutine(waitAnimationRoutine);
            }

            ChangeState<GameResultCompleteShowExpState>();
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
        }
    }
}
