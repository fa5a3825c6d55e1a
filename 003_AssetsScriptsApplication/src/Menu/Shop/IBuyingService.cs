/*
 * Buys an item for a given shop user asynchronously.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IBuyingService
	{
		IObservable<Unit> BuyItemAsync(IShopUser user, IItem item);
	}
}
