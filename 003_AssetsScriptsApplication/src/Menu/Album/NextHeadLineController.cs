using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// The headline of the list a tab leads to, with its text and its label; a null text or label
	/// keeps the one shown.
	/// </summary>
	public class NextHeadLineController : MonoBehaviour
	{
		[SerializeField]
		private Text textNextHeadLine;

		[SerializeField]
		private GameObject objectLabel;

		[SerializeField]
		private Text textLabel;

		public void EnableNextHeadLine(bool isEnable, string text = null)
		{
			gameObject.SetActive(isEnable);
			if (text != null)
			{
				textNextHeadLine.text = text;
			}
		}

		public void EnableNextHeadLineLabel(bool isEnable, string label = null)
		{
			objectLabel.SetActive(isEnable);
			if (label != null)
			{
				textLabel.text = label;
			}
		}
	}
}
