using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// A badge on a button: a count, or a mark, shown while there is something to tell. With
	/// animation the badge pops as it appears.
	/// </summary>
	public class BadgeController : ControllerBase
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private Text text;

		/// <summary>
		/// Shown while count is above zero.
		/// </summary>
		public void Initialize(int count, bool isAnimate = false)
		{
			Show(count > 0, count.ToString(), isAnimate);
		}

		/// <summary>
		/// Shows the text as the mark; null hides the badge, an empty text shows it without one.
		/// </summary>
		public void Initialize(string mark)
		{
			Show(mark != null, mark, false);
		}

		private void Show(bool visible, string value, bool isAnimate)
		{
			var target = root != null ? root : gameObject;
			var wasVisible = target.activeSelf;
			target.SetActive(visible);
			if (text != null) { text.text = value ?? string.Empty; }
			if (visible && isAnimate && !wasVisible)
			{
				target.transform.localScale = Vector3.one * 1.3f;
				target.transform.DOScale(1f, 0.2f);
			}
		}
	}
}
