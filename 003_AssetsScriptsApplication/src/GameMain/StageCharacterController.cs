/*
 * Controls a stage character's shadow objects, turns the character to follow the camera's yaw, and
 * starts left or right move sequences on an assigned ChibiCharacterController.
 */
using Assets.Scripts.Application.ChibiCharacter;
using UnityEngine;
using UnityEngine.Rendering;

namespace Assets.Scripts.Application.GameMain
{
	public class StageCharacterController : MonoBehaviour
	{
		[SerializeField]
		private Camera camera;

		[SerializeField]
		private GameObject defaultShadow;

		[SerializeField]
		private GameObject crossShadow;

		private ChibiCharacterController characterController;

		private Coroutine randomMoveRoutine;

		public ChibiCharacterController CharacterController
		{
			get
			{
				return characterController;
			}
			set
			{
				characterController = value;
			}
		}

		public void InitailizeShadow(bool isDefaultShadow)
		{
			defaultShadow.SetActive(isDefaultShadow);
			crossShadow.SetActive(!isDefaultShadow);
			// The graphics tier overrides the argument: Tier2 forces the default shadow, Tier1
			// hides both, and any other tier keeps the choice from isDefaultShadow.
			if (Graphics.activeTier == GraphicsTier.Tier2)
			{
				defaultShadow.SetActive(true);
				crossShadow.SetActive(false);
			}
			else if (Graphics.activeTier == GraphicsTier.Tier1)
			{
				defaultShadow.SetActive(false);
				crossShadow.SetActive(false);
			}
		}

		private void Update()
		{
			// Only the yaw is copied, so the character stays upright while always facing the same
			// way as the camera.
			float y = camera.transform.rotation.eulerAngles.y;
			base.transform.rotation = Quaternion.Euler(Vector3.up * y);
		}

		public void MoveToLeft()
		{
			// Move requests do nothing until a controller has been assigned through
			// CharacterController.
			if (characterController != null)
			{
				characterController.StartSequence("Move_L");
			}
		}

		public void MoveToRight()
		{
			if (characterController != null)
			{
				characterController.StartSequence("Move_R");
			}
		}
	}
}
