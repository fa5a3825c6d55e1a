using UnityEngine;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// An album tab's headline title, shown or hidden.
	/// </summary>
	public class HeadLineTitleController : MonoBehaviour
	{
		public void Enable(bool isEnable)
		{
			gameObject.SetActive(isEnable);
		}
	}
}
