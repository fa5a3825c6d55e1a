using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The description text of a shop item; null shows as empty.
	/// </summary>
	public class DescriptionDisplay : MonoBehaviour
	{
		[SerializeField]
		private Text text;

		public void SetText(string value)
		{
			if (text != null) { text.text = value ?? string.Empty; }
		}
	}
}
