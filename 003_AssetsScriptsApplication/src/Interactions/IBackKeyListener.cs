/*
 * Exposes back-key clicks as a non-null Unit stream, with a Disable operation.
 */
using System;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Interactions
{
	public interface IBackKeyListener
	{
		[NotNull]
		IObservable<Unit> ObserveClicked();

		IDisabledBackKeyListening Disable ();
	}
}
