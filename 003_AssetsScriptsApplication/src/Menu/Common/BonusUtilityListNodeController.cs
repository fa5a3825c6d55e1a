using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// One passive skill in the skill bonus details: its number, when it is gained, what it does,
	/// and whether the card has it yet.
	/// </summary>
	public class BonusUtilityListNodeController : MonoBehaviour
	{
		[SerializeField]
		private Text textOfIndex;

		[SerializeField]
		private Text textOfTitle;

		[SerializeField]
		private Text textOfDescription;

		[SerializeField]
		private GameObject kiramekiMark;

		[SerializeField]
		private GameObject tokimekiMark;

		[SerializeField]
		private GameObject notGotCover;

		public void Setup(int index, CardAwakening conditionAwakening, string title, string description, bool isGet)
		{
			if (textOfIndex != null) { textOfIndex.text = index.ToString(); }
			if (textOfTitle != null) { textOfTitle.text = title ?? string.Empty; }
			if (textOfDescription != null) { textOfDescription.text = description ?? string.Empty; }
			if (kiramekiMark != null) { kiramekiMark.SetActive(conditionAwakening == CardAwakening.Kirameki); }
			if (tokimekiMark != null) { tokimekiMark.SetActive(conditionAwakening == CardAwakening.Tokimeki); }
			if (notGotCover != null) { notGotCover.SetActive(!isGet); }
		}
	}
}
