namespace Assets.Scripts.Application.Menu.Album
{
	/// <summary>
	/// Which of a card's voices an album entry holds: its skill voice, or one of its five
	/// interlude voices.
	/// </summary>
	public enum CardInterludeVoiceFlag
	{
		Skill,
		Voice01,
		Voice02,
		Voice03,
		Voice04,
		Voice05,
	}
}
