namespace Assets.Scripts.Application.Web
{
	public static class ErrorConstant
	{
		/// <summary>
		/// Error.level of a response: which error sequence handles it. Any other level panics.
		/// </summary>
		public enum Level
		{
			ClientUpdate = 1,
			Maintenance = 2,
			BackToAuth = 3,
			ReloadUser = 4,
			NotifyOnly = 5,
			DialogOnly = 6,
			MasterUpdate = 7,
			NotReachable = 8,
			Network = 9,
		}
	}
}
