namespace Assets.Scripts.Application.Menu.Home.Dialog
{
	/// <summary>
	/// Cues of the in-build sound-effect sheet the present box plays.
	/// </summary>
	public static class SoundInBuildList
	{
		/// <summary>a tab changed</summary>
		public const int SeNoCord = (int)Brarevel.in_build_se.in_build_se.SE0000;

		/// <summary>a present received</summary>
		public const int SeConfirm = (int)Brarevel.in_build_se.in_build_se.SE0004;
	}
}
