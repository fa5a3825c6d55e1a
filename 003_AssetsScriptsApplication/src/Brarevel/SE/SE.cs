namespace Brarevel.SE
{
	/// <summary>
	/// Cue names of the SE.acb cue sheet; Sound plays a member by its name.
	/// </summary>
	public enum SE
	{
		BTL_TREASURE_02_32,
		BTL_TREASURE_03_13
	}
}
