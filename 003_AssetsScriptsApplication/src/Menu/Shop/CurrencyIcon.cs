using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The icon of a currency beside a price. Only the image is toggled.
	/// </summary>
	public class CurrencyIcon : MonoBehaviour
	{
		[SerializeField]
		private UnityEngine.UI.Image image;

		public void Show()
		{
			if (image != null) { image.enabled = true; }
		}

		public void Hide()
		{
			if (image != null) { image.enabled = false; }
		}
	}
}
