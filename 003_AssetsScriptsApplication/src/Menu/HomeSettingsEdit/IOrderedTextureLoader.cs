/*
 * Loads a texture by asset name and priority and returns a Guid handle that is later passed to
 * Free.
 */
using System;
using global::UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IOrderedTextureLoader
	{
		IObservable<Texture2D> LoadAsync(string assetName, long priority, out Guid handle);
		void Free(Guid handle);
	}
}
