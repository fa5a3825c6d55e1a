namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// Remembers, in the local save data, which of the user's cards have had their details opened,
	/// so a new card is marked until then.
	/// </summary>
	public static class CardDetailsOpendManager
	{
		private const string KeyFormat = "CardDetailsOpened_{0}";

		public static bool IsOpend(Dorvatro.Card card)
		{
			return LocalSaveData.Instance.IsExistSaveData(string.Format(KeyFormat, card.uid));
		}

		public static void SetOpened(Dorvatro.Card card)
		{
			LocalSaveData.Instance.SetSaveData(string.Format(KeyFormat, card.uid), "1");
		}
	}
}
