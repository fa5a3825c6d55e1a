namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// When sold-out stock comes back.
	/// </summary>
	public enum ResaleMode
	{
		/// <summary>never</summary>
		None,

		/// <summary>on the next app day after the last purchase</summary>
		NextDay,

		/// <summary>a fixed interval after the last purchase</summary>
		Inteval,
	}
}
