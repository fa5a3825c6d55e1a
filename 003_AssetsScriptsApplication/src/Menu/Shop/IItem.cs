/*
 * Shop item with a fixed id, name, content, resource, price, quantity, schedule and card data,
 * plus observables for its text, price, stock, resale time and schedule.
 */
using System;
using Assets.Scripts.Application.Menu.Item;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IItem
	{
		ShopItemId ItemId { get; }
		
		string Name { get; }

		ContentId ContentId { get; }

		long ResourceId { get; }

		bool IsConstant { get; }

		Price Price { get ;}

		long Quantity { get; }

		SaleSchedule SaleSchedule { get; }

		bool IsCard { get; }

		MasterCard Card { get; }

		IObservable<string> ObserveItemName();

		IObservable<string> ObserveDescription();

		IObservable<string> ObserveDetails();

		IObservable<Price> ObservePrice();

		IObservable<StockCount> ObserveStockCount();

		IObservable<Time> ObserveTimeToResale();

		IObservable<SaleSchedule> ObserveSaleSchedule();

		/// <summary>
		/// Possession and only-marking each come as a pair of opposing Unit streams.
		/// </summary>
		IObservable<Unit> ObservePossessionFound();

		IObservable<Unit> ObservePossessionLost();

		IObservable<Unit> ObserveMarkedAsOnly();

		IObservable<Unit> ObserveMarkedAsNotOnly();
	}
}
