/*
 * Selects a background by id and signals completion with a Unit observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface ISelectBackgroundService
	{
		IObservable<Unit> SelectBackgroundAsync(BackgroundId backgroundId);
	}
}
