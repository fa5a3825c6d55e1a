/*
 * Shop item list that adds and removes displays, takes the time to the next update, and reports
 * free or charged refresh requests.
 */
using UniRx;
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItemList
	{
		IItemDisplay AddItemDisplay();

		void RemoveItemDisplay(IItemDisplay itemDisplay);

        void RemoveAllItemDisplays();

		void SetTimeToGetUpdate(TimeSpan value);

		IObservable<Unit> ObserveRefreshByFree();
		
		IObservable<Unit> ObserveRefreshWithCharge();
	}
}
