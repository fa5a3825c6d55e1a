/*
 * Fetches the shop buying history asynchronously as one enumerable of entries.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IBuyingHistoryRepository
	{
		IObservable<IEnumerable<ShopBuyingHistory>> GetBuyingHistoryAsync();
    }
}
