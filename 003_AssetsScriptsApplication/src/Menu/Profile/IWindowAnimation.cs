/*
 * Window animation with asynchronous enter, exit and close, plus an observable for when it has
 * closed.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Profile
{
	public interface IWindowAnimation
	{
		IObservable<Unit> EnterAsync();
		IObservable<Unit> ExitAsync();
		IObservable<Unit> CloseAsync();
		IObservable<Unit> ObserveClosed();
	}
}
