using Assets.Scripts.Application.Menu.Item;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The description of the product in the purchase confirmation.
	/// </summary>
	public class ItemDescriptionDisplay : MonoBehaviour
	{
		[SerializeField]
		private Text text;

		public void SetValue(ItemDescription value)
		{
			if (text != null) { text.text = value != null ? value.Value : string.Empty; }
		}
	}
}
