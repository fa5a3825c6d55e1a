/*
 * Shows or hides the sold-out icon by switching its root, and does nothing when no root is
 * assigned.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class SoldOutIcon : MonoBehaviour
	{
		[SerializeField]
		private GameObject root;

		public void Show()
		{
			if (root != null)
			{
				root.SetActive(true);
			}
		}

		public void Hide()
		{
			if (root != null)
			{
				root.SetActive(false);
			}
		}
	}
}
