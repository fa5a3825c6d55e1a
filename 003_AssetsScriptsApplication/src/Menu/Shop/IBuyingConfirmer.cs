/*
 * Confirms buying an item for a shop user and completes through an observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IBuyingConfirmer
	{
		IObservable<Unit> ConfirmAsync(IItem item, IShopUser user);
	}
}
