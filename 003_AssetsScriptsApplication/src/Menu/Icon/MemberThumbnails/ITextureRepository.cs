/*
 * Loads a member's texture by member id together with a TextureHandle; Free takes that handle
 * back.
 */
using System;
using UnityEngine;
using UniRx;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	public interface ITextureRepository
	{
		IObservable<Tuple<Texture2D, TextureHandle>> LoadAsync(long memberId);
		void Free(TextureHandle handle);
	}
}
