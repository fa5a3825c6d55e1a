namespace Assets.Scripts.Application.Menu.Option
{
	/// <summary>
	/// Kinds of a member's adventure voices, the second part of a voice cue name
	/// (VoiceParse.GetAdventureIndex).
	/// </summary>
	public static class AdventureParse
	{
		public enum Type
		{
			/// <summary>the sample played when the voice volume is set</summary>
			VoiceMatch = 1,
		}
	}
}
