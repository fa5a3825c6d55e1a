namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// Download request groups of the album's images.
	/// </summary>
	public static class NetworkLoading
	{
		public enum Id
		{
			AlbumMemberStoryLargeImage = 40107,
		}
	}
}
