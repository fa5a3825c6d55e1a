using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Event.Dialog
{
	/// <summary>
	/// One of the player's cards in the boost dialog: its thumbnail and how much it boosts the
	/// event, e.g. "+20%".
	/// </summary>
	public class EventBoostCardNode : MonoBehaviour
	{
		[SerializeField]
		private Transform thumbnailRoot;

		[SerializeField]
		private Text valueText;

		public void UpdateNode(BoostCardInfo boost, Transform thumbnail)
		{
			thumbnail.SetParent(thumbnailRoot, false);
			valueText.text = string.Format("+{0}%", boost.value);
		}
	}
}
