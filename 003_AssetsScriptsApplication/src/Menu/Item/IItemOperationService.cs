/*
 * Runs an operation on a MasterItem asynchronously and publishes completed items; both streams are
 * non-null.
 */
using System;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	public interface IItemOperationService
	{
		[NotNull]
		IObservable<Unit> DoAsync(MasterItem item);

		[NotNull]
		IObservable<MasterItem> ObserveOperationCompleted();
	}
}
