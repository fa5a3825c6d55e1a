/*
 * Loads a GameObject asynchronously and emits it through an observable.
 */
using System;
using UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	public interface IPrefabLoader
	{
		IObservable<GameObject> LoadAsync();
	}
}
