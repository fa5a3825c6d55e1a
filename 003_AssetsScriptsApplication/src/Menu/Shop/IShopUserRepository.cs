/*
 * Fetches the shop user asynchronously through a UniRx observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IShopUserRepository
	{
		IObservable<IShopUser> GetAsync();
	}
}
