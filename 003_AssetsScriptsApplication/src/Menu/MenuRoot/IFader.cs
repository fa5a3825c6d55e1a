/*
 * Fades to white and back from white, each completing through a Unit observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.MenuRoot
{
	public interface IFader
	{
		IObservable<Unit> FadeToWhite();
		IObservable<Unit> FadeFromWhite();
	}
}
