/*
 * Item operation dialog: filled in by setters, driven by Enter, Exit and Close observables, and
 * reporting decide, cancel and closed events.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemOperationWindow
	{
		void SetTitle(string value);

		void SetMessageBody(string value);

		void SetNumberOfItems(long value);

		void SetItem(MasterItem value);

		IObservable<Unit> EnterAsync();

		IObservable<Unit> ExitAsync();
		
		IObservable<Unit> CloseAsync();

		IObservable<ItemOperationDecisionEvent> ObserveDecide();

		IObservable<Unit> ObserveCancel();

		IObservable<Unit> ObserveClosed();
	}
}
