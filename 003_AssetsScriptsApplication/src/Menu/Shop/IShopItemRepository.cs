/*
 * Fetches all shop items asynchronously as an IItemCollection.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IShopItemRepository
	{
		IObservable<IItemCollection> GetAllAsync();
	}
}
