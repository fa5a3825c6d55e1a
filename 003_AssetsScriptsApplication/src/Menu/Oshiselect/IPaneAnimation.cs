/*
 * Expands or collapses a pane, either animated through an observable or immediately.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IPaneAnimation
	{
		IObservable<Unit> ExpandAsync();
		void ExpandImmediate();
		IObservable<Unit> CollapseAsync();
		void CollapseImmediate();
	}
}
