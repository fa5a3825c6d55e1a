/*
 * Shows a device camera on a target object's Renderer or RawImage, or on its own GameObject as a
 * fallback, and captures frames from it. It registers with the photo manager as a scene processor,
 * so termination releases the device. Starting is asynchronous. A coroutine releases the old
 * texture, creates a WebCamTexture sized to the target, plays it, and waits for the first frame
 * before rotating and scaling the target. isFront changes only after that coroutine reports
 * success. Capture and preview both read from the same live texture.
 */
using System.Collections;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.MemorialPhoto
{
	public class CameraController : MonoBehaviour, MemorialPhotoManager.ISceneProcessor
	{
		[SerializeField]
		private GameObject target;

		[SerializeField]
		float previewScale = 0.25f;

		[SerializeField]
		private bool isFront = false;

		WebCamTexture webCamTexture;
		/// <summary>
		/// The Renderer or RawImage currently showing the camera, cleared and disabled on release.
		/// </summary>
		Component targetComponent;
		Coroutine cameraStartCoroutine;
		Coroutine waitUpdateCoroutine;
		Texture2D previewTexture;

		public bool IsFront
		{
			get { return isFront; }

			set
			{
				// While playing, switching goes through a restart, so isFront reflects the new
				// side only after the device has started.
				if (IsPlaying)
				{
					StartCamera(value);
				}
				else
				{
					isFront = value;
				}
			}
		}

		public bool IsPlaying
		{
			get { return webCamTexture == null ? false : webCamTexture.isPlaying; }
		}

		/// <summary>
		/// False until the first frame after a start arrives; capture returns null until then.
		/// </summary>
		public bool IsBufferUpdated { get; private set; }

		public int Width
		{
			get { return webCamTexture == null ? 0 : webCamTexture.width; }
		}

		public int Height
		{
			get { return webCamTexture == null ? 0 : webCamTexture.height; }
		}

		void Awake()
		{
			Singleton<MemorialPhotoManager>.Instance.AddSceneProcessor(this, priority: 10);
		}

		public IEnumerator OnInitialize()
		{
			yield break;
		}

		public IEnumerator OnTerminate()
		{
			yield return ReleaseCameraDevice(true);
		}

		//カメラを起動
		public bool StartCamera()
		{
			if (IsPlaying)
			{
				return true;
			}
			if (StartCamera(isFront))
			{
				return true;
			}
			if (StartCamera(!isFront))
			{
				return true;
			}
			Debug.LogWarning("Can't open camera device.");
			return false;
		}

		//カメラを停止
		public void StopCamera()
		{
			if (!IsPlaying)
			{
				return;
			}
			webCamTexture.Stop();
		}

		//カメラ前後切り替え
		public void SwitchCameraFront()
		{
			if (!IsPlaying)
			{
				return;
			}
			StartCamera(!isFront);
		}

		public Texture2D CreateCaptureTexture()
		{
			if (!IsPlaying || !IsBufferUpdated)
			{
				return null;
			}
			var colors = webCamTexture.GetPixels32();
			var texture = new Texture2D(webCamTexture.width, webCamTexture.height, TextureFormat.RGBA32, false);
			texture.SetPixels32(colors);
			// makeNoLongerReadable frees the CPU copy; the caller owns the returned texture.
			texture.Apply(false, true);
			return texture;
		}

		public void PreviewCaptureTexture(GameObject target)
		{
			var texture = CreateCaptureTexture();
			if (texture == null)
			{
				return;
			}
			// Only the latest preview is kept; the previous one is destroyed so textures do not
			// pile up.
			if (previewTexture != null)
			{
				Destroy(previewTexture);
			}
			previewTexture = texture;
			SetTexture(target, texture);
			var rectTransform = target.GetComponent<RectTransform>();
			if (rectTransform == null)
			{
				return;
			}
			// Sized by previewScale: a 640x480 capture at 0.25 becomes 160x120.
			rectTransform.sizeDelta = new Vector2(texture.width * previewScale, texture.height * previewScale);
		}

		private bool StartCamera(bool isFront)
		{
			// Returns false when the requested side is already playing, when no device has that
			// facing, or when a start is still in progress.
			if (!IsPlaying || this.isFront != isFront)
			{
				string deviceName = GetDeviceName(isFront);
				if (string.IsNullOrEmpty(deviceName))
				{
					return false;
				}
				if (cameraStartCoroutine != null)
				{
					return false;
				}
				cameraStartCoroutine = StartCoroutine(StartCameraDevice(deviceName, isFront, (success, front) =>
				{
					// Cleared first so a later start is allowed even if this one failed.
					cameraStartCoroutine = null;
					if (success)
					{
						this.isFront = front;
					}
				}));
				return true;
			}
			return false;
		}

		private IEnumerator StartCameraDevice(string deviceName, bool isFront, System.Action<bool, bool> onCallback)
		{
			yield return ReleaseCameraDevice(false);

			Vector2 size;
			// A target without a RectTransform yields a zero size request.
			GetTargetSize(target, out size);

			webCamTexture = new WebCamTexture(deviceName, Mathf.CeilToInt(size.x), Mathf.CeilToInt(size.y));
			if (SetTexture(webCamTexture))
			{
				webCamTexture.Play();
				waitUpdateCoroutine = StartCoroutine(WaitBufferUpdate(isFront));
				// The callback fires only after the first frame, or after release stops the wait.
				yield return waitUpdateCoroutine;
				onCallback(true, isFront);
			}
			else
			{
				onCallback(false, isFront);
			}
		}

		private IEnumerator WaitBufferUpdate(bool isFront)
		{
			while (webCamTexture != null && !webCamTexture.didUpdateThisFrame)
			{
				yield return new WaitForEndOfFrame();
			}
			waitUpdateCoroutine = null;
			// Release may have destroyed the texture while this was polling.
			if (webCamTexture == null)
			{
				yield break;
			}
			IsBufferUpdated = true;
			SetTargetScale(target
							, webCamTexture.width
							, webCamTexture.height
							, isFront ? 270 : 90
							, isFront);
		}

		private IEnumerator ReleaseCameraDevice(bool isTerminate)
		{
			if (waitUpdateCoroutine != null)
			{
				StopCoroutine(waitUpdateCoroutine);
				waitUpdateCoroutine = null;
			}
			if (webCamTexture != null)
			{
				if (webCamTexture.isPlaying)
				{
					webCamTexture.Stop();
				}
				// On terminate it waits 0.2 s before and after destroying the texture; otherwise
				// it waits one frame each time.
				if (isTerminate)
				{
					yield return new WaitForSeconds(0.2f);
				}
				else
				{
					yield return new WaitForEndOfFrame();
				}
				Destroy(webCamTexture);
				webCamTexture = null;
				if (isTerminate)
				{
					yield return new WaitForSeconds(0.2f);
				}
				else
				{
					yield return new WaitForEndOfFrame();
				}
			}
			if (targetComponent != null)
			{
				var renderer = targetComponent as Renderer;
				if (renderer != null)
				{
					renderer.material.mainTexture = null;
					renderer.material.color = Color.clear;
					renderer.enabled = false;
				}
				else
				{
					var rawImage = targetComponent as RawImage;
					if (rawImage != null)
					{
						rawImage.texture = null;
						rawImage.color = Color.clear;
						rawImage.enabled = false;
					}
				}
				targetComponent = null;
			}
			IsBufferUpdated = false;
		}

		private static string GetDeviceName(bool isFront)
		{
			// WebCamDevice is a struct, so with no match FirstOrDefault yields a default whose
			// name is null, and null is returned.
			var device = WebCamTexture.devices.FirstOrDefault(d => d.isFrontFacing == isFront);
			if (!string.IsNullOrEmpty(device.name))
			{
				return device.name;
			}
			return null;
		}

		private bool SetTexture(Texture texture)
		{
			Component component;
			// Falls back to this component's own GameObject when the target has neither a Renderer
			// nor a RawImage.
			if ((component = SetTexture(target, texture)) != null)
			{
				targetComponent = component;
				return true;
			}
			if ((component = SetTexture(gameObject, texture)) != null)
			{
				targetComponent = component;
				return true;
			}
			return false;
		}

		private static Component SetTexture(GameObject target, Texture texture)
		{
			if(target==null || texture == null)
			{
				return null;
			}
			var renderer = target.GetComponent<Renderer>();
			if (renderer != null)
			{
				renderer.material.mainTexture = texture;
				renderer.material.color = Color.white;
				renderer.enabled = true;
				return renderer;
			}
			var rawImage = target.GetComponent<RawImage>();
			if (rawImage != null)
			{
				rawImage.texture = texture;
				rawImage.color = Color.white;
				rawImage.enabled = true;
				return rawImage;
			}
			return null;
		}

		private static void SetTargetScale(GameObject target, float width, float height, int rotation, bool verticalFlip)
		{
			if (target == null)
			{
				return;
			}
			Vector2 size;
			Transform transform;
			if(!GetTargetSize(target, out size, out transform))
			{
				return;
			}

			bool rotate=false;
			switch (Mathf.Abs(rotation))
			{
				case 90:
				case 270:
					rotate = true;
					break;
			}

			if (rotate)
			{
				Swap(ref width, ref height);
			}

			// Worked example: target 400x300, camera 640x480, rotation 90. After the swap, width
			// is 480 and height is 640. That gives sx 0.833, sy 0.469, so nsx is 1 and nsy is
			// 1.778.
			float sx = size.x / width;
			float sy = size.y / height;

			float nsx, nsy;
			if (sx <= sy)
			{
				nsy = 1f;
				nsx = (sy / sx);
			}
			else
			{
				nsx = 1f;
				nsy = (sx / sy);
			}

			// Continuing the example, the swap gives 1.778 and 1, which times 0.75 and 1.333 gives
			// 1.333 and 1.333.
			if (rotate)
			{
				Swap(ref nsx, ref nsy);

				nsx *= (size.y / size.x);
				nsy *= (size.x / size.y);
			}

			// The mirror goes on the axis that is vertical after rotation: y when rotated, x
			// otherwise.
			if (verticalFlip)
			{
				if (rotate)
				{
					nsy *= -1;
				}
				else
				{
					nsx *= -1;
				}
			}

			transform.localScale = new Vector3(nsx, nsy, 1f);
			// Negated so the positive rotation argument turns the image clockwise about z.
			transform.localRotation = Quaternion.Euler(0f, 0f, -rotation);
		}

		private static void Swap<T>(ref T x, ref T y)
		{
			var x2 = x;
			x = y;
			y = x2;
		}

		private static bool GetTargetSize(GameObject target, out Vector2 size, out Transform transform)
		{
			size = Vector2.zero;
			transform = null;
			if (target == null)
			{
				return false;
			}
			transform = target.transform;

			var rectTransform = target.GetComponent<RectTransform>();
			if (rectTransform != null)
			{
				// Scale and rotation are reset while reading the rect and then restored, so the
				// size is read under an identity local transform.
				var scale = rectTransform.localScale;
				var rotation = rectTransform.localRotation;
				rectTransform.localScale = Vector3.one;
				rectTransform.localRotation = Quaternion.identity;
				size.x = rectTransform.rect.width;
				size.y = rectTransform.rect.height;
				rectTransform.localScale = scale;
				rectTransform.localRotation = rotation;
				transform = rectTransform;
			}
			return true;
		}

		private static bool GetTargetSize(GameObject target, out Vector2 size)
		{
			Transform transform;
			return GetTargetSize(target, out size, out transform);
		}
	}
}
