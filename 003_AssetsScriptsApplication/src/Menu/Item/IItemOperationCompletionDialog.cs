/*
 * Item operation completion dialog with a target count, asynchronous enter, exit and close, and a
 * closed signal.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemOperationCompletionDialog
	{
		void SetTargetCount(int value);
		IObservable<Unit> EnterAsync();
		IObservable<Unit> ExitAsync();
		IObservable<Unit> CloseAsync();
		IObservable<Unit> ObserveClosed();
	}

	/// <summary>
	/// The in modifier lets a dialog that takes base-type statuses serve where derived statuses are
	/// expected.
	/// </summary>
	public interface IItemOperationCompletionDialog<in TStatus> : IItemOperationCompletionDialog
	{
		void SetBeforeStatus(TStatus value);
		void SetAfterStatus(TStatus value);
	}
}
