/*
 * Selects a photo by PhotoId asynchronously and signals completion with Unit.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface ISelectPhotoService
	{
		IObservable<Unit> SelectPhotoAsync(PhotoId photoId);
	}
}
