/*
 * Supplies date-time values as an observable stream.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IDateTimeSupplier
	{
		System.IObservable<DateTime> ObserveDateTime();
	}
}
