/*
 * Shows, hides, sets or clears an item's texture on a RawImage assigned in the inspector; every
 * method does nothing when no image is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The texture of an item in a shop icon.
	/// </summary>
	public class ItemIcon : MonoBehaviour, IItemIcon
	{
		[SerializeField]
		private RawImage image;

		public void Show()
		{
			if (image != null) { image.enabled = true; }
		}

		public void Hide()
		{
			if (image != null) { image.enabled = false; }
		}

		public void SetTexture(Texture2D texture)
		{
			if (image != null) { image.texture = texture; }
		}

		/// <summary>
		/// Only the reference is dropped; the texture itself is not destroyed here.
		/// </summary>
		public void ClearTexture()
		{
			if (image != null) { image.texture = null; }
		}
	}
}
