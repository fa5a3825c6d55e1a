/*
 * Shows the texture for a resource id on a RawImage. Each new non-default id frees the previous
 * texture and cancels its load, then starts a new load and shows the image when the texture
 * arrives. The loader handle is kept so it can be freed on the next change or on destroy.
 */
using Assets.Scripts.Application.Menu.Item;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public class PhotoView : MonoBehaviour
	{
		private readonly ReactiveProperty<ResourceId> resourceId = new ReactiveProperty<ResourceId>();
		private readonly ITextureLoader textureLoader = TextureLoader.AsInterface();

		[SerializeField]
		private RawImage image;

		private IDisposable currentTask;

		private Guid textureHandle = Guid.Empty;

		void Awake()
		{
			// ReactiveProperty skips a value equal to the current one, so setting the same id
			// twice does not reload.
			resourceId.Where (x => x != default(ResourceId)).Subscribe (x => {
				FreeTexture();
				currentTask = textureLoader.LoadAsync(resourceId.Value.ToString(), out textureHandle).Subscribe(texture => {
					// The image may already be destroyed when the texture arrives; Unity's bool
					// check catches that.
					if(image)
					{
						image.texture = texture;
						image.enabled = true;
					}
				}).AddTo(this);
			}).AddTo (this);
		}

		void OnDestroy()
		{
			FreeTexture ();
		}

		/// <summary>
		/// Hides the image first so a stale texture is never shown while the next one loads.
		/// </summary>
		private void FreeTexture()
		{
			if(image)
			{
				image.enabled = false;
				image.texture = null;
			}
			if(currentTask != null)
			{
				currentTask.Dispose ();
				currentTask = null;
			}
			// Guid.Empty marks that no loader handle is held.
			if(textureHandle != Guid.Empty)
			{
				textureLoader.Free (textureHandle);
				textureHandle = Guid.Empty;
			}
		}

		public void SetResourceId(ResourceId value)
		{
			resourceId.Value = value;
		}
	}
}
