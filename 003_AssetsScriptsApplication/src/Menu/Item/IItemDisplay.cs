/*
 * Item entry view: takes name, description, icon resource and count, toggles use and sell buttons,
 * and reports their presses.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemDisplay
	{
		void SetName(ItemName value);
		void SetDescription(ItemDescription value);
		void SetIconResourceId(ResourceId value);
		void SetCount(long value);
		
		void ShowButtonToUse();
		void HideButtonToUse();

		void ShowButtonToSell();
		void HideButtonToSell();

		IObservable<Unit> ObserveUse();
		IObservable<Unit> ObserveSell();
	}
}
