/*
 * Builds and drives a member thumbnail UI element. MemberThumbnailCreator loads a shared prefab
 * through PrefabLoader, instantiates it under a parent, and injects a texture loader and a name
 * repository into the MemberThumbnail component. MemberThumbnail holds the member id, the
 * texture-space state and the loader as reactive state. Whenever these change, it cancels any
 * pending load and frees the previously held texture handle. When space is allocated and the id is
 * non-zero, it then starts a new load. PrefabLoader caches one ReplaySubject, so repeated requests
 * share a single asset-bundle load, and a failed prefab load or missing component yields a no-op
 * thumbnail instead of null.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.Menu.Oshiselect;
using Assets.Scripts.Application.UI;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Application.Menu.Icon.MemberThumbnails
{
	/// <summary>
	/// メンバーサムネイル。
	/// </summary>
	public class MemberThumbnail : MonoBehaviour, IMemberThumbnail
	{
		/// <summary>
		/// テクスチャ表示領域の状態。
		/// </summary>
		private enum TextureSpaceStates
		{
			NotAllocated = 0,
			Allocated = 1,
		}

		[SerializeField]
		private RawImage image;

		[SerializeField]
		private Text memberName;

		[SerializeField]
		private SwitchableDearPointDisplay dearPointsDisplay;

		[SerializeField]
		private UINumberText numberOfContents;

		[SerializeField]
		private Image oshiIcon;

		[SerializeField]
		private Image selectionIcon;

		[SerializeField]
		private Image newIcon;

		[SerializeField]
		private RectTransform loadingIconContainer;

		[SerializeField]
		private UIButton clickListener;

		private GameObject loadingIcon;

		/// <summary>
		/// An id of 0 means no member: RefreshMemberImage then releases any held texture instead of
		/// loading one.
		/// </summary>
		private readonly LongReactiveProperty memberId = new LongReactiveProperty(0);

		/// <summary>
		/// Starts as NotAllocated, so no texture is loaded until AllocateTextureSpace is called.
		/// </summary>
		private readonly ReactiveProperty<TextureSpaceStates> textureSpaceState = new OptimizedReactiveProperty<TextureSpaceStates>((x, y) => x == y, x => x.GetHashCode(), TextureSpaceStates.NotAllocated);

		private readonly Subject<Unit> onClicked = new Subject<Unit>();

		/// <summary>
		/// Stays null until UseTextureLoader is called; the image pipeline in Awake filters out
		/// null, so nothing loads before a loader is injected.
		/// </summary>
		private readonly ReactiveProperty<IMemberThumbnailTextureLoader> textureLoader = new ReactiveProperty<IMemberThumbnailTextureLoader>();

		/// <summary>
		/// Returns an empty name for every id until UseMemberMasterRepository replaces it, so
		/// RefreshMemberName works before injection.
		/// </summary>
		private IMemberMasterRepository memberMasterRepository = new FakeMemberMasterRepository();

		private readonly NumberFormatter numberOfContentsFormatter = new NumberFormatter(9999);

		/// <summary>
		/// Handle of the texture currently owned by this thumbnail, Guid.Empty when none; it is
		/// released through the loader before being replaced and on destroy.
		/// </summary>
		private Guid currentMemberTextureHandle = Guid.Empty;

		/// <summary>
		/// Subscription of the in-flight texture load; disposing it stops a late result for an
		/// earlier member from being written into the image.
		/// </summary>
		private IDisposable taskForLoadTexture;

		private void Awake()
		{
			// onClicked is tied to this object's lifetime, and every click plays a sound effect
			// through this subscription.
			onClicked.AddTo(this);
			onClicked.Subscribe(_ =>
			{
				Singleton<Sound>.Instance.PlayInBuildSE(0);
			}).AddTo(this);

			memberId.AddTo(this);
			textureSpaceState.AddTo(this);

			// Combines the member id, the texture-space state and non-null loaders, and rebuilds
			// the image on each emission.
			memberId.Select(x => new MemberId(x)).Mix(textureSpaceState, textureLoader.Where(x => x != null), default(MemberId), TextureSpaceStates.NotAllocated, null, true).Subscribe(
				x =>
				{
					// The previous load is cancelled first, so two loads cannot both set the
					// texture.
					if (taskForLoadTexture != null)
					{
						taskForLoadTexture.Dispose();
						taskForLoadTexture = null;
					}

					// The handle is passed by ref so RefreshMemberImage can release the old one
					// and store the new one directly in this field.
					taskForLoadTexture = RefreshMemberImage(loadingIcon, image, x.Item1, x.Item2, x.Item3, ref currentMemberTextureHandle).AddTo(this);
				}).AddTo(this);

			// The name is looked up synchronously on each id change; replacing the repository
			// later does not refresh a name that is already shown.
			memberId.Subscribe(_ =>
			{
				RefreshMemberName();
			}).AddTo(this);

			// loadingIcon has not been created yet at this point, so only the image is hidden
			// here.
			HideMemberImage(image, loadingIcon);
			SetMemberName(string.Empty);
			HideOshiIcon();
			HideSelectionIcon();

			if (loadingIconContainer != null)
			{
				loadingIcon = LoadingIcon.CreateLoadingIcon(loadingIconContainer, Vector3.zero);
			}

			//クリック判定先の設定は必ず必要
			if (clickListener != null)
			{
				// The listener is disposed with this object, and its clicks are forwarded into
				// onClicked, which ObserveClicked exposes.
				new ButtonEventListener(clickListener).AddTo(this).ObserveClicked()
				                                      .Subscribe(_ =>
				                                      {
					                                      onClicked.OnNext(Unit.Default);
				                                      })
				                                      .AddTo(this);
			}
			else
			{
				Debug.LogWarning("click-listener is not set.");
			}
		}

		/// <summary>
		/// Releases the owned texture when the object is destroyed; the loader is checked because
		/// it may never have been injected.
		/// </summary>
		private void OnDestroy()
		{
			//テクスチャの開放
			if (currentMemberTextureHandle != Guid.Empty)
			{
				if (textureLoader.Value != null)
				{
					textureLoader.Value.Free(currentMemberTextureHandle);
				}

				currentMemberTextureHandle = Guid.Empty;
			}
		}

		/// <summary>
		/// Shows the image and turns the loading indicator off, while HideMemberImage below does
		/// the reverse; both accept null components.
		/// </summary>
		private static void ShowMemberImage(RawImage image, GameObject loadingIcon)
		{
			if (image != null)
			{
				image.enabled = true;
			}

			if (loadingIcon != null)
			{
				loadingIcon.SetActive(false);
			}
		}

		private static void HideMemberImage(RawImage image, GameObject loadingIcon)
		{
			if (image != null)
			{
				image.enabled = false;
			}

			if (loadingIcon != null)
			{
				loadingIcon.SetActive(true);
			}
		}

		/// <summary>
		/// Clears the texture and shows the loading icon, then either starts a load or releases the
		/// held handle. With Allocated and id 42, the old handle is freed, LoadAsync returns a new
		/// handle, and the returned subscription sets the texture and shows it when it arrives.
		/// With NotAllocated, or Allocated with id 0, the old handle is freed and reset to
		/// Guid.Empty, an empty disposable is returned, and the loading icon stays visible.
		/// </summary>
		[NotNull]
		private static IDisposable RefreshMemberImage(GameObject loadingIcon, RawImage image, MemberId memberId, TextureSpaceStates textureSpaceState, IMemberThumbnailTextureLoader textureLoader, ref Guid currentMemberTextureHandle)
		{
			if (textureLoader == null)
			{
				throw new ArgumentNullException("textureLoader");
			}

			SetMemberTexture(image, null);

			HideMemberImage(image, loadingIcon);

			if (textureSpaceState == TextureSpaceStates.Allocated)
			{
				//メンバーIDが設定されているか
				if (memberId.Value != 0)
				{
					//旧ハンドルはあるか
					if (currentMemberTextureHandle != Guid.Empty)
					{
						// The previous texture is released before the new load is requested.
						textureLoader.Free(currentMemberTextureHandle);
					}

					IObservable<Texture2D> loading;
					try
					{
						// The new handle is assigned through the out parameter when LoadAsync
						// returns, before the texture itself arrives.
						loading = textureLoader.LoadAsync(memberId, out currentMemberTextureHandle);
					}
					catch
					{
						//IDの取得に失敗する可能性があるので持っているハンドルは無効化しておく
						//IDの取得に失敗する理由：ローダーにメモリーが足りないなどで失敗する場合
						currentMemberTextureHandle = Guid.Empty;
						throw;
					}

					// The image becomes visible only when a texture is emitted; disposing the
					// returned subscription prevents that.
					return loading.SubscribeWithState2(image, loadingIcon, (x, _image, _loadingIcon) =>
					              {
						              SetMemberTexture(_image, x);
						              ShowMemberImage(_image, _loadingIcon);
					              });
				}
			}

			//旧ハンドルはあるか
			if( currentMemberTextureHandle != Guid.Empty )
			{
				textureLoader.Free( currentMemberTextureHandle );

				//使用済みのハンドルを無効にする
				currentMemberTextureHandle = Guid.Empty;
			}


			return Disposable.Empty;
		}

		private static void SetMemberTexture(RawImage image, Texture2D texture)
		{
			if (image != null)
			{
				image.texture = texture;
			}
		}

		private void RefreshMemberName()
		{
			SetMemberName(memberMasterRepository.GetNameSync(memberId.Value));
		}

		private void SetMemberName(string value)
		{
			if (memberName != null)
			{
				memberName.text = value;
			}
		}

		/// <summary>
		/// テクスチャのローダーを使用する。
		/// </summary>
		public void UseTextureLoader(IMemberThumbnailTextureLoader textureLoader)
		{
			if (textureLoader == null)
			{
				throw new ArgumentNullException("textureLoader");
			}

			this.textureLoader.Value = textureLoader;
		}

		/// <summary>
		/// メンバーマスターリポジトリーを使用する。
		/// </summary>
		public void UseMemberMasterRepository(IMemberMasterRepository memberMasterRepository)
		{
			if (memberMasterRepository == null)
			{
				throw new ArgumentNullException("memberMasterRepository");
			}

			this.memberMasterRepository = memberMasterRepository;
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// メンバーIDを設定する。
		/// </summary>
		public void SetMemberId(long value)
		{
			memberId.Value = value;
		}

		/// <summary>
		/// ディアポイント(総合ポイント)を設定する。
		/// </summary>
		public void SetDearPointOfTotal(long value)
		{
			if (dearPointsDisplay != null)
			{
				dearPointsDisplay.SetTotalDearPoint(value);
			}
		}

		/// <summary>
		/// ディアポイント(今期合計)を設定する。
		/// </summary>
		public void SetDearPointOfCurrentSeason(long value)
		{
			if (dearPointsDisplay != null)
			{
				dearPointsDisplay.SetCurrentSeasonDearPoint(value);
			}
		}

		/// <summary>
		/// ディアポイント表示を<see cref="IMemberThumbnail.SetDearPointOfTotal"/>の値に切り替える。
		/// </summary>
		public void ShowDearPointOfTotal()
		{
			if (dearPointsDisplay != null)
			{
				dearPointsDisplay.ShowTotalDearPoint();
			}
		}

		/// <summary>
		/// ディアポイント表示を<see cref="IMemberThumbnail.SetDearPointOfCurrentSeason"/>の値に切り替える。
		/// </summary>
		public void ShowDearPointOfCurrentSeason()
		{
			if (dearPointsDisplay != null)
			{
				dearPointsDisplay.ShowCurrentSeasonDearPoint();
			}
		}

		/// <summary>
		/// コンテンツ数を設定する。
		/// </summary>
		/// <param name="value"></param>
		public void SetNumberOfContents(long value)
		{
			if (numberOfContents != null)
			{
				numberOfContents.SetText(numberOfContentsFormatter.Format(value));
			}
		}

		/// <summary>
		/// 推しアイコンを表示する。
		/// </summary>
		public void ShowOshiIcon()
		{
			if (oshiIcon != null)
			{
				oshiIcon.enabled = true;
			}
		}

		/// <summary>
		/// 推しアイコンを非表示にする。
		/// </summary>
		public void HideOshiIcon()
		{
			if (oshiIcon != null)
			{
				oshiIcon.enabled = false;
			}
		}

		/// <summary>
		/// 選択アイコンを表示する。
		/// </summary>
		public void ShowSelectionIcon()
		{
			if (selectionIcon != null)
			{
				selectionIcon.enabled = true;
			}
		}

		/// <summary>
		/// 選択アイコンを非表示にする。
		/// </summary>
		public void HideSelectionIcon()
		{
			if (selectionIcon != null)
			{
				selectionIcon.enabled = false;
			}
		}

		/// <summary>
		/// NEWアイコンを表示する。
		/// </summary>
		public void ShowNewIcon()
		{
			if (newIcon != null)
			{
				newIcon.enabled = true;
			}
		}

		/// <summary>
		/// NEWアイコンを非表示にする。
		/// </summary>
		public void HideNewIcon()
		{
			if (newIcon != null)
			{
				newIcon.enabled = false;
			}
		}

		/// <summary>
		/// テクスチャ表示領域を確保する。
		/// </summary>
		public void AllocateTextureSpace()
		{
			// Lets the pipeline load the current member's texture, provided the id is non-zero and
			// a loader is set.
			textureSpaceState.Value = TextureSpaceStates.Allocated;
		}

		/// <summary>
		/// テクスチャ表示領域を開放する。
		/// </summary>
		public void FreeTextureSpace()
		{
			// Through the pipeline, this releases the held texture handle and leaves the loading
			// icon showing.
			textureSpaceState.Value = TextureSpaceStates.NotAllocated;
		}

		/// <summary>
		/// 選択によるクリック検知を監視する。
		/// </summary>
		public IObservable<Unit> ObserveClicked()
		{
			// Emits once per click on the click listener; it is the same subject whose
			// subscription plays the click sound.
			return onClicked;
		}

		/// <summary>
		/// メンバーマスターリポジトリーの偽物。
		/// </summary>
		private class FakeMemberMasterRepository : IMemberMasterRepository
		{
			/// <summary>
			/// Returns an empty name for every id, either directly or through GetNameAsync as a
			/// single-value observable.
			/// </summary>
			public string GetNameSync(long memberId)
			{
				return string.Empty;
			}

			public IObservable<string> GetNameAsync(long memberId)
			{
				return Observable.Return(GetNameSync(memberId));
			}
		}
	}

	/// <summary>
	/// メンバーサムネイルクリエイター。
	/// </summary>
	public class MemberThumbnailCreator : IMemberThumbnailCreator
	{
		private readonly IPrefabLoader prefabLoader;

		private readonly IMemberThumbnailTextureLoader textureLoader;

		private readonly IMemberMasterRepository memberMasterRepository;

		/// <summary>
		/// All three dependencies are required, and each is handed to every thumbnail this creator
		/// instantiates.
		/// </summary>
		public MemberThumbnailCreator(IPrefabLoader prefabLoader, IMemberThumbnailTextureLoader textureLoader, IMemberMasterRepository memberMasterRepository)
		{
			if (prefabLoader == null)
			{
				throw new ArgumentNullException("prefabLoader");
			}

			if (textureLoader == null)
			{
				throw new ArgumentNullException("textureLoader");
			}

			if (memberMasterRepository == null)
			{
				throw new ArgumentNullException("memberMasterRepository");
			}

			this.prefabLoader = prefabLoader;
			this.textureLoader = textureLoader;
			this.memberMasterRepository = memberMasterRepository;
		}

		/// <summary>
		/// Waits for the shared prefab, instantiates it under parentTransform, anchors it top-left
		/// at zero offset, and injects the loader and repository. It never yields null: a missing
		/// prefab or component logs an error and produces a no-op thumbnail.
		/// </summary>
		public IObservable<IMemberThumbnail> CreateAsync(RectTransform parentTransform)
		{
			if (parentTransform == null)
			{
				throw new ArgumentNullException("parentTransform");
			}

			return prefabLoader.LoadAsync().Select(prefab =>
			{
				if (prefab == null)
				{
					Debug.LogError("Failed to load prefab.");
					return (IMemberThumbnail)new FakeMemberThumbnail();
				}

				//プレハブから生成
				var @object = Object.Instantiate<GameObject>(prefab, parentTransform);
				@object.SetActive(true);

				//左上に寄せておく
				var rectTransform = @object.GetComponent<RectTransform>();
				// Anchors and pivot at (0, 1) place the thumbnail's top-left corner at the
				// parent's top-left, so anchoredPosition becomes an offset from that corner.
				rectTransform.anchorMin = new Vector2(0.0f, 1.0f);
				rectTransform.anchorMax = new Vector2(0.0f, 1.0f);
				rectTransform.pivot = new Vector2(0.0f, 1.0f);
				rectTransform.anchoredPosition = Vector2.zero;

				IMemberThumbnail memberThumbnail = @object.GetComponent<MemberThumbnail>();

				//万が一取得失敗したときは破棄する
				if (memberThumbnail == null)
				{
					Debug.LogError(string.Format("Component <{0}> is not found.", typeof(MemberThumbnail).Name));
					// DestroyImmediate removes the instance in the same frame, so no half-set-up
					// object stays under the parent.
					Object.DestroyImmediate(@object);
					return new FakeMemberThumbnail();
				}

				memberThumbnail.UseTextureLoader(textureLoader);
				memberThumbnail.UseMemberMasterRepository(memberMasterRepository);

				return memberThumbnail;
			});
		}

		/// <summary>
		/// メンバーサムネイルの偽物。
		/// </summary>
		private class FakeMemberThumbnail : IMemberThumbnail
		{
			/// <summary>
			/// Every member ignores its input and ObserveClicked never emits, so callers can use a
			/// failed creation without null checks.
			/// </summary>
			public void UseTextureLoader(IMemberThumbnailTextureLoader textureLoader)
			{
			}

			public void UseMemberMasterRepository(IMemberMasterRepository memberMasterRepository)
			{
			}

			public void Show()
			{
			}

			public void Hide()
			{
			}

			public void SetMemberId(long value)
			{
			}

			public void SetDearPointOfTotal(long value)
			{
			}

			public void SetDearPointOfCurrentSeason(long value)
			{
			}

			public void ShowDearPointOfTotal()
			{
			}

			public void ShowDearPointOfCurrentSeason()
			{
			}

			public void SetNumberOfContents(long value)
			{
			}

			public void ShowOshiIcon()
			{
			}

			public void HideOshiIcon()
			{
			}

			public void ShowSelectionIcon()
			{
			}

			public void HideSelectionIcon()
			{
			}

			public void ShowNewIcon()
			{
			}

			public void HideNewIcon()
			{
			}

			public void AllocateTextureSpace()
			{
			}

			public void FreeTextureSpace()
			{
			}

			public IObservable<Unit> ObserveClicked()
			{
				return Observable.Never<Unit>();
			}
		}
	}

	/// <summary>
	/// プレハブローダー。
	/// </summary>
	public class PrefabLoader : IPrefabLoader, IDisposable
	{
		private const string AssetBundleFileName = "thumbnailmember";

		//多重リクエスト集約化対応。
		private ReplaySubject<GameObject> subject;


		/// <summary>
		/// Owns the subject and the load subscription; once disposed, LoadAsync returns a stream
		/// that never emits.
		/// </summary>
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
		
		
		/// <summary>
		/// The first call starts one load and caches a ReplaySubject. Every later call returns that
		/// subject, so all callers get the same prefab, or the same error, even after the load has
		/// finished.
		/// </summary>
		public IObservable<GameObject> LoadAsync()
		{
			if (compositeDisposable.IsDisposed)
			{
				return Observable.Never<GameObject>();
			}

			//多重リクエスト集約化対応。

			//過去にリクエストしていたら、そのインスタンスを使いまわす。

			if (subject != null)
			{
				return subject;
			}

			//新規に作成。
			//ここから先は絶対に終了通知を出すこと
			subject = new ReplaySubject<GameObject>()
				.AddTo(this.compositeDisposable);

			// A one-element array carries the result out of the coroutine, because iterator
			// methods cannot have out or ref parameters.
			var loadedPrefab = new GameObject[1];
			
			Observable.FromCoroutine(() => LoadAsyncCoroutineBefore( loadedPrefab ))
					  .ObserveOnMainThread()
					  .Select( _ => loadedPrefab[0])
					  .CatchIgnore((Exception e) =>
					  {
						  // Errors from the coroutine are forwarded to the subject rather than
						  // swallowed, so waiting callers receive OnError.
						  subject.OnError(e);
					  })
					  .SubscribeWithState(subject, (x, s) =>
					  {
						  // One value followed by completion, which the ReplaySubject replays to
						  // late subscribers.
						  s.OnNext(x);
						  s.OnCompleted();
					  })
					  .AddTo(this.compositeDisposable);
			
			// subject is set by now, so this call returns it.
			return LoadAsync();	//呼び出してreturn
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}
		
		
		/// <summary>
		/// Arguments are checked in this plain method because checks inside an iterator run only
		/// when the coroutine is first advanced.
		/// </summary>
		private static IEnumerator LoadAsyncCoroutineBefore( GameObject[] resultHolder )
		{
			//引数のチェック
			if( resultHolder == null ) { throw new ArgumentNullException(nameof(resultHolder)); }
			if( resultHolder.Length != 1 )
			{
				throw new ArgumentException();
			}

			//実行処理
			return LoadAsyncCoroutine( resultHolder );
		}
		
		private static IEnumerator LoadAsyncCoroutine( GameObject[] resultHolder )
		{
			//ウィンドウ表示と重なると遅延するので、１フレーム遅らせる
			yield return new WaitForEndOfFrame();
			
			//読み込みたいデータのパスの取得
			MenuResourceManager.Instance.Initialize();
			// The path is read only after the common resource load has finished.
			yield return MenuResourceManager.Instance.LoadCommonResource();
			var dataPath = MenuResourceManager.Instance.CommonResourcePath;
			if (dataPath == null)
			{
				throw new Exception("data-path is not set.");
			}

			//常駐リソースのロード
			if (!AsyncLoadingManager.Instance.IsExistResidentLoadedData(dataPath, AssetBundleFileName))
			{
				// Requests the bundle as resident and then polls once per frame until it is
				// present; no request is made if it is already resident.
				AsyncLoadingManager.Instance.Request(int.MinValue, AsyncLoadingManager.Category.AssetBundle, dataPath, AssetBundleFileName, AsyncLoadingManager.Option.Resident);

				//ロード完了まで待機
				do
				{
					yield return null;
				}
				while (!AsyncLoadingManager.Instance.IsExistResidentLoadedData(dataPath, AssetBundleFileName));
			}

			//メンバーサムネイルプレハブの取得
			var loadedPrefab = AsyncLoadingManager.Instance.GetDataResident<GameObject>(dataPath, AssetBundleFileName);
			if (loadedPrefab == null)
			{
				throw new Exception(string.Format("Failed to load \"{0}/{1}\".", dataPath, AssetBundleFileName));
			}

			// Written only on success; any exception above reaches the subject through the error
			// handler in LoadAsync.
			resultHolder[ 0 ] = loadedPrefab;
		}
	}
}
