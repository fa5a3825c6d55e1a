using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Event
{
	/// <summary>
	/// The event's navigator speaking on the stage map: the talk lines of the event's chapter (of
	/// the event alone for chapter 0), one after another each time the talk starts, and hidden when
	/// there are none.
	/// </summary>
	public class EventTalk : MonoBehaviour
	{
		[SerializeField]
		private GameObject balloon;

		[SerializeField]
		private Text messageText;

		private int index;

		public void StartTalk(long featureId, long chapterId)
		{
			var talks = MasterUtil.GetFeatureTalksFromChapterId(featureId, chapterId);
			balloon.SetActive(talks.Count > 0);
			if (talks.Count == 0)
			{
				return;
			}
			messageText.text = talks[index % talks.Count].message;
			index++;
		}
	}
}
