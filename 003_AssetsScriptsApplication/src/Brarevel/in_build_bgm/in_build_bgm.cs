namespace Brarevel.in_build_bgm
{
	/// <summary>
	/// Cue ids of the in_build_bgm.acb cue sheet; the game plays them by index, so none is listed
	/// here.
	/// </summary>
	public enum in_build_bgm
	{
	}
}
