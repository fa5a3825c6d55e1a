namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// Loading queues of their own, as cache levels of the loading manager, so that what one part
	/// loads can be cleared without touching the rest.
	/// </summary>
	public static class LoadObject
	{
		public static class LoadingQueueType
		{
			/// <summary>the card details' pictures</summary>
			public const int EXCLUSION_2 = 20002;

			/// <summary>the card details' item icons</summary>
			public const int EXCLUSION_3 = 20003;
		}
	}
}
