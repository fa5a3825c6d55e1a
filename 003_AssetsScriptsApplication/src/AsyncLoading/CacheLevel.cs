namespace Assets.Scripts.Application.AsyncLoading
{
	/// <summary>
	/// Cache levels (AsyncLoadingManager.Request's first argument) of screens whose loads are
	/// cleared together when the screen ends.
	/// </summary>
	public enum CacheLevel
	{
		/// <summary>the puzzle result's reward icons</summary>
		PuzzleResult = 40000,
	}
}
