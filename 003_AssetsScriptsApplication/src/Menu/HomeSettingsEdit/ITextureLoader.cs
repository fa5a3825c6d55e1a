/*
 * Loads a texture by asset name; pass its out Guid handle to Free to release it.
 */
using System;
using global::UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface ITextureLoader
	{
		IObservable<Texture2D> LoadAsync(string assetName, out Guid handle);
		void Free(Guid handle);
	}
}
