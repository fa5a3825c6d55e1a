/*
 * Creates list content asynchronously under a RectTransform and delivers it through a UniRx
 * observable.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public interface IContentCreator<TContent>
		where TContent : class, IListContent
	{
		IObservable<TContent> CreateAsync(global::UnityEngine.RectTransform parent);
	}
}
