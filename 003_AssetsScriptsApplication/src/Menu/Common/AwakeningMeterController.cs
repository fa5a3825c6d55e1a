/*
 * Fills two bars and writes two texts from a card's kirameki and tokimeki values, skipping any
 * unassigned reference.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// A card's kirameki and tokimeki points as two bars, each full at max.
	/// </summary>
	public class AwakeningMeterController : MonoBehaviour
	{
		[SerializeField]
		private Image kiramekiBar;

		[SerializeField]
		private Image tokimekiBar;

		[SerializeField]
		private Text kiramekiText;

		[SerializeField]
		private Text tokimekiText;

		[SerializeField]
		private long max = 100;

		public void SetBar(long kirameki, long tokimeki)
		{
			// Fill is value over max, clamped to 0..1: with max 100, 40 fills 0.4 and 150 fills 1;
			// max of zero or below gives an empty bar.
			if (kiramekiBar != null) { kiramekiBar.fillAmount = max > 0 ? Mathf.Clamp01((float)kirameki / max) : 0f; }
			if (tokimekiBar != null) { tokimekiBar.fillAmount = max > 0 ? Mathf.Clamp01((float)tokimeki / max) : 0f; }
			if (kiramekiText != null) { kiramekiText.text = kirameki.ToString(); }
			if (tokimekiText != null) { tokimekiText.text = tokimeki.ToString(); }
		}
	}
}
