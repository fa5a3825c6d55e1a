/*
 * Fetches an IUser asynchronously through a UniRx observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IUserRepository
	{
		IObservable<IUser> GetUserAsync();
	}
}
