/*
 * Runs the aurora vision camera while the stage has one, and otherwise switches straight to the
 * null state. On entry it shows the camera and starts a timer that moves to the animation state
 * after a random 20 to 25 seconds. It then changes to the fixed-camera state at once.
 * MoveSequenceInternal builds a DOTween sequence that places the camera at one random point of an
 * area and glides it to another. After that move, willStop decides whether to start again or to
 * stop. Exit kills the sequence and hides the camera.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
	public class AuroraVisionCameraIdleState : StateMachine
	{
		[SerializeField]
		private StageController stageController;

		[SerializeField]
		private SpineStageCameraController cameraController;

		[SerializeField]
		private GameObject cameraAreaRoot;

		[SerializeField]
		private StageCameraAreaController[] cameraAreaControllerList;

		private StageCameraAreaController currentAreaController;

		[SerializeField]
		private bool willStop;

		private DG.Tweening.Sequence seq;

		protected override void OnStateEnter()
		{
			base.OnStateEnter();
			if (!stageController.HasAuroraVision)
			{
				ChangeState<AuroraVisionNullState>();
				return;
			}
			cameraController.gameObject.SetActive(true);
			StartCoroutine(WaitRoutine(UnityEngine.Random.Range(20f, 25f)));
			StartMove();
		}

		private IEnumerator WaitRoutine(float duration)
		{
			yield return YieldCache.WaitForSeconds(duration);
			ChangeState<AuroraVisionCameraAnimationState>();
		}

		private void StartMove()
		{
			ChangeState<AuroraVisionFixedCameraState>();
		}

		public void ForceChangeTarget(int index)
		{
			// Killing the old sequence first keeps two tweens from driving the camera transform at
			// once; index must be a valid position in cameraAreaControllerList.
			seq.Kill();
			MoveSequenceInternal(index);
		}

		private void MoveSequenceInternal(int index)
		{
			seq = DOTween.Sequence();
			stageController.ChangeAuroraVisionLookAtTargetFromIndex(index);
			StageCameraAreaController stageCameraAreaController = cameraAreaControllerList[index];
			Vector3 vector = stageCameraAreaController.GenerateRandomPosition();
			Vector3 endValue = stageCameraAreaController.GenerateRandomPosition();
			// Without jitter motion, the camera's local offset and rotation are reset before it is
			// placed; with jitter they keep their current values.
			if (!stageCameraAreaController.EnableJitterMotion)
			{
				cameraController.transform.localPosition = Vector3.zero;
				cameraController.transform.rotation = Quaternion.identity;
			}
			cameraController.RollPower = stageCameraAreaController.RollPower;
			cameraController.transform.position = vector;
			cameraController.UpdateLookAt();
			seq.Append(cameraController.transform.DOMove(endValue, stageCameraAreaController.Duration).SetEase(stageCameraAreaController.curve));
			seq.AppendInterval(stageCameraAreaController.Interval);
			// Runs after the move plus the area's interval have both finished.
			seq.AppendCallback(delegate
			{
				if (!willStop)
				{
					StartMove();
				}
				else
				{
					ChangeState<AuroraVisionNullState>();
				}
			});
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
			seq.Kill();
			cameraController.gameObject.SetActive(false);
		}
	}
}
