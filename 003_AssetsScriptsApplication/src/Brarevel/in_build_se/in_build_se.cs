namespace Brarevel.in_build_se
{
	/// <summary>
	/// Cue ids of the in_build_se.acb cue sheet, numbered as their names.
	/// </summary>
	public enum in_build_se
	{
		SE0000 = 0,
		SE0001 = 1,
		SE0004 = 4,
		SE0005 = 5
	}
}
