using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The user's Kakera in the kakera shop.
	/// </summary>
	public class KakeraDisplay : MonoBehaviour, IKakeraDisplay
	{
		[SerializeField]
		private Text text;

		public void SetValue(Kakera value)
		{
			if (text != null) { text.text = StringUtil.NumToCommaStr(value.Value); }
		}
	}
}
