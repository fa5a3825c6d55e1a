/*
 * Loads and holds shared menu resources through the AsyncLoadingManager singleton: the common menu
 * prefab instance, a set of common prefab originals kept resident, two instantiated common
 * objects, the UI and puzzle atlases, the home background and character textures, and
 * per-active-unit thumbnail textures and chibi character templates. Initialize must run first,
 * because it sets CommonResourcePath, which every common load uses. It also appends SoftReset to
 * the soft reset callbacks and subscribes to user and unit data updates that prune the active unit
 * caches. LoadCommonResource then loads the menu and each item in sequence, and SoftReset destroys
 * or clears them again. TextureResourceCounter wraps a TextureResource with a reference count
 * whose load and unload both go through this manager.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.ChibiCharacter;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using DigitalRuby.Pooling;
using Dorvatro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using Assets.Scripts.Application.ResourceFile;

namespace Assets.Scripts.Application.Menu
{
	public class MenuResourceManager : SingletonBehaviour<MenuResourceManager>
	{
		/// <summary>
		/// Chooses which name GetActiveUnitFileNameList builds for each card of the active unit:
		/// the thumbnail card file name or the chibi character file name.
		/// </summary>
		public enum ActiviUnitCachFileType
		{
			Thumbnail,
			ChibiCharcter
		}

		/// <summary>
		/// Describes one texture request and holds its result. Loading is set true once
		/// LoadRequestTextureResource or IsLoadingTexData has fetched the data, so it marks a
		/// finished load rather than one in progress, and UnloadTexResource sets it back to false.
		/// </summary>
		public class TextureResource
		{
			public string FileName;

			public string AssetBundleName;

			public Texture2D Texture;

			public bool Loading;

			/// <summary>
			/// Cache level passed to the AsyncLoadingManager request; UnloadTexResource also uses
			/// it to clear non-resident data.
			/// </summary>
			public int CacheLevel;

			public AsyncLoading.AsyncLoadingManager.Option Option;

			public TextureResource()
			{
				FileName = string.Empty;
				AssetBundleName = string.Empty;
				Texture = null;
				Loading = false;
				Option = AsyncLoading.AsyncLoadingManager.Option.None;
				CacheLevel = 0;
			}
		}

		/// <summary>
		/// Reference-counted holder for one TextureResource. The load starts in the constructor,
		/// Count rises with each GetTextureResource and falls with each UnloadTextureResource, and
		/// the texture is released on the unload that brings Count to zero or below.
		/// </summary>
		public class TextureResourceCounter
		{
			private TextureResource texRes;

			private Coroutine loadCoroutine;

			public int Count
			{
				get;
				private set;
			}

			/// <summary>
			/// filePath serves as both the asset bundle name and the file name. Count starts at 0
			/// after the load has been requested, so the first GetTextureResource call takes the
			/// first reference.
			/// </summary>
			public TextureResourceCounter(string filePath, int cashLevel = 0, AsyncLoading.AsyncLoadingManager.Option option = AsyncLoading.AsyncLoadingManager.Option.None)
			{
				texRes = new TextureResource();
				texRes.AssetBundleName = filePath;
				texRes.FileName = filePath;
				texRes.CacheLevel = cashLevel;
				texRes.Option = option;
				RequestLoadTextureResource();
				Count = 0;
				loadCoroutine = null;
			}

			/// <summary>
			/// Runs the load as a coroutine on the MenuResourceManager instance and keeps the
			/// handle so UnloadTextureResource can stop a load still in flight.
			/// </summary>
			public void RequestLoadTextureResource()
			{
				loadCoroutine = SingletonBehaviour<MenuResourceManager>.Instance.StartCoroutine(LoadTextureResource(texRes));
			}

			/// <summary>
			/// Adds count references and returns the shared resource. Two default calls leave Count
			/// at 2, so two UnloadTextureResource calls are needed before the texture is released.
			/// </summary>
			public TextureResource GetTextureResource(int count = 1)
			{
				Count += count;
				return texRes;
			}

			/// <summary>
			/// Returns true only on the call that releases the texture. Example: Count 1 drops to
			/// 0, a pending load is stopped, the manager clears the request and loaded data, and
			/// texRes becomes null. Later calls find texRes null and return false while Count keeps
			/// falling.
			/// </summary>
			public bool UnloadTextureResource()
			{
				Count--;

				if (Count <= 0 && texRes != null)
				{
					if (loadCoroutine != null)
					{
						SingletonBehaviour<MenuResourceManager>.Instance.StopCoroutine(loadCoroutine);
					}

					SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(texRes);

					texRes = null;

					return true;
				}

				return false;
			}

			public bool IsLoading()
			{
				// True once the load has finished (see TextureResource.Loading).
				return texRes.Loading;
			}

			private IEnumerator LoadTextureResource(TextureResource texRes)
			{
				yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(texRes);

				// Clears the handle after the load completes, so a later unload does not try to
				// stop a finished coroutine.
				loadCoroutine = null;
			}
		}

		/// <summary>
		/// GetCommonTextureResource handles only BackGround and Character. The other values yield
		/// null, so the common texture methods do nothing or return null for them.
		/// </summary>
		public enum ResourceCategory
		{
			BackGround,
			Character,
			Banner,
			ComomMenu
		}

		/// <summary>
		/// Cache level used for every common item, the atlases, the home textures and the active
		/// unit thumbnails.
		/// </summary>
		private const int CommonCacheLevel = int.MinValue;

		public const string CommonMenuRootName = "commonmenuroot";

		private const string TransitionLoadingName = "loading";

		private const string DLIndcatorName = "CommonDLIndicator";
		private const string TutorialName = "CommonTutorial";

		private const string LoadingIconName = "loadingicon";

		private const string CardDetailsName = "CommonCardDetails";

		private const string CardDetailsStatusName = "CardDetailsStatusNode";

		private const string SkillBonusDetailsName = "CommonSkillbonusDetails";

		private const string MissionIconName = "MissionIconGroup";


		private const string BlindScreenName = "CommonBlindScreen";

		private const string RewardIconName = "RewardIconNode";

		private const string TextureMakerName = "TextureMaker";

		private const string ChibiCharacterMenuShadowName = "ChibiCharacterMenuShadow";

		public CommonMenuManager CommonMenuManager
		{
			get;
			private set;
		}

		private GameObject footer;

		private GameObject header;

		private GameObject menuCanvas;

		public GameObject loadingIconOrg
		{
			get;
			private set;
		}

		public const string ThumbnailBaseListNodeName = "thumbnailbaselistnode";

		private GameObject thumbnailBaseListNodeOrg;

		public const string ThumbnailCardListNodeName = "thumbnailcardlistnode";

		private GameObject thumbnailCardListNodeOrg;

		public const string ThumbnailIconName = "thumbnailicon";

		private GameObject thumbnailIconOrg;

		public const string ThumbnailMemberName = "thumbnailmember";

		private GameObject thumbnailMemberOrg;

		public GameObject cardDetailsOrg
		{
			get;
			private set;
		}

		public GameObject cardDetailsStatusOrg
		{
			get;
			private set;
		}

		public GameObject skillBonusDetailsOrg
		{
			get;
			private set;
		}

		public GameObject BlindScreenObj
		{
			get;
			private set;
		}

		public GameObject TransitionLoadingObj
		{
			get;
			private set;
		}

		public GameObject rewardIconOrg
		{
			get;
			private set;
		}

		private GameObject thumbnailTextureMakerOrg;

		public GameObject dlIndicatorOrg
		{
			get;
			private set;
		}

		public GameObject tutorialOrg
		{
			get;
			private set;
		}

		public GameObject ChibiCharacterMenuShadowOrg
		{
			get;
			private set;
		}

		private LoadingIcon commonLoadingIconObj;

		/// <summary>
		/// Example: index 3 formats as "minicharactersequence03".
		/// </summary>
		public const string ChibiCharacterSequenceNameFormat = "minicharactersequence{0:D2}";

		public const string BackGroundPath = "background/";

		/// <summary>
		/// "60" followed by the index padded to eight digits. Example: 100101 becomes "6000100101".
		/// Used by GetHomeMemberFileName.
		/// </summary>
		public const string OshiAdvMenberAssetBundleFormat = "60{0:D8}";

		/// <summary>
		/// Makes Initialize run its setup only once; SoftReset does not clear it, so the
		/// subscriptions stay in place.
		/// </summary>
		private bool initilalized;

		/// <summary>
		/// Created lazily by GetCommonTextureResource; SoftReset unloads it and sets it back to
		/// null.
		/// </summary>
		private TextureResource backGroundTexRes;

		private TextureResource characterTexRes;

		public const long DummyOshimenIdx = 1L;

		public const long DummyOshimenImageIdx = 100101L;

		public const long DummyBackGroundIdx = 1000000001L;

		/// <summary>
		/// Set to -1 by Initialize and SoftReset, so the next background request with any other
		/// index loads.
		/// </summary>
		public long currentBackGroundIdx;

		/// <summary>
		/// Compared together with currentCharacterImageIdx against the requested pair in
		/// RequestLoadCommonTextureResource; SoftReset sets both to -1.
		/// </summary>
		public long currentMemberIdx;

		public long currentCharacterImageIdx;

		private bool isCurrentCharacterLoading;

		public const AsyncLoading.AsyncLoadingManager.Option CmnOptStream = AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets;

		/// <summary>
		/// Resident data is read and cleared through the ...Resident calls of AsyncLoadingManager
		/// instead of by cache level.
		/// </summary>
		public const AsyncLoading.AsyncLoadingManager.Option CmnOptStreamRedient = AsyncLoading.AsyncLoadingManager.Option.Resident | AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets;

		public const AsyncLoading.AsyncLoadingManager.Option CmnOptRedient = AsyncLoading.AsyncLoadingManager.Option.Resident;

		/// <summary>
		/// Keyed by the thumbnail file name. LoadActiveUnitThumbnailFile adds entries,
		/// OnUpdateActiveUnit drops those no longer in the active unit, and SoftReset clears all of
		/// them.
		/// </summary>
		private Dictionary<string, TextureResource> thumbnailActiveUnitTextureResources = new Dictionary<string, TextureResource>();

		/// <summary>
		/// A null value means the name is registered but has no controller yet. A non-null value is
		/// an inactive template controller that GetActiveUnitChibiCharacterFile copies with
		/// CreateInstant.
		/// </summary>
		private Dictionary<string, ChibiCharacterController> chibiCharacterControllersActiveUnitTextureResources = new Dictionary<string, ChibiCharacterController>();

		private TextureResourceCounterManager thumbnailTexResDicManager = new TextureResourceCounterManager();

		public TextureResourceCounterManager ThumbnailTexResDicManager
		{
			get
			{
				return thumbnailTexResDicManager;
			}
		}

		public string CommonResourcePath
		{
			get;
			private set;
		}

		/// <summary>
		/// The two subscriptions react to updates of the "user" and "unit" stored data in the same
		/// way: when stored data and a user exist and the unit list is not empty, the active unit
		/// caches are pruned. AddTo(this) ties each subscription's lifetime to this component.
		/// </summary>
		public void Initialize()
		{
			if (initilalized)
			{
				return;
			}

			SoftResetManager softResetManager = Singleton<SoftResetManager>.Instance;
			// Delegate.Combine appends SoftReset after any handlers already registered instead of
			// replacing them.
			softResetManager.OnExecSoftResetCallBackAbsolute = (UnityAction)Delegate.Combine(softResetManager.OnExecSoftResetCallBackAbsolute, new UnityAction(SingletonBehaviour<MenuResourceManager>.Instance.SoftReset));
			currentBackGroundIdx = -1L;
			backGroundTexRes = null;
			characterTexRes = null;
			CommonMenuManager = null;
			initilalized = true;
			// Example: the platform folder name, then "AssetBundle", then "commonresources",
			// joined with the platform's directory separator.
			CommonResourcePath = GamePath.PlatformPathName + Path.DirectorySeparatorChar + "AssetBundle" + Path.DirectorySeparatorChar + "commonresources";
			UserService.OnUpdateStoredDataAsObserval("user").Subscribe(delegate
			{
				if (UserService.StoredData != null && UserService.User != null)
				{
					if (UserService.StoredData.unit.Count != 0)
					{
						OnUpdateActiveUnit();
					}
				}
			}).AddTo(this);
			UserService.OnUpdateStoredDataAsObserval("unit").Subscribe(delegate
			{
				if (UserService.StoredData != null && UserService.User != null)
				{
					if (UserService.StoredData.unit.Count != 0)
					{
						OnUpdateActiveUnit();
					}
				}
			}).AddTo(this);
		}

		/// <summary>
		/// Asks only for the bundle to be fetched from the server (OnlyGetServer, no file name),
		/// and only when Storage reports it as not yet downloaded.
		/// </summary>
		private void PreLoadRequest(string pathName, int cacheLevel)
		{
			if (!Singleton<Storage>.Instance.IsDownloaded(pathName))
			{
				SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(cacheLevel, AsyncLoading.AsyncLoadingManager.Category.AssetBundle, pathName, null, AsyncLoading.AsyncLoadingManager.Option.OnlyGetServer);
			}
		}

		/// <summary>
		/// Requests the asset, then waits one frame at a time until the manager no longer holds the
		/// request. It then reads the data from the resident or the regular store according to the
		/// Resident flag. Loading is set true even when the asset is not a Texture2D, in which case
		/// Texture stays null.
		/// </summary>
		public IEnumerator LoadRequestTextureResource(TextureResource texRes)
		{
			if (texRes == null)
			{
				yield break;
			}

			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(texRes.CacheLevel, AsyncLoading.AsyncLoadingManager.Category.AssetBundle, texRes.AssetBundleName, texRes.FileName, texRes.Option);

			while (SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.IsExistRequest(texRes.AssetBundleName, texRes.FileName, texRes.Option))
			{
				yield return null;
			}

			UnityEngine.Object unityObject;

			if ((texRes.Option & AsyncLoading.AsyncLoadingManager.Option.Resident) != AsyncLoading.AsyncLoadingManager.Option.Resident)
			{
				unityObject = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetData<UnityEngine.Object>(texRes.AssetBundleName, texRes.FileName);
			}
			else
			{
				unityObject = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<UnityEngine.Object>(texRes.AssetBundleName, texRes.FileName);
			}

			texRes.Texture = (unityObject as Texture2D);

			texRes.Loading = true;
		}


		/// <summary>
		/// Checks without waiting. It returns true if the resource is already marked as loaded.
		/// Otherwise it tries to fetch the data now, and if it is present it stores the texture and
		/// marks the resource loaded, so a later call returns true straight away.
		/// </summary>
		public bool IsLoadingTexData(TextureResource texRes)
		{
			if (texRes == null)
			{
				return false;
			}

			if (texRes.Loading)
			{
				return true;
			}

			UnityEngine.Object unityObject;

			if ((texRes.Option & AsyncLoading.AsyncLoadingManager.Option.Resident) == AsyncLoading.AsyncLoadingManager.Option.None)
			{
				unityObject = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetData<UnityEngine.Object>(texRes.AssetBundleName, texRes.FileName);
			}
			else
			{
				unityObject = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<UnityEngine.Object>(texRes.AssetBundleName, texRes.FileName);
			}

			if (unityObject == null)
			{
				return false;
			}

			texRes.Texture = (unityObject as Texture2D);

			texRes.Loading = true;

			return texRes.Loading;
		}

		/// <summary>
		/// Lazily creates the shared resident descriptor for the category at the common cache
		/// level. Its names stay empty until SetCommonTextureResourceName fills them.
		/// </summary>
		private TextureResource GetCommonTextureResource(ResourceCategory category)
		{
			switch (category)
			{
				case ResourceCategory.BackGround:
					if (backGroundTexRes == null)
					{
						backGroundTexRes = new TextureResource();
						backGroundTexRes.Option = AsyncLoading.AsyncLoadingManager.Option.Resident;
						backGroundTexRes.CacheLevel = CommonCacheLevel;
					}
					return backGroundTexRes;

				case ResourceCategory.Character:
					if (characterTexRes == null)
					{
						characterTexRes = new TextureResource();
						characterTexRes.Option = AsyncLoading.AsyncLoadingManager.Option.Resident;
						characterTexRes.CacheLevel = CommonCacheLevel;
					}
					return characterTexRes;

				default:
					return null;
			}
		}

		/// <summary>
		/// The background name comes from currentBackGroundIdx rather than idx1, so that field must
		/// already hold the new index, as RequestLoadCommonTextureResource ensures. The character
		/// name comes from idx2 alone. Example: idx2 100101 gives "6000100101" for both the bundle
		/// and the file name.
		/// </summary>
		public void SetCommonTextureResourceName(ResourceCategory category, long idx1, long idx2 = 0)
		{
			TextureResource commonTextureResource = GetCommonTextureResource(category);
			if (commonTextureResource == null)
			{
				return;
			}
			switch (category)
			{
				case ResourceCategory.BackGround:
					commonTextureResource.FileName = ((long)currentBackGroundIdx).ToString();
					commonTextureResource.AssetBundleName = commonTextureResource.FileName;
					break;
				case ResourceCategory.Character:
					commonTextureResource.FileName = GetHomeMemberFileName(idx2);
					commonTextureResource.AssetBundleName = commonTextureResource.FileName;
					break;
			}
		}

		/// <summary>
		/// Reloads only when the indices change. Example: asking for background 5 twice starts one
		/// load, and the second call returns the cached texture. When a load starts, the returned
		/// texture is null, because the unload has just cleared it; callers can poll
		/// GetCurrentHomeBackGroundTexture or GetCurrentHomeCharacterTexture.
		/// </summary>
		public Texture2D RequestLoadCommonTextureResource(ResourceCategory category, long idx1, long idx2 = 0)
		{
			TextureResource commonTextureResource = GetCommonTextureResource(category);

			if (commonTextureResource == null)
			{
				return null;
			}

			bool isNeedLoad = false;

			switch (category)
			{
				case ResourceCategory.BackGround:
					if (currentBackGroundIdx != idx1)
					{
						isNeedLoad = true;
						currentBackGroundIdx = idx1;
					}
					break;
				case ResourceCategory.Character:
					if (currentMemberIdx != idx1 || currentCharacterImageIdx != idx2)
					{
						isNeedLoad = true;
						currentMemberIdx = idx1;
						currentCharacterImageIdx = idx2;
					}
					break;
			}

			if (isNeedLoad)
			{
				// The old data is cleared first because UnloadTexResource works from the names
				// currently stored; renaming first would clear the new asset and leave the old one
				// loaded.
				UnloadTexResource(commonTextureResource);
				SetCommonTextureResourceName(category, idx1, idx2);
				StartCoroutine(LoadRequestTextureResource(commonTextureResource));
			}

			return commonTextureResource.Texture;
		}

		public static string GetHomeMemberFileName(long idx)
		{
			return string.Format(OshiAdvMenberAssetBundleFormat, idx);
		}

		/// <summary>
		/// Looks up the sub-asset "UiAtlas.&lt;spriteName&gt;" in the resident store. The atlas is
		/// only requested at the end of LoadCommonResource and is not awaited there.
		/// </summary>
		public Sprite GetSpriteFromCommonTexture(string spriteName)
		{
			return SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<Sprite>(CommonResourcePath, "UiAtlas" + "." + spriteName);
		}

		public Sprite GetSpriteFromCommonPuzzleTexture(string spriteName)
		{
			return SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<Sprite>(CommonResourcePath, "PuzzleAtlas" + "." + spriteName);
		}

		/// <summary>
		/// Clears the pending request and the loaded data only when both names are non-empty;
		/// freshly created common descriptors have empty names and skip this. Texture and Loading
		/// are reset in every case. texRes must not be null.
		/// </summary>
		public void UnloadTexResource(TextureResource texRes)
		{
			string assetBundleName = texRes.AssetBundleName;
			string fileName = texRes.FileName;

			if (!string.IsNullOrEmpty(assetBundleName) && !string.IsNullOrEmpty(fileName))
			{
				SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearRequest(assetBundleName, fileName, texRes.Option);

				if ((texRes.Option & AsyncLoading.AsyncLoadingManager.Option.Resident) == AsyncLoading.AsyncLoadingManager.Option.None)
				{
					SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedData(texRes.CacheLevel, assetBundleName, fileName);
				}
				else
				{
					SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedDataResident(assetBundleName, fileName);
				}
			}

			texRes.Texture = null;
			texRes.Loading = false;
		}

		/// <summary>
		/// Returns whether the background load has finished. texOutput can still be null if the
		/// loaded asset was not a Texture2D.
		/// </summary>
		public bool GetCurrentHomeBackGroundTexture(out Texture2D texOutput)
		{
			if (backGroundTexRes == null)
			{
				texOutput = null;
				return false;
			}

			texOutput = backGroundTexRes.Texture;
			return backGroundTexRes.Loading;
		}

		public bool GetCurrentHomeCharacterTexture(out Texture2D texOutput)
		{
			if (characterTexRes == null)
			{
				texOutput = null;
				return false;
			}

			texOutput = characterTexRes.Texture;
			return characterTexRes.Loading;
		}

		/// <summary>
		/// True only when the character texture exists and its load has finished.
		/// </summary>
		public bool IsCurrentHomeCharacterTexture()
		{
			if (characterTexRes == null)
			{
				return false;
			}

			return characterTexRes.Loading;
		}

		public IEnumerator LoadCommonMenu()
		{
			// Already instantiated; SoftReset sets this back to null so the menu can be loaded
			// again.
			if (CommonMenuManager != null)
			{
				yield break;
			}

			string fileName = CommonMenuRootName;
			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(CommonCacheLevel, AsyncLoading.AsyncLoadingManager.Category.AssetBundle, CommonResourcePath, fileName, AsyncLoading.AsyncLoadingManager.Option.Resident | AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets);

			UnityEngine.Object unityObject;

			// Polls the resident store every frame until the prefab appears.
			while ((unityObject = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<UnityEngine.Object>(CommonResourcePath, fileName)) == null)
			{
				yield return null;
			}

			var go = unityObject as GameObject;

			// If the asset is not a GameObject, CommonMenuManager stays null, and the next call
			// requests the prefab again.
			if (go != null)
			{
				var instance = UnityEngine.Object.Instantiate(go);

				CommonMenuManager = instance.GetComponent<CommonMenuManager>();

				UnityEngine.Object.DontDestroyOnLoad(instance);

				// Reconfigures the first Camera found among the instance's children, inactive ones
				// included.
				instance.GetComponentInChildren<Camera>(true).useOcclusionCulling = false;
				instance.GetComponentInChildren<Camera>(true).allowHDR = false;
				instance.GetComponentInChildren<Camera>(true).allowMSAA = false;
			}

			// The resident prefab is released because only the instance is kept from here on.
			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedDataResident(CommonResourcePath, fileName);
		}

		/// <summary>
		/// When the sequence has no entry in the scene condition table, the footer animates out and
		/// the header is hidden. The header hide is reserved when no manager is given and applied
		/// at once when one is. Otherwise the footer and header flags of the entry decide which of
		/// them is shown. Does nothing before the common menu is loaded.
		/// </summary>
		public static void ResetCommonMenu(string sequenceName, ManagerBase curretnManager = null)
		{
			if (SingletonBehaviour<MenuResourceManager>.Instance == null || SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager == null)
			{
				return;
			}

			if (string.IsNullOrEmpty(sequenceName) || !CommonMenuManager.CommonMenuConditionScene.ContainsKey(sequenceName))
			{
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.StartOutAnimation();
				if (curretnManager == null)
				{
					SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.ReserveHideHeader(true);
				}
				else
				{
					SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Header.SetEnable(false);
				}
				return;
			}

			CommonMenuManager.CommonMenuCondition commonMenuCondition = CommonMenuManager.CommonMenuConditionScene[sequenceName];
			// The footer is always initialized and given the manager, which can be null, but it
			// animates in only when a manager is passed.
			if (commonMenuCondition.footer)
			{
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.Initialize();
				if (curretnManager != null)
				{
					SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.StartInAnimation();
				}
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.ChangeActiveObj(commonMenuCondition.scene, false);
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.SetSceneManager(curretnManager);
			}
			else
			{
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.StartOutAnimation();
			}
			if (commonMenuCondition.header)
			{
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Header.Initialize();
				if (curretnManager != null)
				{
					SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Header.SetEnable(true);
				}
			}
			else if (curretnManager == null)
			{
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.ReserveHideHeader(true);
			}
			else
			{
				SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Header.SetEnable(false);
			}
		}

		public void SetEnableHeaderMenu(bool isEnable)
		{
			// Requires LoadCommonMenu to have created CommonMenuManager.
			CommonMenuManager.Header.SetEnable(isEnable);
		}

		/// <summary>
		/// Unlike ResetCommonMenu, this always animates the footer in and passes true to
		/// ChangeActiveObj.
		/// </summary>
		public void ShowFooter(ManagerBase manager, Common.FooterController.ActiveScene scene)
		{
			SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.Initialize();
			SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.StartInAnimation();
			SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.ChangeActiveObj(scene, true);
			SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.Footer.SetSceneManager(manager);
		}

		/// <summary>
		/// Loads the menu first, then each common item one after another. An item whose field is
		/// already set is skipped, so the coroutine can run again after a partial load or a
		/// SoftReset. The two atlases are requested at the end without waiting for them.
		/// </summary>
		public IEnumerator LoadCommonResource()
		{
			yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadCommonMenu();

			// The field value is read when each LoadCommonItem call is made, after the previous
			// one has finished.
			yield return LoadCommonItem(TransitionLoadingName, TransitionLoadingObj,
			delegate(string fn)
			{
				TransitionLoadingObj = GetLoadedCommonItemInstantiate(fn);
			});

			yield return LoadCommonItem(LoadingIconName, loadingIconOrg,
			delegate (string fn)
			{
				loadingIconOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(ThumbnailBaseListNodeName, thumbnailBaseListNodeOrg,
			delegate(string fn)
			{
				thumbnailBaseListNodeOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(ThumbnailCardListNodeName, thumbnailCardListNodeOrg,
			delegate(string fn)
			{
				thumbnailCardListNodeOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(ThumbnailIconName, thumbnailIconOrg,
			delegate(string fn)
			{
				thumbnailIconOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(ThumbnailMemberName, thumbnailMemberOrg,
			delegate(string x)
			{
				thumbnailMemberOrg = GetLoadedCommonItemOrg(x);
			});

			yield return LoadCommonItem(TextureMakerName, thumbnailTextureMakerOrg,
			delegate(string fn)
			{
				thumbnailTextureMakerOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(CardDetailsName, cardDetailsOrg,
			delegate(string fn)
			{
				cardDetailsOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(CardDetailsStatusName, cardDetailsStatusOrg,
			delegate(string fn)
			{
				cardDetailsStatusOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(SkillBonusDetailsName, skillBonusDetailsOrg,
			delegate(string fn)
			{
				skillBonusDetailsOrg = GetLoadedCommonItemOrg(fn);
			});


			yield return LoadCommonItem(BlindScreenName, BlindScreenObj,
			delegate(string fn)
			{
				BlindScreenObj = GetLoadedCommonItemInstantiate(fn);
			});

			// This second request is skipped when the first one already set TransitionLoadingObj;
			// it retries only if the first left it null.
			yield return LoadCommonItem(TransitionLoadingName, TransitionLoadingObj,
			delegate(string fn)
			{
				TransitionLoadingObj = GetLoadedCommonItemInstantiate(fn);
			});
			// Binds the screen mask to the transition loading object, which must be set by this
			// point.
			ObjectScreenMask.BindTo(TransitionLoadingObj);

			yield return LoadCommonItem(RewardIconName, rewardIconOrg,
			delegate(string fn)
			{
				rewardIconOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(DLIndcatorName, dlIndicatorOrg,
			delegate(string fn)
			{
				dlIndicatorOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(TutorialName, tutorialOrg,
			delegate (string fn)
			{
				tutorialOrg = GetLoadedCommonItemOrg(fn);
			});

			yield return LoadCommonItem(ChibiCharacterMenuShadowName, ChibiCharacterMenuShadowOrg,
			delegate(string fn)
			{
				ChibiCharacterMenuShadowOrg = GetLoadedCommonItemOrg(fn);
			});

			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(CommonCacheLevel, AsyncLoading.AsyncLoadingManager.Category.AssetBundle, CommonResourcePath, "UiAtlas", AsyncLoading.AsyncLoadingManager.Option.Resident | AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets | AsyncLoading.AsyncLoadingManager.Option.AllSubAssets);
			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(CommonCacheLevel, AsyncLoading.AsyncLoadingManager.Category.AssetBundle, CommonResourcePath, "PuzzleAtlas", AsyncLoading.AsyncLoadingManager.Option.Resident | AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets | AsyncLoading.AsyncLoadingManager.Option.AllSubAssets);
		}

		/// <summary>
		/// Does nothing, and never calls complete, when commonItem is already set. Otherwise it
		/// requests the item as resident from streaming assets, waits frame by frame until the
		/// resident data exists, and then passes the file name to complete.
		/// </summary>
		private IEnumerator LoadCommonItem(string inFileName, GameObject commonItem, Action<string> complete)
		{
			if (commonItem == null)
			{
				SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(CommonCacheLevel, AsyncLoading.AsyncLoadingManager.Category.AssetBundle, CommonResourcePath, inFileName, AsyncLoading.AsyncLoadingManager.Option.Resident | AsyncLoading.AsyncLoadingManager.Option.FromStreamingAssets);

				while (!SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.IsExistResidentLoadedData(CommonResourcePath, inFileName))
				{
					yield return null;
				}
				complete(inFileName);
			}
		}

		/// <summary>
		/// Returns a deactivated DontDestroyOnLoad instance and releases the resident original,
		/// since only the instance is kept. Returns null without logging when the data is missing.
		/// </summary>
		private GameObject GetLoadedCommonItemInstantiate(string inFileName)
		{
			GameObject orgObj = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<GameObject>(CommonResourcePath, inFileName);
			if (orgObj != null)
			{
				GameObject instObj = UnityEngine.Object.Instantiate(orgObj) as GameObject;

				UnityEngine.Object.DontDestroyOnLoad(instObj);

				instObj.SetActive(false);

				SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedDataResident(CommonResourcePath, inFileName);

				return instObj;
			}

			return null;
		}

		/// <summary>
		/// Keeps the original resident so it can serve as a prefab for Instantiate or pooling;
		/// SoftReset releases it by name. A missing original is logged and returned as null.
		/// </summary>
		private GameObject GetLoadedCommonItemOrg(string inFileName)
		{
			GameObject orgObj = SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.GetDataResident<GameObject>(CommonResourcePath, inFileName);


			if (orgObj == null)
			{
				Debug.LogError("GetLoadedCommonItemOrg [" + inFileName + "] can not load");
			}

			return orgObj;
		}

		/// <summary>
		/// Undoes LoadCommonResource and the texture caches: it destroys the menu instance and the
		/// two instantiated items, and releases the resident originals and atlases by name. It also
		/// unloads the active unit thumbnails, destroys the chibi templates, and unloads the home
		/// textures. Resetting the indices to -1 makes the next home texture request load again.
		/// </summary>
		public void SoftReset()
		{
			if (CommonMenuManager != null)
			{
				UnityEngine.Object.Destroy(CommonMenuManager.gameObject);
				CommonMenuManager = null;
			}

			loadingIconOrg = DestroyCommonItemOrg(LoadingIconName);
			thumbnailBaseListNodeOrg = DestroyCommonItemOrg(ThumbnailBaseListNodeName);
			thumbnailCardListNodeOrg = DestroyCommonItemOrg(ThumbnailCardListNodeName);
			thumbnailIconOrg = DestroyCommonItemOrg(ThumbnailIconName);
			thumbnailMemberOrg = DestroyCommonItemOrg(ThumbnailMemberName);
			thumbnailTextureMakerOrg = DestroyCommonItemOrg(TextureMakerName);
			cardDetailsOrg = DestroyCommonItemOrg(CardDetailsName);
			cardDetailsStatusOrg = DestroyCommonItemOrg(CardDetailsStatusName);
			skillBonusDetailsOrg = DestroyCommonItemOrg(SkillBonusDetailsName);

			BlindScreenObj = DestroyCommonItemInstant(BlindScreenObj);
			TransitionLoadingObj = DestroyCommonItemInstant(TransitionLoadingObj);

			rewardIconOrg = DestroyCommonItemOrg(RewardIconName);

			dlIndicatorOrg = DestroyCommonItemOrg(DLIndcatorName);
			tutorialOrg = DestroyCommonItemOrg(TutorialName);
			ChibiCharacterMenuShadowOrg = DestroyCommonItemOrg(ChibiCharacterMenuShadowName);

			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedDataResident(CommonResourcePath, "UiAtlas");
			SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedDataResident(CommonResourcePath, "PuzzleAtlas");

			// Iterates over a copy of the values before the dictionary is cleared.
			foreach (TextureResource resource in thumbnailActiveUnitTextureResources.Values.ToList())
			{
				UnloadTexResource(resource);
			}
			thumbnailActiveUnitTextureResources.Clear();

			foreach (var chibi in chibiCharacterControllersActiveUnitTextureResources.Values.ToList())
			{
				// Placeholder entries hold null and have no object to destroy.
				if (chibi != null)
				{
					GameObject.Destroy(chibi.gameObject);
				}
			}
			chibiCharacterControllersActiveUnitTextureResources.Clear();

			if (backGroundTexRes != null)
			{
				UnloadTexResource(backGroundTexRes);
				currentBackGroundIdx = -1L;
				backGroundTexRes = null;
			}

			if (characterTexRes != null)
			{
				UnloadTexResource(characterTexRes);
				currentMemberIdx = -1L;
				currentCharacterImageIdx = -1L;
				characterTexRes = null;
			}
		}

		/// <summary>
		/// Returns null so callers can clear their field in the same statement.
		/// </summary>
		private GameObject DestroyCommonItemInstant(GameObject commonItem)
		{
			if (commonItem != null)
			{
				UnityEngine.Object.Destroy(commonItem);
			}
			return null;
		}

		/// <summary>
		/// Does not destroy anything: it only clears the resident data under that name and returns
		/// null for the caller to store.
		/// </summary>
		private GameObject DestroyCommonItemOrg(string commonItemName)
		{
			if (!string.IsNullOrEmpty(commonItemName))
			{
				SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.ClearLoadedDataResident(CommonResourcePath, commonItemName);
			}
			return null;
		}

		/// <summary>
		/// Does nothing until the common menu is loaded. Otherwise it turns on the sequence loading
		/// mask and then lets the menu react to the end of the fade.
		/// </summary>
		public static void OnFadeEndSequenceTransition()
		{
			if (SingletonBehaviour<MenuResourceManager>.Instance == null || SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager == null)
			{
				return;
			}
			ObjectScreenMask.LoadingObjectOn(ScreenMask.Sequence);
			SingletonBehaviour<MenuResourceManager>.Instance.CommonMenuManager.OnSceneEndFadeout();
		}

		/// <summary>
		/// Registers the four thumbnail originals under their name constants. Call it after
		/// LoadCommonResource has filled them.
		/// </summary>
		public static void InitializeThumbnail()
		{
			if (SingletonBehaviour<MenuResourceManager>.Instance == null)
			{
				return;
			}

			SpawningPool.AddPrefab(ThumbnailBaseListNodeName, SingletonBehaviour<MenuResourceManager>.Instance.thumbnailBaseListNodeOrg);
			SpawningPool.AddPrefab(ThumbnailCardListNodeName, SingletonBehaviour<MenuResourceManager>.Instance.thumbnailCardListNodeOrg);
			SpawningPool.AddPrefab(ThumbnailIconName, SingletonBehaviour<MenuResourceManager>.Instance.thumbnailIconOrg);
			SpawningPool.AddPrefab(ThumbnailMemberName, SingletonBehaviour<MenuResourceManager>.Instance.thumbnailMemberOrg);
		}

		/// <summary>
		/// Requires the texture maker original from LoadCommonResource. Each call creates a new
		/// instance, which the caller owns.
		/// </summary>
		public Common.TextureMakerController CreateTextureMakerController(string key, int num)
		{
			Common.TextureMakerController tmc = UnityEngine.Object.Instantiate(SingletonBehaviour<MenuResourceManager>.Instance.thumbnailTextureMakerOrg).GetComponent<Common.TextureMakerController>();

			tmc.ShootingObjectName = key;
			tmc.TextureNum = num;

			return tmc;
		}

		/// <summary>
		/// Applies the layer to obj and, when bChild is true, to every descendant, depth first.
		/// With bChild false only obj changes.
		/// </summary>
		public static void SetLayer(GameObject obj, int layerNo, bool bChild)
		{
			obj.layer = layerNo;

			if (!bChild)
			{
				return;
			}

			foreach (Transform childTransform in obj.transform)
			{
				SetLayer(childTransform.gameObject, layerNo, bChild);
			}
		}

		/// <summary>
		/// Keeps in both caches only the names used by the current active unit. Keys to remove are
		/// collected first, because removing entries while enumerating Keys would throw. A null
		/// name list (no user or no active unit) prunes nothing.
		/// </summary>
		public void OnUpdateActiveUnit()
		{
			List<string> chachedFileNames = GetActiveUnitFileNameList(ActiviUnitCachFileType.Thumbnail);

			if (chachedFileNames != null)
			{
				List<string> unloadList = new List<string>();
				foreach (string key in thumbnailActiveUnitTextureResources.Keys)
				{
					if (!chachedFileNames.Contains(key))
					{
						unloadList.Add(key);
					}
				}


				foreach (string key in unloadList)
				{
					UnloadTexResource(thumbnailActiveUnitTextureResources[key]);
					thumbnailActiveUnitTextureResources.Remove(key);
				}

			}

			chachedFileNames = GetActiveUnitFileNameList(ActiviUnitCachFileType.ChibiCharcter);

			if (chachedFileNames != null)
			{
				List<string> unloadList = new List<string>();
				foreach (string key in chibiCharacterControllersActiveUnitTextureResources.Keys)
				{
					if (!chachedFileNames.Contains(key))
					{
						unloadList.Add(key);
					}
				}


				foreach (string key in unloadList)
				{
					ChibiCharacterController chibi = chibiCharacterControllersActiveUnitTextureResources[key];

					// Removed before the object is destroyed; placeholder entries are null and are
					// just removed.
					chibiCharacterControllersActiveUnitTextureResources.Remove(key);

					if (chibi != null)
					{
						GameObject.Destroy(chibi.gameObject);
					}
				}

			}

		}

		/// <summary>
		/// Only the first request for a name starts a load. The entry is added at once, so
		/// GetActiveUnitThumbnailFile returns it while its Loading flag is still false.
		/// </summary>
		public void LoadActiveUnitThumbnailFile(string fileName)
		{
			if (!thumbnailActiveUnitTextureResources.ContainsKey(fileName))
			{
				TextureResource texRes = new TextureResource();

				texRes.AssetBundleName = fileName;
				texRes.FileName = fileName;
				texRes.Option = AsyncLoading.AsyncLoadingManager.Option.Resident;
				texRes.CacheLevel = CommonCacheLevel;

				StartCoroutine(LoadRequestTextureResource(texRes));

				thumbnailActiveUnitTextureResources.Add(fileName, texRes);

			}
		}

		public TextureResource GetActiveUnitThumbnailFile(string fileName)
		{
			if (!thumbnailActiveUnitTextureResources.ContainsKey(fileName))
			{
				return null;
			}

			return thumbnailActiveUnitTextureResources[fileName];
		}

		/// <summary>
		/// Adds a null placeholder, which marks the name as registered without a controller.
		/// </summary>
		public void RegistActiveUnitChibiCharacterFile(string fileName)
		{
			if (!IsRegistActiveUnitChibiCharacterFile(fileName))
			{
				chibiCharacterControllersActiveUnitTextureResources.Add(fileName, null);
			}
		}

		/// <summary>
		/// If a controller is already stored for the name, the new one is ignored and left as it
		/// is. Otherwise it becomes the template: it is stored, kept across scene loads and
		/// deactivated. character must not be null.
		/// </summary>
		public void SetActiveUnitChibiCharacterFile(string fileName, ChibiCharacterController character)
		{
			if (IsLoadingActiveUnitChibiCharacterFile(fileName))
			{
				if (chibiCharacterControllersActiveUnitTextureResources[fileName] != null)
				{
					return;
				}
			}
			else
			{
				RegistActiveUnitChibiCharacterFile(fileName);
			}

			chibiCharacterControllersActiveUnitTextureResources[fileName] = character;
			UnityEngine.Object.DontDestroyOnLoad(character.gameObject);

			character.gameObject.SetActive(false);

		}

		/// <summary>
		/// Returns an activated copy made from the stored template, or null when the name is
		/// unknown or only holds a placeholder.
		/// </summary>
		public ChibiCharacterController GetActiveUnitChibiCharacterFile(string fileName)
		{
			if (IsLoadingActiveUnitChibiCharacterFile(fileName))
			{
				ChibiCharacterController chibiCharacter = chibiCharacterControllersActiveUnitTextureResources[fileName].CreateInstant();
				chibiCharacter.gameObject.SetActive(true);

				return chibiCharacter;
			}
			return null;
		}

		public bool IsRegistActiveUnitChibiCharacterFile(string fileName)
		{
			return chibiCharacterControllersActiveUnitTextureResources.ContainsKey(fileName);
		}

		/// <summary>
		/// True only when a controller, not a placeholder, is stored for the name.
		/// </summary>
		public bool IsLoadingActiveUnitChibiCharacterFile(string fileName)
		{
			if (IsRegistActiveUnitChibiCharacterFile(fileName))
			{
				if (chibiCharacterControllersActiveUnitTextureResources[fileName] != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes the name only while it holds a placeholder; a stored controller is kept.
		/// </summary>
		public void ResetUnloadActiveUnitChibiCharacterFile(string fileName)
		{
			if (IsRegistActiveUnitChibiCharacterFile(fileName))
			{
				if (chibiCharacterControllersActiveUnitTextureResources[fileName] == null)
				{
					chibiCharacterControllersActiveUnitTextureResources.Remove(fileName);
				}
			}
		}

		/// <summary>
		/// Returns null when there is no user or no active unit. Otherwise it builds one name per
		/// card slot (1 to 5) whose card UserService finds, so the list has 0 to 5 entries and can
		/// repeat a name.
		/// </summary>
		public static List<string> GetActiveUnitFileNameList(ActiviUnitCachFileType type = ActiviUnitCachFileType.Thumbnail)
		{
			if (UserService.User == null)
			{
				return null;
			}

			Dorvatro.Unit unit = UnitService.GetActiveUnit();
			if (unit == null)
			{
				return null;
			}

			List<string> list = new List<string>();

			// The delegate captures type and list, so each call appends to the same list.
			Action<long> getFileName = delegate (long id)
			{
				Card card = UserService.GetCard(id);

				switch (type)
				{
					case ActiviUnitCachFileType.Thumbnail:
						if (card != null)
						{
							list.Add(MasterUtil.GetCardFileName(CardSize.Thumbnail, card));
						}
						break;
					case ActiviUnitCachFileType.ChibiCharcter:
						if (card != null)
						{
							list.Add(ChibiCharacterController.GetFileName(MasterUtil.GetCardMaster(card)));
						}
						break;
				}
			};

			getFileName(unit.card_id_1);
			getFileName(unit.card_id_2);
			getFileName(unit.card_id_3);
			getFileName(unit.card_id_4);
			getFileName(unit.card_id_5);

			return list;
		}

		/// <summary>
		/// Ignored until LoadCommonResource has created the blind screen.
		/// </summary>
		public static void SetActiveBlindScreen(bool active)
		{
			if (SingletonBehaviour<MenuResourceManager>.Instance == null || SingletonBehaviour<MenuResourceManager>.Instance.BlindScreenObj == null)
			{
				return;
			}
			SingletonBehaviour<MenuResourceManager>.Instance.BlindScreenObj.SetActive(active);
		}

		/// <summary>
		/// False when the blind screen is not loaded; otherwise its own active flag.
		/// </summary>
		public static bool IsActiveBlindScreen()
		{
			if (SingletonBehaviour<MenuResourceManager>.Instance == null || SingletonBehaviour<MenuResourceManager>.Instance.BlindScreenObj == null)
			{
				return false;
			}
			return SingletonBehaviour<MenuResourceManager>.Instance.BlindScreenObj.activeSelf;
		}
	}
}
