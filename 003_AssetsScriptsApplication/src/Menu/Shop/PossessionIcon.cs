using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Marks a shop item the user already holds. Only the image is toggled.
	/// </summary>
	public class PossessionIcon : MonoBehaviour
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
