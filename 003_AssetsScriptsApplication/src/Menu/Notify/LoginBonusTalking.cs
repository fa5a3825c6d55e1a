/*
 * Shows a localized talk line in the bubble. When title is non-empty, the term's format string
 * receives the title and the bonus name; otherwise it receives only the name. Line breaks are
 * inserted where Unity's text generator wraps the text at the bubble's size, and the coroutine
 * finishes at once.
 */
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify
{
	public class LoginBonusTalking : MonoBehaviour
	{
		[SerializeField]
		private Text talk;

		public IEnumerator StartTalking(string term, string title, string bonusName)
		{
			string message = LocalizationManager.GetTermTranslation(term);
			string str = ((!string.IsNullOrEmpty(title)) ? string.Format(message, title, bonusName) : string.Format(message, bonusName));
			TextGenerator textGenerator = new TextGenerator();
			// Spaces become underscores only for measuring, so wrapping follows the available
			// width rather than word gaps.
			textGenerator.Populate(str.Replace(" ", "_"), talk.GetGenerationSettings(talk.GetComponent<RectTransform>().sizeDelta));
			for (int i = 1; i < textGenerator.lines.Count; i++)
			{
				// Each inserted break shifts the later positions, so line i's start index is moved
				// by the i - 1 breaks inserted before it.
				str = str.Insert(textGenerator.lines[i].startCharIdx + (i - 1), global::System.Environment.NewLine);
			}
			talk.text = str;
			yield break;
		}
	}
}
