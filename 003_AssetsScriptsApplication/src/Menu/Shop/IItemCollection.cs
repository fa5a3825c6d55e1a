/*
 * Mutable collection of concrete Item values with add, remove and clear, free or charged async
 * refresh, and streams for items, additions, removals, clears and update time.
 */
using System;
using System.Collections.Generic;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItemCollection : IEnumerable<Item>
	{
		void Add(Item item);

		void Remove(Item item);

		void Clear();

		IObservable<Unit> RefreshByFreeAsync();
		
		IObservable<Unit> RefreshWithChargeAsync();

		IObservable<Item> ObserveItem();

		IObservable<Item> ObserveAdded();

		IObservable<Item> ObserveRemoved();

		IObservable<Unit> ObserveCleared();

		IObservable<TimeSpan> ObserveTimeToGetUpdate();
	}
}
