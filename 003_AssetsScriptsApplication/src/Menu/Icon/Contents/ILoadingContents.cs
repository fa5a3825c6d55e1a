/*
 * Reports whether contents are loading and emits them through an observable; cacheLevel defaults
 * to zero.
 */
using UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
	public interface ILoadingContents
	{
		bool IsLoading { get; }
		System.IObservable<Object> OnLoadContentsObservable(int cacheLevel = 0);
	}
}
