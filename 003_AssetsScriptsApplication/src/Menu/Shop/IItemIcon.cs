/*
 * Icon view that shows, hides, and sets or clears a Texture2D.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItemIcon
	{
		void Show ();

		void Hide ();

		void SetTexture(Texture2D texture);

		void ClearTexture ();
	}
}
