/*
 * Confirms purchasing an item and completes with a Unit observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IPurchaseConfirmer
	{
		IObservable<Unit> ConfirmAsync(IItem item);
	}
}
