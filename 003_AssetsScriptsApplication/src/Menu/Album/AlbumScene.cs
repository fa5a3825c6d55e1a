namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// The album's groups of download requests, so that a list can clear its own when it closes.
	/// </summary>
	public static class AlbumScene
	{
		public enum SceneRequestID
		{
			EventStoryList = 40105,
			EventStorySelect = 40106,
		}
	}
}
