using UnityEngine;

namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// The photo list's node template, kept hidden; the list clones it for each card.
	/// </summary>
	public class AlbumPhotoListNodeController : ControllerBase
	{
		[SerializeField]
		private GameObject objectBase;

		public void Enable(bool isEnable)
		{
			objectBase.SetActive(isEnable);
		}
	}
}
