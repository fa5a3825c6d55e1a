/*
 * Loads a member Texture2D asynchronously and passes back a Guid handle through out, which a later
 * Free call takes.
 */
using System;
using Assets.Scripts.Application.Menu.Item;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public interface IMemberThumbnailTextureLoader
	{
		IObservable<Texture2D> LoadAsync(MemberId memberId, out Guid handle);

		void Free(Guid handle);
	}
}
