using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Gacha
{
	/// <summary>
	/// Loads a menu texture resource onto one image, on the owner's coroutines. A new Load cancels
	/// the one before, so a late texture never replaces a newer one.
	/// </summary>
	public class TextureLoader
	{
		private MonoBehaviour owner;
		private Coroutine coroutine;

		/// <summary>
		/// The image is blank until the texture is there; onLoaded runs after it is shown.
		/// </summary>
		public void Load(RawImage image, MenuResourceManager.TextureResource resource, MonoBehaviour owner, Action onLoaded = null)
		{
			Cancel();
			image.enabled = false;
			image.texture = null;
			this.owner = owner;
			coroutine = owner.StartCoroutine(LoadCoroutine(image, resource, onLoaded));
		}

		private IEnumerator LoadCoroutine(RawImage image, MenuResourceManager.TextureResource resource, Action onLoaded)
		{
			if (!resource.Loading)
			{
				yield return MenuResourceManager.Instance.LoadRequestTextureResource(resource);
			}
			coroutine = null;
			if (image == null)
			{
				yield break;
			}
			image.texture = resource.Texture;
			image.enabled = resource.Texture != null;
			if (onLoaded != null)
			{
				onLoaded();
			}
		}

		private void Cancel()
		{
			if (coroutine != null && owner != null)
			{
				owner.StopCoroutine(coroutine);
			}
			coroutine = null;
		}
	}
}
