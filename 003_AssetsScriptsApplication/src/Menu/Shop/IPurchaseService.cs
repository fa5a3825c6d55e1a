/*
 * Starts a purchase task asynchronously and signals completion with Unit.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public interface IPurchaseService
	{
		IObservable<Unit> StartTaskAsync();
	}
}
