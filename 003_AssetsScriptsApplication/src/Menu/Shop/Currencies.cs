namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Values are explicit and not contiguous; keep them unchanged when adding new members.
	/// </summary>
	public enum Currencies
	{
		/// <summary>
		/// ダイヤ
		/// </summary>
		Diamond = 3,

		/// <summary>
		/// リーフ
		/// </summary>
		Leaf = 6,

		/// <summary>
		/// 欠片
		/// </summary>
		Kakera = 7,

		/// <summary>
		/// 現金
		/// </summary>
		DirectMoney = 8,
	}
}
