/*
 * A window whose closing is observed as a Unit notification.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Profile
{
	public interface IWindow
	{
		IObservable<Unit> ObserveClosed();
	}
}
