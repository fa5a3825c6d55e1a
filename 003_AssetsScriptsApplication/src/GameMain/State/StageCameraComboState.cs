/*
 * Camera state that puts the stage camera at a random point in a start box, refreshes its look-at,
 * then tweens it with DOTween to a random point in an end box over duration seconds, eased by
 * curve. Entering turns look-at on, and leaving kills the sequence.
 */
using UnityEngine;
using DG.Tweening;

namespace Assets.Scripts.Application.GameMain.State
{
    public class StageCameraComboState : StageCameraStateBase
    {
        [SerializeField]
        private SpineStageCameraController cameraController;

        [SerializeField]
        private Transform startArea;

        [SerializeField]
        private Transform endArea;

        [SerializeField]
        [Range(0f, 10f)]
        private float duration;

        public AnimationCurve curve;

        private DG.Tweening.Sequence seq;

        protected override void OnStateEnter()
        {
            base.OnStateEnter();
            cameraController.UseLookAt = true;
        }

        /// <summary>
        /// Each axis is offset by a random amount within plus or minus the start area's local
        /// scale, so localScale (2, 1, 3) gives x within ±2, y within ±1 and z within ±3 of its
        /// position.
        /// </summary>
        private Vector3 GenerateStartPosition()
        {
            return startArea.transform.position + Vector3.right * UnityEngine.Random.Range(-startArea.transform.localScale.x, startArea.transform.localScale.x) + Vector3.up * UnityEngine.Random.Range(-startArea.transform.localScale.y, startArea.transform.localScale.y) + Vector3.forward * UnityEngine.Random.Range(-startArea.transform.localScale.z, startArea.transform.localScale.z);
        }

        /// <summary>
        /// Same box sampling as the start position, using the end area's position and local scale.
        /// </summary>
        private Vector3 GenerateEndPosition()
        {
            return endArea.transform.position + Vector3.right * UnityEngine.Random.Range(-endArea.transform.localScale.x, endArea.transform.localScale.x) + Vector3.up * UnityEngine.Random.Range(-endArea.transform.localScale.y, endArea.transform.localScale.y) + Vector3.forward * UnityEngine.Random.Range(-endArea.transform.localScale.z, endArea.transform.localScale.z);
        }

        private void StartMove()
        {
            seq = DOTween.Sequence();
            Vector3 startPos = GenerateStartPosition();
            Vector3 endPos = GenerateEndPosition();
            cameraController.transform.position = startPos;
            cameraController.UpdateLookAt();
            seq.Append(cameraController.transform.DOMove(endPos, duration).SetEase(curve));
        }

        protected override void OnStateExit()
        {
            base.OnStateExit();
            // Kill(false) stops the move where it is instead of jumping to endPos.
            seq.Kill(false);
        }
    }
}
