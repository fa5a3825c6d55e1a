/*
 * Fetches all master shop items asynchronously as one enumerable.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IMasterShopItemRepository
	{
		IObservable<IEnumerable<MasterShopItem>> GetAllMasterShopItemsAsync();
    }
}
