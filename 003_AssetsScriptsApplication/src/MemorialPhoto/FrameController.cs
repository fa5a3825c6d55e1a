/*
 * Sets up a render texture at Start, sized to the preview image's rect, so that the camera draws
 * into it and the preview RawImage shows it live. CreateTexture captures that render texture into
 * a new Texture2D one frame later and hands it to a callback. PreviewCreateTexture uses that
 * capture to show snapshots on other RawImages and keeps one snapshot per image. The class
 * registers itself with the MemorialPhotoManager singleton, which calls OnTerminate to detach and
 * release the render texture and to stop any pending capture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.MemorialPhoto
{
	public class FrameController : MonoBehaviour, MemorialPhotoManager.ISceneProcessor
	{
		public Camera TargetCamera
		{
			get
			{
				return this.targetCamera ?? (this.targetCamera = base.GetComponent<Camera>());
			}
		}

		public RawImage TargetPreview
		{
			get
			{
				return this.targetPreview ?? (this.targetPreview = base.GetComponent<RawImage>());
			}
		}

		/// <summary>
		/// Registration happens in Awake, so the manager knows this processor before Start runs;
		/// the value 20 is passed along with it.
		/// </summary>
		private void Awake()
		{
			Singleton<MemorialPhotoManager>.Instance.AddSceneProcessor(this, 20);
		}

		private void Start()
		{
			if (this.TargetCamera == null || this.TargetPreview == null)
			{
				return;
			}

			// Rect sizes are rounded up, so a 100.4 by 50 rect gives a 101 by 50 texture.
			int width = Mathf.CeilToInt(this.TargetPreview.rectTransform.rect.width);
			int height = Mathf.CeilToInt(this.TargetPreview.rectTransform.rect.height);
			this.renderTexture = new RenderTexture(width, height, 16, RenderTextureFormat.ARGB32)
			{
				antiAliasing = 1,
				autoGenerateMips = false,
				useMipMap = false,
				enableRandomWrite = false,
				filterMode = FilterMode.Bilinear
			};
			this.renderTexture.Create();
			this.TargetCamera.targetTexture = this.renderTexture;
			this.TargetPreview.texture = this.renderTexture;
			this.TargetPreview.color = Color.white;
		}

		public IEnumerator OnInitialize()
		{
			yield break;
		}

		public IEnumerator OnTerminate()
		{
			if (this.renderTexture != null)
			{
				if (this.TargetCamera != null)
				{
					this.TargetCamera.targetTexture = null;
				}
				if (this.TargetPreview != null)
				{
					this.TargetPreview.color = Color.clear;
				}
				// The camera and preview are detached first, and the release waits until the
				// current frame has finished.
				yield return new WaitForEndOfFrame();
				this.renderTexture.Release();
				this.renderTexture = null;
			}
			if (this.onCreateCoroutine != null)
			{
				base.StopCoroutine(this.onCreateCoroutine);
				this.onCreateCoroutine = null;
			}
			yield break;
		}

		/// <summary>
		/// Any capture still waiting is stopped, so only the most recent callback runs.
		/// </summary>
		public void CreateTexture(Action<Texture2D> onCreate)
		{
			if (this.onCreateCoroutine != null)
			{
				base.StopCoroutine(this.onCreateCoroutine);
				this.onCreateCoroutine = null;
			}
			this.onCreateCoroutine = base.StartCoroutine(this.CreateTextureCoroutine(onCreate));
		}

		public void PreviewCreateTexture(RawImage rawImage)
		{
			if (rawImage == null)
			{
				return;
			}
			this.CreateTexture(delegate(Texture2D texture)
			{
				Texture2D previous;
				// A snapshot that is being replaced is destroyed, so each RawImage holds at most
				// one texture here.
				if (this.previewTextures.TryGetValue(rawImage, out previous) && previous != null && previous != texture)
				{
					Destroy(previous);
				}
				this.previewTextures[rawImage] = texture;
				rawImage.texture = texture;
				rawImage.color = Color.white;
				RectTransform component = rawImage.GetComponent<RectTransform>();
				if (component == null)
				{
					return;
				}
				// With the default scale of 0.25, a 400 by 300 capture is sized to 100 by 75.
				component.sizeDelta = new Vector2((float)texture.width * this.previewScale, (float)texture.height * this.previewScale);
			});
		}

		private IEnumerator CreateTextureCoroutine(Action<Texture2D> callback)
		{
			// The capture runs one frame after the request.
			yield return null;
			callback(this.CreateTextureImpl());
			yield break;
		}

		private Texture2D CreateTextureImpl()
		{
			if (this.renderTexture == null)
			{
				return null;
			}
			RenderTexture active = RenderTexture.active;
			// ReadPixels reads from the active render texture, so the active one is swapped in and
			// the previous one is restored afterwards.
			RenderTexture.active = this.renderTexture;
			Texture2D texture2D = new Texture2D(this.renderTexture.width, this.renderTexture.height, TextureFormat.ARGB32, false);
			texture2D.ReadPixels(new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), 0, 0);
			RenderTexture.active = active;
			// Apply copies the pixels that were read into the texture.
			texture2D.Apply(false, false);
			return texture2D;
		}

		[SerializeField]
		private Camera targetCamera;

		[SerializeField]
		private RawImage targetPreview;

		[SerializeField]
		private float previewScale = 0.25f;

		private RenderTexture renderTexture;

		private Coroutine onCreateCoroutine;

		/// <summary>
		/// This map is keyed by the target image and holds that image's current snapshot.
		/// </summary>
		private Dictionary<RawImage, Texture2D> previewTextures = new Dictionary<RawImage, Texture2D>();
	}
}
