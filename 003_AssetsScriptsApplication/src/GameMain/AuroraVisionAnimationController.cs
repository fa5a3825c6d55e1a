/*
 * Makes one hidden child copy of each serialized pattern at startup, then shows a randomly chosen
 * copy on request and returns its duration. StopAnimationPattern hides whichever copy was last
 * shown, so it expects PlayAnimationPattern to have been called first, because currentPattern is
 * only set there.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
	public class AuroraVisionAnimationController : MonoBehaviour
	{
		[SerializeField]
		private AuroraVisionAnimationContentController[] pattern;

		private AuroraVisionAnimationContentController currentPattern;

		private List<AuroraVisionAnimationContentController> animationList = new List<AuroraVisionAnimationContentController>();

		private void Awake()
		{
			AuroraVisionAnimationContentController[] array = pattern;
			foreach (AuroraVisionAnimationContentController original in array)
			{
				AuroraVisionAnimationContentController auroraVisionAnimationContentController = Object.Instantiate(original);
				auroraVisionAnimationContentController.transform.SetParent(base.transform);
				animationList.Add(auroraVisionAnimationContentController);
				// SetParent keeps the world transform by default, so the local scale is reset
				// after parenting to give each copy unit scale under this object.
				auroraVisionAnimationContentController.transform.localScale = Vector3.one;
				auroraVisionAnimationContentController.gameObject.SetActive(false);
			}
		}

		public float PlayAnimationPattern()
		{
			// The int overload of Random.Range excludes the upper bound, so with 3 copies the
			// index is 0, 1 or 2, and the same copy can be picked twice in a row.
			int index = UnityEngine.Random.Range(0, animationList.Count);
			currentPattern = animationList[index];
			currentPattern.gameObject.SetActive(true);
			return currentPattern.Duration;
		}

		public void StopAnimationPattern()
		{
			currentPattern.gameObject.SetActive(false);
		}
	}
}
