namespace Assets.Scripts.Application.Menu.Option
{
	/// <summary>
	/// Cue names of the in-build sound-effect sheet, for Sound.PlayInBuildSE.
	/// </summary>
	public static class InBuildSE
	{
		/// <summary>the sample played when the sound-effect volume is set</summary>
		public const string OK_001 = "OK_001";
	}
}
