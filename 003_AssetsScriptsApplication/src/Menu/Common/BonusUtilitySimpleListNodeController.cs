using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// One line of a bonus effect list: its number and its text.
	/// </summary>
	public class BonusUtilitySimpleListNodeController : MonoBehaviour
	{
		[SerializeField]
		private Text textOfIndex;

		[SerializeField]
		private Text textOfDescription;

		public void SetText(int index, string text)
		{
			if (textOfIndex != null) { textOfIndex.text = index.ToString(); }
			if (textOfDescription != null) { textOfDescription.text = text ?? string.Empty; }
		}
	}
}
