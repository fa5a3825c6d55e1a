namespace Brarevel.BGM
{
	/// <summary>
	/// Cue names of the BGM.acb cue sheet; Sound plays a member by its name. The game names its
	/// cues through the BGM constants instead, so none is listed here.
	/// </summary>
	public enum BGM
	{
	}
}
