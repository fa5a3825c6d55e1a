/*
 * Details window that shows an item with a serial string and the user's Kakera, and reports close
 * and buy.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItemDetailsWindow
	{
		void ShowWindow();

		void HideWindow();

		void SetItem(IItem item, string serial);

		void SetNumberOfUserKakera(Kakera value);

		IObservable<Unit> ObserveClosed();
		
		IObservable<Unit> ObserveBuy();
	}
}
