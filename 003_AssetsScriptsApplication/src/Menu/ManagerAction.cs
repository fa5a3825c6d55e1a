using Assets.Scripts.Application.Transision;

namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// Moves a menu screen to the sequence a link of the master data names.
	/// </summary>
	public static class ManagerAction
	{
		/// <summary>
		/// Answers whether the move was set; the caller then sets IsDone.
		/// </summary>
		public static bool JumpTo(ManagerBase manager, string link, TransisionAnimationController transision = null, bool checkInterrupt = false)
		{
			if (manager == null || string.IsNullOrEmpty(link))
			{
				return false;
			}
			return manager.SetNextScene(link, transision, checkInterrupt);
		}
	}
}
