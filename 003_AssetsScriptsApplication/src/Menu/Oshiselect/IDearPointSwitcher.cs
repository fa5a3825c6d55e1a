/*
 * Signals requests to display either the total value or the current-season value.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IDearPointSwitcher
	{
		IObservable<Unit> ObserveDisplayTotal();
		IObservable<Unit> ObserveDisplayCurrentSeason();
	}
}
