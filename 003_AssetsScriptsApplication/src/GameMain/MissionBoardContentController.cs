/*
 * A single mission-board entry: an icon with either a remaining count or a check mark.
 * UpdateStatus with a count shows one or the other, while the string overload and ToggleCheck
 * change one part and leave the rest as it is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
	public class MissionBoardContentController : MonoBehaviour
	{
		public void InitializeStatus(Sprite sprite, int count)
		{
			this.cell.sprite = sprite;
			this.UpdateStatus((long)count, false);
		}

		/// <summary>
		/// With isClear true the count text is hidden and the check shown; otherwise it is the
		/// other way round.
		/// </summary>
		public void UpdateStatus(long count, bool isClear = false)
		{
			this.count.text = string.Format("{0}", count);
			this.count.gameObject.SetActive(!isClear);
			this.checkImage.gameObject.SetActive(isClear);
		}

		public void UpdateStatus(string str)
		{
			this.count.text = str;
		}

		/// <summary>
		/// Shows the check without hiding the count.
		/// </summary>
		public void ToggleCheck()
		{
			this.checkImage.gameObject.SetActive(true);
		}

		public Image cell;

		public Text count;

		[SerializeField]
		private Image checkImage;

		private int currentCount;
	}
}
