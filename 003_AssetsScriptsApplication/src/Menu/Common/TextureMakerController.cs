/*
 * Keeps a fixed pool of render textures cloned from one template and draws a shared pooled object
 * into them with a manually driven camera. OnInitailize must run first: it builds the pool and
 * fetches the shooting object. Callers take a texture through RequestShooting, GetUnUsedTexData or
 * GetShootingTexData, which also queues or cancels requests. LateUpdate drains the queue in order,
 * letting each request's action pose the shared object before one render. ReturnRenderTexture
 * hands a texture back to the unused list.
 */
namespace Assets.Scripts.Application.Menu.Common
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class TextureMakerController : ControllerBase
	{
		[Serializable]
		public class TextureData
		{
			/// <summary>
			/// Render target owned by the pool; OnDestroy releases and destroys every one.
			/// </summary>
			public RenderTexture UseTexture;

			/// <summary>
			/// False while a request for this texture waits in the queue; LateUpdate sets it true
			/// just before rendering into it.
			/// </summary>
			public bool IsShooting;

			public long Id;

			/// <summary>
			/// Tag that GetShootingTexData matches to reclaim a returned texture; GetUnUsedTexData
			/// resets it to empty.
			/// </summary>
			public string paramScheme;
		}

		[Serializable]
		public class ShootingRequestNode
		{
			public long id;

			public System.Action<GameObject> action;

			public TextureData RenderTarget;

			public ShootingRequestNode(long id, System.Action<GameObject> action, TextureData RenderTarget)
			{
				this.id = id;
				this.action = action;
				this.RenderTarget = RenderTarget;
			}
		}

		[SerializeField]
		private RenderTexture orgRenderTexture;

		/// <summary>
		/// Maximum number of queued requests rendered in one LateUpdate.
		/// </summary>
		[SerializeField]
		private int NumUpdate = 5;

		private Dictionary<string, TextureMakerController.ShootingRequestNode> requestShootingNode;

		private List<TextureMakerController.ShootingRequestNode> listRequest = new List<TextureMakerController.ShootingRequestNode>();

		[SerializeField]
		private Transform root;

		[SerializeField]
		private int textureWidth;

		[SerializeField]
		private int textureHeignt;

		[SerializeField]
		private RenderTextureFormat textureFormat;

		[SerializeField]
		private Camera myCamera;

		private List<TextureMakerController.TextureData> textureList = new List<TextureMakerController.TextureData>();

		private List<TextureMakerController.TextureData> unusedTextureList = new List<TextureMakerController.TextureData>();

		public string ShootingObjectName;

		public int TextureNum;

		private GameObject shootingObject;

		private bool isFirstUpdate;

		public TextureMakerController()
		{
		}

		/// <summary>
		/// The camera stays disabled so it does not render on its own; images are produced only by
		/// the explicit Render calls in LateUpdate.
		/// </summary>
		private void Awake()
		{
			this.myCamera.targetTexture = this.orgRenderTexture;
			this.myCamera.enabled = false;
		}

		private void LateUpdate()
		{
			// The first LateUpdate only resets the camera, so requests are processed from the
			// second call on. With 8 queued and NumUpdate 5, five render now and three next frame.
			if (this.isFirstUpdate && this.listRequest.Count > 0)
			{
				int count = Mathf.Min(this.listRequest.Count, this.NumUpdate);
				for (int i = 0; i < count; i++)
				{
					this.myCamera.enabled = true;
					// Always takes the head and removes it afterwards, so requests are served
					// first in, first out.
					TextureMakerController.ShootingRequestNode shootingRequestNode = this.listRequest[0];
					this.myCamera.targetTexture = shootingRequestNode.RenderTarget.UseTexture;
					shootingRequestNode.RenderTarget.IsShooting = true;
					// The action receives the one shared object and must set it up for this
					// request before the render below.
					shootingRequestNode.action(this.shootingObject);
					this.myCamera.Render();
					this.listRequest.Remove(shootingRequestNode);
				}
			}
			this.isFirstUpdate = true;
			this.myCamera.enabled = false;
			// Restores the template target so the idle camera never points at a pooled texture.
			this.myCamera.targetTexture = this.orgRenderTexture;
		}

		private void OnDestroy()
		{
			// Detaches the camera before the pooled textures it may target are destroyed.
			this.myCamera.targetTexture = null;
			foreach (TextureMakerController.TextureData textureData in this.textureList)
			{
				textureData.UseTexture.Release();
				UnityEngine.Object.Destroy(textureData.UseTexture);
			}
		}

		public void Release()
		{
			// Returns the object that OnInitailize took from the pool cache.
			DigitalRuby.Pooling.SpawningPool.ReturnToCache(this.shootingObject);
		}

		protected override void OnInitailize()
		{
			base.OnInitailize();
			for (int i = 0; i < this.TextureNum; i++)
			{
				var newTexture = UnityEngine.Object.Instantiate(this.orgRenderTexture);
				newTexture.name = "TextureMaker" + i.ToString();
				TextureMakerController.TextureData textureData = new TextureMakerController.TextureData();
				textureData.UseTexture = newTexture;
				textureData.Id = -1L;
				textureData.paramScheme = string.Empty;
				this.textureList.Add(textureData);
				this.unusedTextureList.Add(textureData);
			}
			this.shootingObject = DigitalRuby.Pooling.SpawningPool.CreateFromCache(this.ShootingObjectName);
			this.shootingObject.transform.SetParent(this.root, false);
			this.shootingObject.transform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// The Contains check keeps a texture from being listed twice; any still-queued request for
		/// it is cancelled. Id and paramScheme are kept, so GetShootingTexData can reclaim it
		/// later.
		/// </summary>
		public void ReturnRenderTexture(TextureMakerController.TextureData tex)
		{
			if (!this.unusedTextureList.Contains(tex))
			{
				this.unusedTextureList.Add(tex);
				this.DeleateRequest(tex);
			}
		}

		/// <summary>
		/// Without a texture argument one is taken from the unused list; when none is left it logs
		/// and returns null. A passed texture is reused without touching the unused list.
		/// </summary>
		public TextureMakerController.TextureData RequestShooting(long id, System.Action<GameObject> action, TextureMakerController.TextureData tex = null)
		{
			if (tex == null)
			{
				tex = this.GetUnUsedTexData();
				if (tex == null)
				{
					UnityEngine.Debug.LogError("tex over");
					return null;
				}
			}
			TextureMakerController.ShootingRequestNode item = new TextureMakerController.ShootingRequestNode(id, action, tex);
			tex.IsShooting = false;
			this.listRequest.Add(item);
			return tex;
		}

		public void DeleateRequest(TextureMakerController.TextureData target)
		{
			// Matches are collected first and removed afterwards, so listRequest is not changed
			// while it is being searched.
			List<TextureMakerController.ShootingRequestNode> list = this.listRequest.FindAll((TextureMakerController.ShootingRequestNode obj) => obj.RenderTarget == target);
			foreach (TextureMakerController.ShootingRequestNode item in list)
			{
				this.listRequest.Remove(item);
			}
		}

		/// <summary>
		/// Returns a returned texture whose paramScheme equals the given one and removes it from
		/// the unused list; null or empty input, or no match, gives null.
		/// </summary>
		public TextureMakerController.TextureData GetShootingTexData(string paramScheme)
		{
			if (string.IsNullOrEmpty(paramScheme))
			{
				return null;
			}
			TextureMakerController.TextureData textureData = this.unusedTextureList.Find((TextureMakerController.TextureData obj) => !string.IsNullOrEmpty(obj.paramScheme) && obj.paramScheme == paramScheme);
			if (textureData != null)
			{
				this.unusedTextureList.Remove(textureData);
			}
			return textureData;
		}

		/// <summary>
		/// Takes the oldest unused entry, clears its Id and paramScheme and drops its queued
		/// requests; returns null when the pool is empty.
		/// </summary>
		public TextureMakerController.TextureData GetUnUsedTexData()
		{
			TextureMakerController.TextureData textureData = null;
			if (this.unusedTextureList.Count > 0)
			{
				textureData = this.unusedTextureList[0];
				this.unusedTextureList.RemoveAt(0);
				textureData.Id = -1L;
				textureData.paramScheme = string.Empty;
				this.DeleateRequest(textureData);
			}
			return textureData;
		}
	}
}
