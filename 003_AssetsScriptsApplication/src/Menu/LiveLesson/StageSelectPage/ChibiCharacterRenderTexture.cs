/*
 * Creates a render texture in Awake from the serialized width, height, depth and format, then sets
 * it as both the camera's target and the raw image's texture, so whatever the camera renders
 * appears in the UI. OnEnable and OnDisable create and release the texture's GPU resource as the
 * component is toggled, and OnDestroy releases it and drops the reference. Awake must run before
 * OnEnable touches the texture, and Unity calls a component's Awake before its OnEnable.
 */
namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
	using UnityEngine;
	using UnityEngine.UI;

	using Assets.Scripts.Application.Util;


	public class ChibiCharacterRenderTexture : MonoBehaviour
	{
		[SerializeField]
		private Camera targetCamera;

		[SerializeField]
		private RawImage targetImage;

		[SerializeField]
		private int width;

		[SerializeField]
		private int height;

		[SerializeField]
		private int depth;

		[SerializeField]
		private RenderTextureFormat format;

		/// <summary>
		/// Filled in by Awake at runtime rather than assigned in the inspector; all the lifecycle
		/// methods below read it.
		/// </summary>
		[SerializeField]
		[ReadOnly]
		private RenderTexture renderTexture;


		public Camera TargetCamera
		{
			get { return this.targetCamera; }
		}

		public RawImage TargetImage
		{
			get { return this.targetImage; }
		}


		public int Width
		{
			get { return this.width; }
		}

		public int Height
		{
			get { return this.height; }
		}

		public int Depth
		{
			get { return this.depth; }
		}

		public RenderTextureFormat Format
		{
			get { return this.format; }
		}

		public RenderTexture RenderTexture
		{
			get { return this.renderTexture; }
			private set { this.renderTexture = value; }
		}


		private void Awake()
		{
			// One sample, no mipmaps and clamped wrapping suit a single flat image shown in a
			// RawImage.
			var renderTexture =
				new RenderTexture(
					this.Width,
					this.Height,
					this.Depth,
					this.Format)
				{
					anisoLevel = 0,
					antiAliasing = 1,
					autoGenerateMips = false,
					dimension = UnityEngine.Rendering.TextureDimension.Tex2D,
					enableRandomWrite = false,
					filterMode = FilterMode.Bilinear,
					useMipMap = false,
					wrapMode = TextureWrapMode.Clamp,
				};

			this.RenderTexture =
				renderTexture;

			this.TargetCamera.targetTexture =
				this.RenderTexture;

			this.TargetImage.texture =
				this.RenderTexture;
		}

		private void OnEnable()
		{
			// The IsCreated check keeps Create from running on a texture that already has its GPU
			// resource, for example on the first enable right after Awake.
			if (this.RenderTexture.IsCreated() == true)
			{
				return;
			}

			this.RenderTexture.Create();
		}

		private void OnDisable()
		{
			// Skips Release when the texture has no GPU resource, such as when it is disabled
			// twice.
			if (this.RenderTexture.IsCreated() == false)
			{
				return;
			}

			this.RenderTexture.Release();
		}

		private void OnDestroy()
		{
			// Returns early when the reference is already cleared, so there is nothing left to
			// release.
			if (this.RenderTexture == null)
			{
				return;
			}

			if (this.RenderTexture.IsCreated() == true)
			{
				this.RenderTexture.Release();
			}

			// Clearing the reference makes a second OnDestroy pass a no-op.
			this.RenderTexture = null;
		}
	}
}
