/*
 * Registers back-key handlers, with or without a times count, and returns a non-null IDisposable
 * from either overload.
 */
using System;
using JetBrains.Annotations;

namespace Assets.Scripts.Application.Interactions
{
	public interface IBackKeyEvent
	{
		[NotNull]
		IDisposable PushEventListenerOnBackKeyClicked(Action action, int times);

		[NotNull]
		IDisposable PushEventListenerOnBackKeyClicked(Action action);
	}
}
