using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	[Flags]
	public enum ShopItemFlags
	{
		None = 0,

		/// <summary>
		/// 限定: sold only in the shop, only this many times.
		/// </summary>
		ShopOnly = 1,
	}
}
