using System.Collections;
using System.Collections.Generic;

namespace Assets.Scripts.Application.MemorialPhoto
{
	using Cri;
	using Dialog;
	using AsyncLoading;
	using DesignPattern;
	using PhotoAlbum;
	using UI;
	using UniRx;
	using UnityEngine;
	using Interactions;

	public class SceneController : MonoBehaviour, MemorialPhotoManager.ISceneProcessor
	{
		[SerializeField] private CameraController cameraController;
		[SerializeField] private GameObject modelPrefab;
		[SerializeField] private RectTransform modelPlace;
		[SerializeField] private Camera targetCamera;
		[SerializeField] private FrameController frameController;
		[SerializeField] private UI.Flash flash;
		[SerializeField] private UnityEngine.UI.RawImage snapshotPreview;
		[SerializeField] private PhotoAlbum.PhotoAlbum.Format snapshotFormat;
		/// <summary>
		/// Passed unchanged to PhotoAlbum.Save as the quality argument; the 1 to 100 range is
		/// enforced only by the inspector attribute.
		/// </summary>
		[SerializeField, Range(1, 100)] private int snapshotQuality = 75;
		[SerializeField] private string photoFileNamePrefix;
		[SerializeField] private ModelController currentController;
		[SerializeField] private Assets.Scripts.Application.UI.UIButton	photoShotButton;
		[SerializeField] private Assets.Scripts.Application.UI.UIButton	changeFrontButton;
		[SerializeField] private Assets.Scripts.Application.UI.UIButton	backButton;
		[SerializeField] private RectTransform frame;
		[SerializeField] private RectTransform webcameraRectTransform;
		[SerializeField] private RectTransform uiRectTransform;
		[SerializeField] private RectTransform logoTrecTransform;
		[SerializeField] private RectTransform coptyrightTrecTransform;
		/// <summary>
		/// Indexed by character slot (0 or 1); a slot beyond the list's count falls back to
		/// Vector3.zero, and only the x value is later multiplied by scale.
		/// </summary>
		[SerializeField] private List<Vector3> InitModelPositions;

		/// <summary>
		/// Searches the scene when no controller is assigned; if none is found the field stays null
		/// and the search repeats on every access.
		/// </summary>
		public CameraController CameraController { get { return cameraController ?? (cameraController = FindObjectOfType<CameraController>()); } }
		public Camera TargetCamera { get { return targetCamera; } }
		public FrameController FrameController { get { return frameController; } }
		public Flash Flash { get { return flash; } }
		public UnityEngine.UI.RawImage SnapshotPreview { get { return snapshotPreview; } }
		public PhotoAlbum.PhotoAlbum.Format SnapshotFormat { get { return snapshotFormat; } }
		public int SnapshotQuality { get { return snapshotQuality; } }
		public string PhotoFileNamePrefix { get { return photoFileNamePrefix; } }
		public ModelController CurrentController 
		{
			get { return currentController; }
			set
			{
				if(currentController == value) return;
				currentController = value;
			}
		}
		public Assets.Scripts.Application.UI.UIButton PhotoShotButton { get{ return this.photoShotButton; } }
		public Assets.Scripts.Application.UI.UIButton ChangeFrontButton { get{ return this.changeFrontButton; } }
		public Assets.Scripts.Application.UI.UIButton BackButton { get{ return this.backButton; } }
		public float Scale{ get{ return scale; } }

		/// <summary>
		/// Stays 1 until OnInitialize runs, and also stays 1 if either the webcam or the UI rect is
		/// unassigned.
		/// </summary>
		private float scale = 1.0f;

		private void Awake()
		{
			// Registers with the value 30; the manager then calls OnInitialize and OnTerminate
			// through the ISceneProcessor interface.
			Singleton<MemorialPhotoManager>.Instance.AddSceneProcessor(this, 30);
			var softResetManager = Singleton<SoftResetManager>.Instance;
			// Ensures a soft reset turns multi-touch off, just as OnTerminate does.
			softResetManager.OnExecSoftResetCallBack += SoftReset;
		}

		public IEnumerator OnInitialize()
		{
			// Each subscription is tied to this component by AddTo, so it is disposed when the
			// component is destroyed.
			PhotoShotButton.OnClickAsObservable().Subscribe(_ => 
				{
					Singleton<Sound>.Instance.Play( new Sound.PlayInfoSe( 78 ), false );
					TakeSnapshot();
				}
				).AddTo(this);

			ChangeFrontButton.OnClickAsObservable().Subscribe(_ => 
				{
					CameraController.SwitchCameraFront();
				}
				).AddTo(this);



			BackButton.OnClickAsObservable().Subscribe(_ => 
				{
					SceneEnd();
				}
				).AddTo(this);

			// The back key ends the scene the same way the back button does.
			Interactions.BackKeyEvent.AsInterface().PushEventListenerOnBackKeyClicked( ()=>
				{
					SceneEnd();
				}).AddTo(this);

			//controllerを見てここのカメラの前後を決める
			if(CameraController != null)
			{
				// The front camera is forced on every time, before the camera starts.
				CameraController.IsFront = true;
				CameraController.StartCamera();
			}

			// 模型プレハブ登録
			if(modelPrefab != null)
			{
				// Registered under the prefab's name, which AddModel later passes to
				// CreateFromCache; the two names must match.
				DigitalRuby.Pooling.SpawningPool.AddPrefab(modelPrefab.name, modelPrefab);
			}

			if( webcameraRectTransform != null &&  uiRectTransform != null )
			{
				// Example: a webcam rect 1080 wide inside a UI rect 720 wide gives a scale of 1.5.
				this.scale = webcameraRectTransform.rect.width / uiRectTransform.rect.width; 
			}
			
			if( logoTrecTransform != null )
			{
				//スケール代入
				logoTrecTransform.localScale = new Vector3 ( this.scale, this.scale , 1);

				//座標の処理
				var anchoredPosition = this.logoTrecTransform.anchoredPosition;
				// Only y is scaled and x is kept, e.g. y = -40 at scale 1.5 becomes -60.
				this.logoTrecTransform.anchoredPosition = new Vector2( anchoredPosition.x , anchoredPosition.y * scale );
			}

			if( coptyrightTrecTransform != null )
			{
				coptyrightTrecTransform.localScale = new Vector3 ( this.scale, this.scale , 1);
			}

			// 初回チュートリアル
			var memorialFistPopupKey = LocalSaveData.KeyMemorialPhotoPopup;
			if (!Singleton<LocalSaveData>.Instance.IsExistSaveData(memorialFistPopupKey))
			{
				// The key is written before the dialog is created, so the popup appears only while
				// the key is absent from the saved data.
				Singleton<LocalSaveData>.Instance.SetSaveData(memorialFistPopupKey, "1");
				var dialog = DialogManager.CreateOkDialog
				(
					"Member/LabelMemorialPhoto",
					"Dialog/LabelMemorialPhotoFirstPopup",
					"Dialog/LabelOkButton",
					null, 
					true,
					Assets.Scripts.Application.UI.InteractableMask.Default
				);
				// Back-key events are redirected to the dialog, and the redirection is released
				// together with this component.
				BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
			}

			Input.multiTouchEnabled = true;

			var memorial = Singleton<MemorialPhotoManager>.Instance.MemorialPhoto;
			// Without a memorial record, no models or frame are created and the coroutine ends
			// after the UI setup.
			if (memorial == null) yield break;

			// A zero id means an empty slot and is skipped, but i still advances, so positions and
			// render order stay tied to the slot. Example: character1 = 0 and character2 = 5
			// create a single model with InitModelPositions[1] and renderOrder 1.
			var ids = new List<long> { memorial.character1, memorial.character2 };
			for (var i = 0; i < ids.Count; ++i)
			{
				var resourceId = ids[i];
				if (resourceId == 0) continue;

				var pos = Vector3.zero;
				if (i < InitModelPositions.Count)
				{
					pos = InitModelPositions[i];
				}

				pos.x = pos.x * this.scale;

				var controller = AddModel(resourceId, pos, this.scale ,i);
				if (controller == null) continue;

				// The first model that is created successfully becomes the current controller.
				if (CurrentController == null) CurrentController = controller;

				// Waits one frame between spawns.
				yield return YieldCache.WaitForEndOfFrame;
			}

			// フレーム調整
			if (frame != null)
			{		
				// The frame container is hidden when the frame id is 0.
				frame.gameObject.SetActive(memorial.frame != 0);
				if (memorial.frame != 0)
				{
					// The id string is used both as the asset bundle name and as the asset name in
					// the request and the lookup.
					var resIdStr = memorial.frame.ToString();

					//フレームをダウンロード
					SingletonBehaviour<AsyncLoadingManager>.Instance.Request
					(
						70100,
						AsyncLoadingManager.Category.AssetBundle,
						resIdStr,
						resIdStr,
						default(AsyncLoadingManager.Option),
						null,
						null,
						false
					);

					Object asset;
					// Polls every frame until the loader returns data, so this coroutine does not
					// finish before the frame asset is available.
					while( (asset = SingletonBehaviour<AsyncLoadingManager>.Instance.GetData
					<Object>
					( 
						resIdStr, 
						resIdStr
					)) == null )
					{
						yield return null;
					}

					// Assets that are not GameObjects are ignored and no frame is attached.
					if( asset is GameObject )
					{
						var frameBase = asset as GameObject;
						var frameObj = Instantiate( frameBase ) as GameObject;
						var trs = frameObj.GetComponent<RectTransform>();
						trs.anchoredPosition = Vector2.zero;

						// With worldPositionStays set to false, the zeroed anchored position is
						// kept relative to the frame; scale and rotation are then reset
						// explicitly.
						trs.SetParent( frame, false );
						trs.localScale = Vector3.one;
						trs.localRotation = Quaternion.identity;
						frameObj.SetActive( true );
					}
				}
			}
		}

		public IEnumerator OnTerminate()
		{
			SoftReset();

			yield break;
		}

		public void SoftReset()
		{
			Input.multiTouchEnabled = false;
		}

		/// <summary>
		/// Returns null when the id is 0, when modelPlace is missing or when the pool yields
		/// nothing; otherwise it initializes the pooled instance's ModelController with this scene,
		/// the position, scale, parent and render order.
		/// </summary>
		public ModelController AddModel( long resourceId, Vector3 position, float scale ,int renderOrder )
		{
			if(resourceId == 0)
			{
				Debug.LogFormat("no resource {0}", resourceId);
				return null;
			}
			if(modelPlace == null) return null;
			var instance = DigitalRuby.Pooling.SpawningPool.CreateFromCache( modelPrefab.name );
			if(instance == null)
			{
				Debug.LogFormat("no spawningpool");
				return null;
			}
			var controller = instance.GetComponent<ModelController>();
			controller.Initialize(this, resourceId, position, scale , modelPlace ,renderOrder);
			return controller;
		}

		public void SceneEnd()
		{
			// Only sets the manager's IsEnd flag; ending the scene itself is left to the manager.
			Singleton<MemorialPhotoManager>.Instance.IsEnd = true;
		}

		/// <summary>
		/// スクリーンショットをとる
		/// </summary>
		public void TakeSnapshot()
		{
			// Without a frame controller, a shot request does nothing.
			if(FrameController == null) return;

			FrameController.CreateTexture(snapshot =>
			{
				if(SnapshotPreview != null)
				{
					// The preview stays visible until the flash finishes; when no Flash is
					// assigned it is never hidden here.
					SnapshotPreview.texture = snapshot;
					SnapshotPreview.enabled = true;
				}

				if(Flash != null)
				{
					// The shutter sound plays only together with the flash.
					PhotoAlbum.PhotoAlbum.PlayShutterSound();

					Flash.Play(() =>
						{
							if(SnapshotPreview != null)
							{
								SnapshotPreview.enabled = false;
								SnapshotPreview.texture = null;
							}
						});
				}
				
				// コールバックで帰ってくるのでMonoBehaviourを継承して手動でコルーチン起動
				StartCoroutine(
					PhotoAlbum.PhotoAlbum.Save(
						snapshot, 
						string.Format(
							"{0}{1}", 
							string.IsNullOrEmpty(PhotoFileNamePrefix) ? string.Empty : PhotoFileNamePrefix ,
							System.DateTime.Now.ToString("yyyyMMdd_HHmmssff")),
						SnapshotFormat,
						SnapshotQuality,
						(succeed) =>
						{
							// Both dialogs share the title and the OK label and differ only in the
							// success or failure message.
							ConfirmationDialog dialog;
							if(succeed)
							{
								dialog = DialogManager.CreateOkDialog
								(
									"Label_DM_ArVisit",
									"Dialog/LabelMemorialPhotoSuccess",
									"Dialog/LabelOkButton",
									null, 
									true,
									Assets.Scripts.Application.UI.InteractableMask.Default
								);
							}
							else
							{
								dialog = DialogManager.CreateOkDialog
								(
									"Label_DM_ArVisit",
									"Dialog/LabelMemorialPhotoFail",
									"Dialog/LabelOkButton",
									null, 
									true,
									Assets.Scripts.Application.UI.InteractableMask.Default
								);
							}
							BackKeyEvent.AsInterface().RedirectTo(dialog).AddTo(this);
						}
				)
				);

			});
		}


	}
}
