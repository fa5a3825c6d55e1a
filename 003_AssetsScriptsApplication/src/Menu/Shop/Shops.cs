namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The kinds of shop, with the values of the shop master's type.
	/// </summary>
	public enum Shops : long
	{
		NormalShop = 1,
		KakeraShop = 2,
	}
}
