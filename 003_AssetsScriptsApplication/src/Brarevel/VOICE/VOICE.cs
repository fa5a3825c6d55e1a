namespace Brarevel.VOICE
{
	/// <summary>
	/// Cue names of the VOICE.acb cue sheet; Sound plays a member by its name. The game builds its
	/// voice cue names as strings instead, so none is listed here.
	/// </summary>
	public enum VOICE
	{
	}
}
