/*
 * Creates a member thumbnail under a parent RectTransform and delivers it asynchronously through a
 * UniRx observable.
 */
using System;
using UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	public interface IMemberThumbnailCreator
	{
		IObservable<IMemberThumbnail> CreateAsync(RectTransform parentTransform);
	}
}
