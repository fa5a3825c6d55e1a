/*
 * Changes to a given IMember asynchronously and completes with a Unit observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IChangingService
	{
		IObservable<Unit> ChangeAsync(IMember member);
	}
}
