using UnityEngine;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// The tab bar at the bottom of a member's details, shown or hidden as a whole.
	/// </summary>
	public class BottomTabController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		public void Enable(bool isEnable)
		{
			objectBase.SetActive(isEnable);
		}
	}
}
