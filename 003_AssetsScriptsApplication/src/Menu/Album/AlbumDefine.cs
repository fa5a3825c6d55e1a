namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// Story master values the album's event stories read.
	/// </summary>
	public static class AlbumDefine
	{
		/// <summary>
		/// story_type: an event story that stands alone (the others come in before and after
		/// halves).
		/// </summary>
		public enum StoryType
		{
			SINGLESTORY = 6,
		}

		/// <summary>
		/// target_id of a lone event story told from the male side.
		/// </summary>
		public enum StoryTarget
		{
			MALE = 1,
		}
	}
}
