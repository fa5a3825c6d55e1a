/*
 * Builds and drives a pooled card thumbnail icon: a factory takes an instance from the pool cache,
 * SetupCardData fills it with a user card and its master data, and SetupParts switches each
 * sub-part on or off from the per-type table before requesting the thumbnail texture. When the
 * texture is not ready yet, a coroutine shows a loading icon and polls the resource until it
 * reports loading, then assigns the image. Each serializable part class shares PartsBase and also
 * writes one segment of a parameter string, either from the live UI state or, through static
 * CreateParamSchemeInfo methods, from card data and a ParamSchemeCondition without any instance.
 * Deleting an icon releases the texture, destroys the loading icon and returns the object to the
 * pool, so state must be fully reset before reuse.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Dorvatro;
using Quanonia;

using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Localizations;

using Card = Dorvatro.Card;

namespace Assets.Scripts.Application.Menu.Icon
{
	/// <summary>
	/// カード(サムネイル)
	/// </summary>
	public class ThumbnailIconController : ControllerBase
	{
		// ======================================================================
		// データ
		// ======================================================================

#region Define

		/// <summary>
		/// サムネイル種類
		/// </summary>
		public enum ThumbnailType
		{
			/// <summary>
			/// Every value of this enum has a row in PartOptionArray, so the direct indexer lookup
			/// in SetupParts finds an entry for any value declared here; a new value needs a new
			/// row or that lookup throws KeyNotFoundException.
			/// </summary>
			Normal,
			Edit,
			Traning,
			Liblary,
			Pazzle,
			AwakeningBase,
			AwakeningTokimeki,
			AwakeningKirameki,
			AlbumCard,
			AlbumOther,
			Other,
			None,
			Member,
			EventBoost,
			Memorial,
		}

		/// <summary>
		/// パーツ構成のオプション
		/// </summary>
		private class TypePartsOption
		{
			/// <summary>
			/// The eleven flags keep the same order as the constructor arguments and as the columns
			/// of the PartOptionArray table, which is how each row is read.
			/// </summary>
			public bool IsFrameParts;

			public bool IsRareParts;

			public bool IsLevelParts;

			public bool IsBadgeParts;

			public bool IsDeckEditParts;

			public bool IsBranchParts;

			public bool IsMemoriesParts;

			public bool IsCheckCountParts;

			public bool IsBoostParts;

			public bool IsUnknownParts;

			public bool IsAvailableParts;

			/// <summary>
			/// Arguments are positional booleans, so a row in PartOptionArray is read left to right
			/// as frame, rare, level, badge, deck edit, bond bar, memories bar, check bar, boost,
			/// unknown, available.
			/// </summary>
			public TypePartsOption(bool isFrame, bool isRare, bool isLevel, bool isBadge, bool isDeckEdit, bool isBranch, bool isMemories, bool isCheckCount, bool isBoost, bool isUnknown,bool isAvailable)
			{
				IsFrameParts = isFrame;
				IsRareParts = isRare;
				IsLevelParts = isLevel;
				IsBadgeParts = isBadge;
				IsDeckEditParts = isDeckEdit;
				IsBranchParts = isBranch;
				IsMemoriesParts = isMemories;
				IsCheckCountParts = isCheckCount;
				IsBoostParts = isBoost;
				IsUnknownParts = isUnknown;
				IsAvailableParts = isAvailable;
			}
		}
		/// <summary>
		/// Static table consulted by SetupParts for live icons and by every static
		/// CreateParamSchemeInfo for string-only output; for example Liblary turns off level and
		/// boost but is the only row that turns on the available part, and None turns every part
		/// off.
		/// </summary>
		private static readonly Dictionary<ThumbnailType, TypePartsOption> PartOptionArray = new Dictionary<ThumbnailType, TypePartsOption>() {
			//　シーン名、　サムネイル種類			フレーム　				レア					レベル					バッジ							デッキ編集				絆BAR						思い出BAR			チェックBAR				ブースト					Unknown					使用可能
			{ ThumbnailType.Normal, 			new TypePartsOption(true, 				true, 					true, 					false, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
			{ ThumbnailType.Edit,				new TypePartsOption(true, 				true, 					true, 					true, 							true, 					false, 						false, 				false, 					true, 					true, 					false) },
			{ ThumbnailType.Traning,			new TypePartsOption(true, 				true, 					true, 					true, 							true, 					true, 						false, 				true, 					true, 					true, 					false) },
			{ ThumbnailType.Liblary,			new TypePartsOption(true, 				true, 					false, 					false, 							false, 					false, 						false, 				false, 					false, 					true, 					true) },
			{ ThumbnailType.Pazzle,				new TypePartsOption(true, 				true, 					true, 					false, 							false, 					false, 						false, 				false, 					true, 					false, 					false) },
			// 使い捨てカード進化系
			{ ThumbnailType.AwakeningBase,		new TypePartsOption(true, 				true, 					true,					false, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
			{ ThumbnailType.AwakeningTokimeki,	new TypePartsOption(true, 				true, 					true,					false, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
			{ ThumbnailType.AwakeningKirameki,	new TypePartsOption(true, 				true, 					true,					false, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
			// カードアルバム
			{ ThumbnailType.AlbumCard,			new TypePartsOption(true, 				true, 					true,					false, 							false, 					false, 						true, 				false, 					true, 					true, 					false) },
			{ ThumbnailType.AlbumOther,			new TypePartsOption(true, 				true, 					false,					false, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
			{ ThumbnailType.Other,				new TypePartsOption(true, 				true, 					true, 					false, 							false, 					false, 						false, 				false, 					true, 					false, 					false) },
			// 何も表示しない
			{ ThumbnailType.None,				new TypePartsOption(false, 				false, 					false, 					false, 							false, 					false, 						false, 				false, 					false, 					false, 					false) },
			// メンバーカード
			{ ThumbnailType.Member,				new TypePartsOption(true, 				true, 					true, 					true, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
			// カードブースト記念キャンペーン
			{ ThumbnailType.EventBoost,			new TypePartsOption(true, 				true, 					false, 					false, 							false, 					false, 						false, 				false, 					false, 					false,					false) },
			// 思い出カード
			{ ThumbnailType.Memorial,			new TypePartsOption(true, 				true, 					false, 					false, 							false, 					false, 						false, 				false, 					true, 					true, 					false) },
		};

#endregion

		// ======================================================================
		// 一時
		// ======================================================================

#region Member Field

		/// <summary>
		/// 親
		/// </summary>
		[Header("default")]
		public RectTransform MyRectTransform;

		/// <summary>
		/// 撮影画像
		/// </summary>
		[SerializeField]
		private RawImage loadingImage;

		/// <summary>
		/// フレームパーツ
		/// </summary>
		[SerializeField]
		private FrameParts frameParts;

		/// <summary>
		/// レアパーツ
		/// </summary>
		[SerializeField]
		private RareParts rarePart;

		/// <summary>
		/// レベルパーツ
		/// </summary>
		[SerializeField]
		private LevelParts levelParts;

		/// <summary>
		/// バッジパーツ
		/// </summary>
		[SerializeField]
		private BadgeParts badgeParts;

		/// <summary>
		/// デッキ編集パーツ
		/// </summary>
		[SerializeField]
		private DeckEditParts deckEditParts;

		/// <summary>
		/// 絆パーツ
		/// </summary>
		[SerializeField]
		private BranchParts branchParts;

		/// <summary>
		/// 思い出パーツ
		/// </summary>
		[SerializeField]
		private MemoriesParts memoriesParts;

		/// <summary>
		/// チェックパーツ
		/// </summary>
		[SerializeField]
		private CheckCountParts checkCountParts;

		/// <summary>
		/// ブーストパーツ
		/// </summary>
		[SerializeField]
		private BoostParts boostPart;

		/// <summary>
		/// Unknownパーツ
		/// </summary>
		[SerializeField]
		private UnknownParts unknownPart;

		/// <summary>
		/// 使用可能パーツ
		/// </summary>
		[SerializeField]
		private AvailableParts availableParts;

		/// <summary>
		/// サムネイル描画用テクスチャリソースを自生成するかどうか
		/// </summary>
		private bool selfLoading = true;

		#endregion

		#region Instance Field

		/// <summary>
		/// カード状態状態
		/// </summary>
		[System.NonSerialized]
		public Card UserCard;

		/// <summary>
		/// カードマスター
		/// </summary>
		[System.NonSerialized]
		public Quanonia.Card MasterCard;

		/// <summary>
		/// カード特性
		/// </summary>
		[System.NonSerialized]
		public CardProperty MasterProperty;

		/// <summary>
		/// ローディングアイコンプレハブのインスタンス
		/// </summary>
		private GameObject loadingIcon;

		/// <summary>
		/// テクスチャリソース
		/// </summary>
		private MenuResourceManager.TextureResource texRes;

		/// <summary>
		/// コルーチンの実行元
		/// </summary>
		private MonoBehaviour coroutineParent;

		#endregion

		#region Static Field

		/// <summary>
		/// 種類
		/// </summary>
		private ThumbnailType type;

		#endregion

		#region Option Method

		/// <summary>
		/// レベルパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableLevel(bool isEnable)
		{
			// Only toggles the node; the next SetupParts call sets it again from the table, so
			// this override lasts until the icon is set up again.
			levelParts.Node.SetActive(isEnable);
		}

		/// <summary>
		/// バッジパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableBadge(bool isEnable)
		{
			badgeParts.Node.SetActive(isEnable);
		}

		#endregion

		#region Create Method

		/// <summary>
		/// サムネイル生成
		/// </summary>
		/// <param name="card"></param>
		/// <param name="type"></param>
		/// <param name="coroutineParent"></param>
		/// <returns></returns>
		public static ThumbnailIconController CreateCardThumbnailListNode(Card card, ThumbnailType type, MonoBehaviour coroutineParent = null)
		{
			// Without the resource manager the icon could never load a texture, so creation stops
			// and returns null; callers must handle a null result.
			if (SingletonBehaviour<MenuResourceManager>.Instance == null)
			{
				Debug.LogError("CreateCardThumbnailListNode MenuResourceManager is noting");
				return null;
			}

			// Instances come from the pool under the key "thumbnailicon" and may be reused, so
			// every field set here overwrites whatever the previous use left.
			GameObject obj = DigitalRuby.Pooling.SpawningPool.CreateFromCache("thumbnailicon");
			ThumbnailIconController component = obj.GetComponent<ThumbnailIconController>();
			if (component == null)
			{
				Debug.LogError("CreateCardThumbnailListNode Obj is not have ThumbnailIconController");
				return null;
			}

			// 参照
			component.UserCard = card;
			// Only references are stored here; no part is initialized and no texture is requested
			// until SetupCardData or the controller's initialization runs. The property here
			// always comes from GetCardProperty, while SetupCardData picks an awakening-based
			// property for the Tokimeki and Kirameki types.
			component.MasterCard = MasterUtil.GetCardMaster(card);
			component.MasterProperty = MasterUtil.GetCardProperty(card);
			component.type = type;

			// コルーチン
			component.coroutineParent = coroutineParent;
			// A null coroutineParent means the loading coroutine later runs on this component
			// itself.
			return component;
		}

		#endregion

		#region Delete Method

		/// <summary>
		/// 終了化
		/// </summary>
		public void DeleateCardThumbnailListNode()
		{
			// Releasing first uses the current UserCard and type to build the file name, so it
			// must run before Reset or any field change.
			ReleaseTexture();
			if (loadingIcon != null)
			{
				GameObject.Destroy(loadingIcon);
				loadingIcon = null;
			}

			// 初期化
			Reset();
			// Detaching with worldPositionStays false before returning to the cache keeps the
			// pooled object out of the caller's hierarchy.
			this.gameObject.transform.SetParent(null, false);
			DigitalRuby.Pooling.SpawningPool.ReturnToCache(this.gameObject);
		}

		/// <summary>
		/// テクスチャの解放
		/// </summary>
		public void ReleaseTexture()
		{
			// When the icon does not load its own texture, texture handling belongs to the caller,
			// so nothing is stopped or released.
			if (!this.selfLoading) { return; }

			// Stops the loading coroutine only when it was started on this component; a coroutine
			// started through coroutineParent belongs to that other behaviour and is not stopped
			// by this call.
			this.StopAllCoroutines();

			// texRes is only set by RequestLoadThumbnail, so the release call is made once per
			// acquired resource; clearing the field first keeps a second ReleaseTexture from
			// releasing again.
			if (this.texRes != null)
			{
				this.texRes = null;
				SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResource(GetTextureFileName());
			}

			// Clears the image so a pooled or reused icon never shows the previous card's
			// thumbnail while the next one loads.
			loadingImage.texture = null;
		}

#endregion

		// ======================================================================
		// 実装
		// ======================================================================

		#region Implementation Method

		// ---------------------------------
		// Initialize
		// ---------------------------------

		/// <summary>
		/// 初期化時に呼ばれる
		/// </summary>
		protected override void OnInitailize()
		{
			// Activation comes first because RequestLoadThumbnail, reached through SetupParts,
			// only starts the loading coroutine when the object is active in the hierarchy.
			gameObject.SetActive(true);
			loadingImage.gameObject.SetActive(true);

			// パーツの設定
			SetupParts();

			// 基底処理
			base.OnInitailize();
		}

		#endregion

		#region Load Method

		/// <summary>
		/// カードデータをセットアップ
		/// </summary>
		/// <param name="card"></param>
		/// <param name="thumbnailType">CreateCardThumbnail時、指定したtype番号を変更しないに設定します</param>
		public void SetupCardData(Card card, ThumbnailType thumbnailType, bool isLoading = true)
		{
			// The flag is set before any release so that ReleaseTexture and RequestLoadThumbnail
			// below follow the new mode; with isLoading false the caller supplies textures through
			// SetThumbnailTextureImage.
			selfLoading = isLoading;
			//
			if (card == null)
			{
				// Release must happen before UserCard is cleared, because the file name passed to
				// the release is computed from UserCard and type.
				ReleaseTexture();

				this.UserCard			= null;
				this.MasterCard			= null;
				this.MasterProperty		= null;
			}
			else
			{
				// 既に初期化されている場合、一度、表示を消して再度表示する
				if (IsInitialize)
				{
					// Releasing before type and UserCard are replaced makes the release use the
					// old card's file name; doing it after would release the new card's resource
					// instead.
					ReleaseTexture();
				}

				//
				this.type = thumbnailType;

				this.UserCard = card;
				this.MasterCard = MasterUtil.GetCardMaster(card);
				// For the two awakening types the property is looked up from the master card and
				// awakening kind, so frame color, rare sprites and skill icon match that awakening
				// stage instead of the card's current one.
				switch (type)
				{
					case ThumbnailType.AwakeningKirameki:
						this.MasterProperty = MasterUtil.GetCardPropertyFromCardAndAwakeningType(this.MasterCard, CardAwakening.Kirameki);
						break;

					case ThumbnailType.AwakeningTokimeki:
						this.MasterProperty = MasterUtil.GetCardPropertyFromCardAndAwakeningType(this.MasterCard, CardAwakening.Tokimeki);
						break;

					default:
						this.MasterProperty = MasterUtil.GetCardProperty(card);
						break;
				}

				// 初期化
				if (!IsInitialize)
				{
					// First use goes through the controller's initialization, which by its
					// override reaches SetupParts; later calls refresh the parts directly.
					Initialize();
				}
				else
				{
					SetupParts();
				}
			}
		}

		/// <summary>
		/// パーツのセットアップ
		/// </summary>
		public void SetupParts()
		{
			// Resets the selectable state to true, which also hides the unknown background, before
			// parts are rebuilt.
			EnableBloking(true);

			// Direct indexing; see the table for which parts each type turns on.
			TypePartsOption option = PartOptionArray[type];
			frameParts.Initialize(this, option.IsFrameParts);
			rarePart.Initialize(this, option.IsRareParts);
			levelParts.Initialize(this, option.IsLevelParts);
			badgeParts.Initialize(this, option.IsBadgeParts);
			deckEditParts.Initialize(this, option.IsDeckEditParts);
			branchParts.Initialize(this, option.IsBranchParts);
			checkCountParts.Initialize(this, option.IsCheckCountParts);
			memoriesParts.Initialize(this, option.IsMemoriesParts);
			boostPart.Initialize(this, option.IsBoostParts);
			unknownPart.Initialize(this, option.IsUnknownParts);
			availableParts.Initialize(this, option.IsAvailableParts);

			// Runs after the parts so the frame and other parts are already set when the texture,
			// possibly already cached, is applied.
			RequestLoadThumbnail();
		}

		/// <summary>
		/// 条件に応じてリソースを解放
		/// </summary>
		private void OnDestroy()
		{
			// Ensures the texture resource is released even when the object is destroyed without
			// going back to the pool.
			ReleaseTexture();
		}

		#endregion

		// ---------------------------------
		// LoadThumbnail
		// ---------------------------------

		#region Thumbnail Method

		/// <summary>
		/// サムネイル画像をロードする
		/// </summary>
		public void RequestLoadThumbnail() 
		{
			// With selfLoading false no resource is acquired, so ReleaseTexture has nothing to
			// release either.
			if(!selfLoading) { return; }

			// The resource obtained here is later released by ReleaseTexture under the file name
			// computed again at that time, so UserCard and type must not change between the two
			// without a release in between.
			this.texRes = SingletonBehaviour<MenuResourceManager>.Instance.ThumbnailTexResDicManager.GetThumbnailTextureResource(GetTextureFileName());

			// A null texture means loading is still in progress; a non-null texture is shown at
			// once without a coroutine.
			if (this.texRes.Texture == null)
			{
				// Unity cannot start a coroutine on an inactive object; when inactive nothing
				// happens here and the texture only appears after this method runs again.
				if (gameObject.activeInHierarchy)
				{
					// Running the coroutine on coroutineParent lets loading continue under another
					// behaviour's lifetime; the icon's own StopAllCoroutines does not reach it.
					if (coroutineParent == null)
					{
						StartCoroutine(WaitLoading(this.texRes));
					}
					else
					{
						coroutineParent.StartCoroutine(WaitLoading(this.texRes));
					}
				}
			}
			else
			{
				// Re-enables the image in case an earlier WaitLoading disabled it, and hides a
				// loading icon left from a previous load.
				loadingImage.enabled = true;
				loadingImage.texture = texRes.Texture;

				if (loadingIcon != null)
				{
					loadingIcon.SetActive(false);
				}
			}
		}

		/// <summary>
		/// テクスチャリソースファイル名取得
		/// </summary>
		/// <returns></returns>
		private string GetTextureFileName() 
		{
			// A null name is returned for an empty icon; callers pass it on as the resource key or
			// append it to the scheme string as nothing.
			if(UserCard == null) { return null; }

			// Starts from the resource index stored on the user card and overrides it only for the
			// two awakening thumbnail types; every other type keeps the card's own index.
			CardResourceIndex awakeningType		= (CardResourceIndex)UserCard.resource_idx;
			
			switch (type)
			{
				case ThumbnailType.AwakeningTokimeki:
					awakeningType = CardResourceIndex.Tokimeki;
					break;
				case ThumbnailType.AwakeningKirameki:
					awakeningType = CardResourceIndex.Kirameki;
					break;
			}
			// For example a card whose resource_idx is the normal index but shown as
			// AwakeningKirameki loads the Kirameki thumbnail file.
			return MasterUtil.GetCardFileName(CardSize.Thumbnail, UserCard, awakeningType) ;
		}

		/// <summary>
		/// テクスチャリソースロード待ち
		/// </summary>
		/// <param name="texRes"></param>
		/// <returns></returns>
		private IEnumerator WaitLoading(MenuResourceManager.TextureResource texRes)
		{
			#region Append LoadingIcon

			// The loading icon is created once per controller and reused on later loads by
			// reactivating it.
			if (loadingIcon == null)
			{
				loadingIcon = LoadingIcon.CreateLoadingIcon(this.gameObject.transform, Vector3.zero);
				if (loadingIcon == null)
				{
					// If the loading icon cannot be created the coroutine ends here, before the
					// image is hidden, so the texture is never assigned by this run.
					yield break;
				}
			}
			else
			{
				loadingIcon.SetActive(true);
			}
			
			#endregion

			// Hides the image while loading so no empty or stale texture is shown under the
			// loading icon.
			loadingImage.enabled = false;

			// The do-while always waits at least one frame, then keeps polling each frame until
			// the resource's Loading flag turns true.
			do
			{
				yield return null;
			}
			while (!texRes.Loading);

			// Assigns whatever texture the resource holds once Loading is true.
			SetThumbnailTextureImage(texRes);

			if (this.loadingIcon != null)
			{
				this.loadingIcon.SetActive(false);
			}
		}

		/// <summary>
		/// テクスチャに画像を代入
		/// </summary>
		/// <param name="texRes"></param>
		public void SetThumbnailTextureImage(MenuResourceManager.TextureResource texRes)
		{
			// Public so callers that set selfLoading false can supply their own texture resource.
			loadingImage.texture = texRes.Texture;
			loadingImage.enabled = true;
		}

		#endregion

		// ---------------------------------
		// Parts Method
		// ---------------------------------

		#region Basing Editing Blocking Method

		/// <summary>
		/// BASINGパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableBasingParts(bool isEnable)
		{
			// Only the image component is toggled; the deck edit node itself stays as SetupParts
			// left it.
			deckEditParts.Basing.enabled = isEnable;
		}

		/// <summary>
		/// bondBARパーツの表示変更
		/// </summary>
		/// <param name="isLimit"></param>
		/// <param name="isVoice"></param>
		public void EnableBranchParts(bool isLimit, bool isVoice)
		{
			// Sets both bond bar markers at once; EnableLimitBreak and EnableNewVoice set them one
			// at a time.
			branchParts.Limit.enabled = isLimit;
			branchParts.NewVoice.enabled = isVoice;
		}

		/// <summary>
		/// CheckCountBARパーツの表示変更
		/// </summary> 
		/// <param name="isEnable"></param>
		public void EnableCheckCountParts(bool isEnable, int count = 0)
		{
			// Background and number always share one state.
			checkCountParts.BackGround.enabled = isEnable;
			checkCountParts.Number.enabled = isEnable;
			// Zero or negative counts show no number, e.g. count 0 gives an empty text while 12
			// gives "12"; the instance scheme then writes "-" followed by that text.
			if (count <= 0)
			{
				checkCountParts.Number.text = string.Empty;
			}
			else
			{
				checkCountParts.Number.text = count.ToString();
			}
		}

		/// <summary>
		/// リミットブレイクのパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableLimitBreak(bool isEnable)
		{
			// Both this and EnableBranchParts drive the same image, so the last call wins.
			branchParts.Limit.enabled = isEnable;
		}
		
		/// <summary>
		/// 新ボイスのパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableNewVoice(bool isEnable)
		{
			branchParts.NewVoice.enabled = isEnable;
		}
		
		/// <summary>
		/// BlockingPartsの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableBloking(bool isEnable)
		{
			// The stored flag is written into the scheme string as its second segment, "/1" or
			// "/0".
			isEnableSelect = isEnable;

			// Selectable and unknown are opposite states: disabling selection shows the unknown
			// background, enabling it hides it.
			EnableUnkown(!isEnable);
		}
		/// <summary>
		/// Set true by every SetupParts call, so a caller's false must be applied again after each
		/// setup.
		/// </summary>
		private bool isEnableSelect;
		

		#endregion

		#region Edit Method

		/// <summary>
		/// UNITINGパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableEditing(bool isEnable)
		{
			// Cleared again by DeckEditParts.Initialize on each SetupParts call.
			deckEditParts.Uniting.enabled = isEnable;
		}

		#endregion

		#region Memories Method

		/// <summary>
		/// メモリーズのパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void SetMemoreis(bool isEnable, int num, int numMax)
		{
			// Passes through to the part, which stores the numbers for the scheme and shows them
			// as "num/numMax".
			memoriesParts.SetMemoreis(isEnable, num, numMax);
		}

		#endregion

		#region Unkown

		/// <summary>
		/// unknownパーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		public void EnableUnkown(bool isEnable)
		{
			// Only the background image changes; the part's node visibility comes from the table
			// during SetupParts.
			unknownPart.BackGround.enabled = isEnable;
		}

		#endregion

		#region Available Method

		/// <summary>
		/// 使用可能パーツの表示変更
		/// </summary>
		/// <param name="isEnable"></param>
		/// <param name="num"></param>
		public void EnableAvailable(bool isEnable, int num)
		{
			// Counts above 999 are shown as 999 by the part.
			availableParts.SetAvailable(isEnable, num);
		}

		#endregion

		#region Param Scheme

		/// <summary>
		/// パラメータSchemeの作成
		/// </summary>
		/// <returns></returns>
		public string CreateParamScheme()
		{
			// Segments are appended in a fixed order: file name, select flag, then frame, rare,
			// level, badge, deck edit, bond bar, check bar, memories bar, boost, unknown,
			// available. The static version keeps the same order, so both produce strings of the
			// same layout.
			StringBuilder builder = new StringBuilder();
			builder.Append(GetTextureFileName());
			// For example a selectable icon with file name F starts the string as "F/1".
			builder.AppendFormat("/{0:D1}", isEnableSelect ? 1 : 0);

			// Frameパーツ
			frameParts.CreateParamScheme(builder);

			// Rareパーツ
			rarePart.CreateParamScheme(builder);

			// Levelパーツ
			levelParts.CreateParamScheme(builder);

			// Badgeパーツ
			badgeParts.CreateParamScheme(builder);

			// deckEditBarパーツ
			deckEditParts.CreateParamScheme(builder);

			// branchBarパーツ
			branchParts.CreateParamScheme(builder);

			// checkCountBarパーツ
			checkCountParts.CreateParamScheme(builder);

			// memoriesBarパーツ
			memoriesParts.CreateParamScheme(builder);
			
			// boostパーツ
			boostPart.CreateParamScheme(builder);

			// unknownパーツ
			unknownPart.CreateParamScheme(builder);

			// availableパーツ
			availableParts.CreateParamScheme(builder);

			return builder.ToString();
		}

		/// <summary>
		/// パラメータSchemeの作成 静的処理
		/// </summary>
		/// <returns></returns>
		public static string CreateParamSchemeInfo(ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
		{
			// Without a user card there is no file name, so an empty string is returned instead of
			// a partial scheme.
			if (userCard == null)
			{
				return string.Empty;
			}

			StringBuilder builder = new StringBuilder();
			// Same file name rule as GetTextureFileName, applied to the condition's type instead
			// of the instance field.
			CardResourceIndex awakeningType = (CardResourceIndex)userCard.resource_idx;
			if (condition.ThumbnailType == ThumbnailType.AwakeningTokimeki) { awakeningType = CardResourceIndex.Tokimeki; }
			else if (condition.ThumbnailType == ThumbnailType.AwakeningKirameki) { awakeningType = CardResourceIndex.Kirameki; }
			builder.Append(MasterUtil.GetCardFileName(CardSize.Thumbnail, userCard, awakeningType));
			// The condition's select flag takes the place of the instance's isEnableSelect.
			builder.AppendFormat("/{0:D1}", condition.IsEnableSelect ? 1 : 0);

			// Frameパーツ
			FrameParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// Rareパーツ
			RareParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// Levelパーツ
			LevelParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// Badgeパーツ
			BadgeParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// deckEditBarパーツ
			DeckEditParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// branchBarパーツ
			BranchParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// checkCountBarパーツ
			CheckCountParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// memoriesBarパーツ
			MemoriesParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// boostパーツ
			BoostParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// unknownパーツ
			UnknownParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			// availableパーツ
			AvailableParts.CreateParamSchemeInfo(builder, condition, userCard, masterCard, propetyCard);

			return builder.ToString();
		}

		/// <summary>
		/// ThumbnailType毎で表示条件を変えるパーツ設定
		/// </summary>
		public class ParamSchemeCondition
		{
			public ThumbnailType ThumbnailType;
			public bool IsEnableSelect;
			public bool IsUnit;
			public bool IsBasing;
			public bool IsLimit;
			public bool IsNewVoice;
			public bool IsMemoriesParts;
			public int MemoriesNumber;
			public int MemoriesNumberMax;
			public bool IsCheckCountParts;
			public int CheckCountNumber;
			public int CheckCountNumberMax;
			/// <summary>
			/// Read only by UnknownParts.CreateParamSchemeInfo, where any value above zero is
			/// written as shown.
			/// </summary>
			public int IsUnknown;
			/// <summary>
			/// 使用可能かどうか
			/// </summary>
			public bool IsAvailable;

			public ParamSchemeCondition()
			{
				// A new condition starts as Normal with selection enabled and every other shown
				// flag and number off.
				Initialize();
			}

			/// <summary>
			/// Reusing one condition object for several cards requires calling this between uses;
			/// otherwise earlier flags and counts leak into the next scheme.
			/// </summary>
			public void Initialize(ThumbnailType type = ThumbnailType.Normal)
			{
				this.ThumbnailType = type;
				IsEnableSelect		= true;
				IsUnit				= false;
				IsBasing			= false;
				IsLimit				= false;
				IsNewVoice			= false;
				IsMemoriesParts		= false;
				MemoriesNumber		= 0;
				MemoriesNumberMax	= 0;
				IsCheckCountParts	= false;
				CheckCountNumber	= 0;
				CheckCountNumberMax = 0;
				IsAvailable			= false;
			}
		}

		/// <summary>
		/// パーツベース
		/// </summary>
		[System.Serializable]
		public class PartsBase
		{
			/// <summary>
			/// The root object of the part; the base Initialize only toggles it, and subclasses
			/// reset their own images on top of that.
			/// </summary>
			public GameObject Node;

			public virtual void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				// Subclasses that do not call this, such as LevelParts, set Node themselves.
				Node.SetActive(isEnable);
			}

			public virtual void CreateParamScheme(StringBuilder builder)
			{
			}
		}

		/// <summary>
		/// フレームパーツ
		/// </summary>
		[System.Serializable]
		public class FrameParts : PartsBase
		{
			/// <summary>
			/// フレーム本体の表示管理
			/// </summary>
			public Image		Frame;

			/// <summary>
			/// 装飾パーツ
			/// </summary>
			public Image		AccentBase;

			/// <summary>
			/// スキル発動アイコン
			/// </summary>
			public Image		SkillIconBase;

			/// <summary>
			/// スキル発動アイコンを表示するかどうかの管理値
			/// </summary>
			public bool			IsIcon			= true;

			/// <summary>
			/// パーツのフラグ判別
			/// </summary>
			private enum PartsFlag
			{
				/// <summary>
				/// Bit positions for the scheme value: frame is 1, accent is 2, skill icon is 4.
				/// </summary>
				Frame,
				Accsent,
				Icon,
			}

			/// <summary>
			/// パーツのフォーマット
			/// </summary>
			private const string SchemeFormat = "/{0:D1}";

			/// <summary>
			/// All three images follow isEnable first, so a disabled frame part leaves nothing
			/// shown from an earlier card.
			/// </summary>
			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);
				Frame.enabled			= isEnable;
				AccentBase.enabled		= isEnable;
				SkillIconBase.enabled	= isEnable;

				// Color and sprite work is skipped when hidden, so no master lookups run for types
				// whose row turns the frame off.
				if (!isEnable) { return; }

				// The frame always takes the attribute color; the accent takes the same color only
				// when it stays visible.
				Color attributeCollor = MasterUtil.GetScoreAttributeCollor(parent.MasterProperty);
				{
					Frame.color = attributeCollor;

					// Accent and skill icon need a Kyaraful master card with a property and are
					// never shown on Memorial thumbnails; in that case only the frame stays
					// enabled, giving scheme value 1.
					if (parent.MasterCard == null || parent.MasterCard.type != (long)CardType.Kyaraful || parent.MasterProperty == null || parent.type == ThumbnailType.Memorial)
					{
						AccentBase.enabled = false;
						SkillIconBase.enabled = false;
					}
					else
					{
						AccentBase.color = attributeCollor;

						// A card without an active skill id, or with skill level zero or below,
						// keeps the accent but hides the skill icon, giving scheme value 3.
						if (parent.MasterProperty.active_skill_id == 0 || parent.UserCard.active_skill_level <= 0)
						{
							SkillIconBase.enabled = false;
						}
						else
						{
							// During gameplay the sprite name depends on the current stage's limit
							// type; outside gameplay POKECOUNT is used.
							GameMainManager gameMainManager = GameMainManager.GetInstance();
							if (gameMainManager != null)
							{
								SkillIconBase.sprite = SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillSpriteName(parent.MasterProperty, parent.UserCard.active_skill_level, gameMainManager.StageManager.CurrentLimitType));
							}
							else
							{
								SkillIconBase.sprite = SingletonBehaviour<MenuResourceManager>.Instance.GetSpriteFromCommonPuzzleTexture(MasterUtil.GetSkillSpriteName(parent.MasterProperty, parent.UserCard.active_skill_level, LimitType.POKECOUNT));
							}

						}
					}
				}
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// Reads back the enabled states, so the value reflects what Initialize actually
				// showed.
				builder.AppendFormat(SchemeFormat,
					CreateParamSchemeValue(Frame.enabled, AccentBase.enabled, SkillIconBase.enabled));
			}

			/// <summary>
			/// パーツのSchemeの作成数値
			/// </summary>
			/// <param name="isFrame"></param>
			/// <param name="isAccent"></param>
			/// <param name="isIcon"></param>
			/// <returns></returns>
			public static int CreateParamSchemeValue(bool isFrame, bool isAccent, bool isIcon)
			{
				// Adds one bit per shown image, e.g. frame and accent without icon gives 1 + 2 =
				// 3, and all three give 7; D1 pads to at least one digit.
				return
					((isFrame ? 1 : 0) << (int)PartsFlag.Frame) +
					((isAccent ? 1 : 0) << (int)PartsFlag.Accsent) +
					((isIcon ? 1 : 0) << (int)PartsFlag.Icon);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <returns></returns>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Falls back to 0 when the type has no row, the row's rare flag is off, or
				// property or user card is missing.
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsRareParts ||
					 propetyCard == null || userCard == null)
				{
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(false, false, false));
				}
				else
				{
					// Mirrors the instance rule: non-Kyaraful, missing master or Memorial gives 1,
					// a usable active skill gives 7, otherwise 3.
					if (masterCard == null || masterCard.type != (long)CardType.Kyaraful || condition.ThumbnailType == ThumbnailType.Memorial)
					{
						builder.AppendFormat(SchemeFormat,
							CreateParamSchemeValue(true, false, false));
					}
					else if (propetyCard.active_skill_id != 0 && userCard.active_skill_level > 0)
					{
						builder.AppendFormat(SchemeFormat,
							CreateParamSchemeValue(true, true, true));
					}
					else
					{
						builder.AppendFormat(SchemeFormat,
							CreateParamSchemeValue(true, true, false));
					}
				}
			}
		}

		/// <summary>
		/// レア度パーツ
		/// </summary>
		[System.Serializable]
		public class RareParts : PartsBase
		{
			/// <summary>
			/// 画像群
			/// </summary>
			public Image[]	Rare;
			/// <summary>
			/// 進化値：通常
			/// </summary>
			public Sprite	SpriteNormal;
			/// <summary>
			/// 進化値：ときめきの泉
			/// </summary>
			public Sprite	SpriteTokimeki;
			/// <summary>
			/// 進化値：煌めきの十字架
			/// </summary>
			public Sprite	SpriteKirameki;
			/// <summary>
			/// 更新してめておく値
			/// </summary>
			private long awakeningType;

			/// <summary>
			/// Two segments: the count of shown rarity images, then the awakening type number.
			/// </summary>
			private const string SchemeFormat = "/{0:D1}/{1:D1}";

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);

				// All images are cleared first so a reused icon with lower rarity does not keep
				// extra images from the previous card.
				foreach (Image rare in Rare)
				{
					rare.enabled = false;
				}

				// Stays 0 unless a property is present, so a card without a property is written as
				// awakening type 0.
				awakeningType = 0;
				if (isEnable && parent.MasterCard != null)
				{
					// Shows one image per rarity step, capped by the array length; e.g. rarity 4
					// with five images enables the first four, rarity 7 with five images enables
					// all five.
					for (int i = 0; i < Mathf.Min(Rare.Length, parent.MasterCard.rarity); i++)
					{
						Rare[i].enabled = true;
						if (parent.MasterProperty == null)
						{
							Rare[i].sprite = this.SpriteNormal;
						}
						else 
						{
							// Stored for the scheme; the sprite switch below uses the same value,
							// and unknown awakening values fall back to the normal sprite.
							awakeningType = parent.MasterProperty.awakening_type;
							switch ((CardAwakening)parent.MasterProperty.awakening_type)
							{
								case CardAwakening.Kirameki:
									Rare[i].sprite = this.SpriteKirameki;
									break;

								case CardAwakening.Tokimeki:
									Rare[i].sprite = this.SpriteTokimeki;
									break;

								default:
									Rare[i].sprite = this.SpriteNormal;
									break;
							}
						}
					}
				}
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// Counts enabled images rather than reading rarity, so the value matches what is
				// shown, including the array-length cap.
				int count = 0;
				foreach (Image rare in Rare)
				{
					if (rare.enabled)
					{
						count++;
					}
				}
				// For example four images with awakening type 0 append "/4/0".
				builder.AppendFormat(SchemeFormat,
					count,
					awakeningType);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <returns></returns>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Writes "/0/0" when the type hides the rare part or master card or property is
				// missing.
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsRareParts ||
					masterCard == null || propetyCard == null)
				{
					builder.AppendFormat(SchemeFormat,
						0,
						0);
				}
				else
				{
					// Uses raw rarity here, so a rarity above the image count gives a larger
					// number than the instance version would.
					builder.AppendFormat(SchemeFormat,
						masterCard.rarity,
						propetyCard.awakening_type);
				}
			}
		}

		/// <summary>
		/// レベルパーツ
		/// </summary>
		[System.Serializable]
		public class LevelParts : PartsBase
		{
			/// <summary>
			/// レベル表示(Lv: xxx)
			/// </summary>
			public Text		Level;

			/// <summary>
			/// リミット数表示(+xx)
			/// </summary>
			public Text		Limit;

			/// <summary>
			/// The level segment is "/1" or "/0", then the level text, then an optional "+rank"
			/// with no separator.
			/// </summary>
			private const string SchemeFormat = "/{0:D1}";
			private const string LimitFormat = "+{0}";

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				// 通常カード以外なら非表示
				if (parent.MasterCard != null && parent.MasterCard.type != (long)CardType.Kyaraful)
				{
					// Level is forced off for master cards that are not Kyaraful, whatever the
					// table says; a missing master card leaves the table's choice.
					isEnable = false;
				}

				// Sets the node directly instead of calling the base, because isEnable may have
				// been overridden above.
				Node.SetActive(isEnable);

				// Both texts are cleared first so a hidden part contributes only its flag to the
				// scheme.
				Level.text	= string.Empty;
				Limit.text	= string.Empty;

				if (isEnable)
				{
						// Requires a non-null UserCard whenever the part is shown.
						Level.text = parent.UserCard.level.ToString();
						// A limit break rank of 0 hides the "+" text; rank 3 shows "+3".
						if (parent.UserCard.limitbreak_rank > 0)
						{
							Limit.enabled = true;
							Limit.text = string.Format(LimitFormat, parent.UserCard.limitbreak_rank);
						}
						else
						{
							Limit.enabled = false;
						}
				}
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// Uses the Level text component's enabled state, which Initialize does not change,
				// while Node is the part that is toggled.
				builder.AppendFormat(SchemeFormat,
					Level.enabled ? 1 : 0);
				// For example level 50 with limit break rank 3 appends "/1", "50" and "+3", giving
				// "/150+3".
				builder.AppendFormat("{0}",
					Level.text);
				if (!string.IsNullOrEmpty(Limit.text))
				{
					builder.AppendFormat("{0}",
						Limit.text);
				}
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <returns></returns>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Writes "/0" and nothing else when the type hides the level part or no user card
				// is given.
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsLevelParts ||
					userCard == null)
				{
					builder.AppendFormat(SchemeFormat, 0);
					builder.AppendFormat("{0}", string.Empty);
				}
				else
				{
					// Unlike Initialize, no Kyaraful check is made here, so a non-Kyaraful card
					// still writes "/1" and its level.
					builder.AppendFormat(SchemeFormat, 1);
					builder.AppendFormat("{0}", userCard.level);
					if (userCard.limitbreak_rank > 0)
					{
						// Same "+rank" text as Limit.text, so both versions append identical
						// characters.
						builder.AppendFormat(LimitFormat, userCard.limitbreak_rank);
					}
				}
			}
		}

		/// <summary>
		/// バッジパーツ
		/// </summary>
		[System.Serializable]
		public class BadgeParts : PartsBase
		{
			/// <summary>
			/// New!!表示
			/// </summary>
			public Image		AlertNew;

			/// <summary>
			/// ストーリー解放表示
			/// </summary>
			public Image		AlertEX;

			/// <summary>
			/// ロック
			/// </summary>
			public Image		Lock;

			/// <summary>
			/// One digit carrying the three badge bits.
			/// </summary>
			private const string SchemeFormat = "/{0:D1}";

			/// <summary>
			/// パーツのフラグ判別
			/// </summary>
			private enum PartsFlag
			{
				/// <summary>
				/// Bit values: New is 1, Ex is 2, Lock is 4.
				/// </summary>
				New,
				Ex,
				Lock
			}

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				// When hidden, all three images are cleared so stale badges are not read into the
				// scheme.
				base.Initialize(parent, isEnable);

				// バッジ表示
				if (isEnable)
				{
					SetBadge(parent.UserCard);
				}
				else
				{
					AlertNew.enabled	= false;
					AlertEX.enabled		= false;
					Lock.enabled		= false;
				}
			}
			
			/// <summary>
			/// バッジ判定
			/// </summary>
			/// <param name="card"></param>
			private void SetBadge(Card card)
			{
				// 閲覧済みでないならN
				if (!CardDetailsOpendManager.IsOpend(card))
				{
					// The badges are exclusive with priority New, then story, then lock; an
					// unopened card never shows a lock even if protected.
					AlertNew.enabled = true;
					AlertEX.enabled = false;
					Lock.enabled = false;
				}
				// ストーリーEXなら表示
				else if (IsBadgeStory(card))
				{
					AlertNew.enabled = false;
					AlertEX.enabled = true;
					Lock.enabled = false;
				}
				// 鍵判定
				else
				{
					AlertNew.enabled = false;
					AlertEX.enabled = false;
					// Any non-zero protect value counts as locked.
					Lock.enabled = (card.protect == 0) ? false : true;
				}
			}
			
			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				builder.AppendFormat(SchemeFormat,
					CreateParamSchemeValue(AlertNew.enabled, AlertEX.enabled, Lock.enabled));
			}

			/// <summary>
			/// パーツのSchemeの作成数値
			/// </summary>
			/// <param name="isNew"></param>
			/// <param name="isEx"></param>
			/// <param name="isLock"></param>
			/// <returns></returns>
			public static int CreateParamSchemeValue(bool isNew, bool isEx, bool isLock)
			{
				// Since only one badge is set at a time, the value is 0, 1, 2 or 4.
				return
					((isNew ? 1 : 0) << (int)PartsFlag.New) +
					((isEx ? 1 : 0) << (int)PartsFlag.Ex) +
					((isLock ? 1 : 0) << (int)PartsFlag.Lock);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Writes "/0" when the type hides badges or no user card is given.
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsBadgeParts ||
					userCard == null)
				{
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(false, false, false));
				}
				else
				{
					// Same priority as SetBadge, computed from the card instead of image states.
					bool		isNew		= false;
					bool		isEx		= false;
					bool		isLock		= false;

					// 閲覧済みでないならNewを表示
					if (!CardDetailsOpendManager.IsOpend(userCard))
					{
						isNew = true;
					}
					else if (IsBadgeStory(userCard))
					{
						isEx = true;
					}
					else
					{
						// Lock is only considered when the card is opened and has no new story.
						isLock = userCard.protect == 0 ? false : true;
					}

					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(isNew, isEx, isLock));
				}
			}

			/// <summary>
			/// バッジがストーリーのバッジか判定
			/// </summary>
			private static bool IsBadgeStory(Card card)
			{
				// Both the instance and static paths go through this, keeping their story rule
				// identical.
				return StoryService.IsNewCardStory(card);
			}
		}

		/// <summary>
		/// デッキ挿入パーツ
		/// </summary>
		[System.Serializable]
		public class DeckEditParts : PartsBase
		{
			/// <summary>
			/// Unit済み
			/// </summary>
			public Image		Uniting;

			/// <summary>
			/// Base済み
			/// </summary>
			public Image		Basing;

			/// <summary>
			///  Schemeのフラグ
			/// </summary>
			private enum PartsFlag
			{
				/// <summary>
				/// Bit values: Unit is 1, Base is 2.
				/// </summary>
				Unit,
				Base
			}

			private const string SchemeFormat = "/{0:D1}";

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);

				// Both markers start hidden on every setup; only EnableEditing and
				// EnableBasingParts turn them on.
				Basing.enabled	= false;
				Uniting.enabled	= false;
			}
			
			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				builder.AppendFormat(SchemeFormat,
					CreateParamSchemeValue(Uniting.enabled, Basing.enabled));
			}

			/// <summary>
			/// パーツのSchemeの作成数値
			/// </summary>
			/// <param name="isUnit"></param>
			/// <param name="isBase"></param>
			/// <returns></returns>
			public static int CreateParamSchemeValue(bool isUnit, bool isBase)
			{
				// For example unit and base both shown gives 3.
				return
					((isUnit ? 1 : 0) << (int)PartsFlag.Unit) +
					((isBase ? 1 : 0) << (int)PartsFlag.Base);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Uses the condition's IsUnit and IsBasing when the type shows the deck edit part,
				// else "/0".
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsDeckEditParts)
				{
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(false, false));
				}
				else
				{
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(condition.IsUnit, condition.IsBasing));
				}
			}
		}

		/// <summary>
		/// 絆パーツ
		/// </summary>
		[System.Serializable]
		public class BranchParts : PartsBase
		{
			/// <summary>
			/// LimitBreak
			/// </summary>
			public Image		Limit;

			/// <summary>
			/// New Voice
			/// </summary>
			public Image		NewVoice;

			/// <summary>
			///  Schemeのフラグ
			/// </summary>
			private enum PartsFlag
			{
				/// <summary>
				/// Bit values: Limit is 1, Voice is 2.
				/// </summary>
				Limit,
				Voice
			}

			private const string SchemeFormat = "/{0:D1}";

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);

				// Both markers start hidden; EnableBranchParts, EnableLimitBreak and
				// EnableNewVoice turn them on.
				Limit.enabled	= false;
				NewVoice.enabled	= false;
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				builder.AppendFormat(SchemeFormat,
					CreateParamSchemeValue(Limit.enabled , NewVoice.enabled));
			}

			/// <summary>
			/// パーツのSchemeの作成数値
			/// </summary>
			/// <param name="isLimit"></param>
			/// <param name="isVoice"></param>
			/// <returns></returns>
			public static int CreateParamSchemeValue(bool isLimit, bool isVoice)
			{
				// For example limit shown without voice gives 1.
				return
					((isLimit ? 1 : 0) << (int)PartsFlag.Limit) +
					((isVoice ? 1 : 0) << (int)PartsFlag.Voice);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsDeckEditParts)
				{
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(false, false));
				}
				else
				{
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(condition.IsLimit, condition.IsNewVoice));
				}
			}
		}

		/// <summary>
		/// 思い出パーツ
		/// </summary>
		[System.Serializable]
		public class MemoriesParts : PartsBase
		{
			/// <summary>
			/// BG
			/// </summary>
			public Image		BackGround;
			/// <summary>
			/// NUMBER
			/// </summary>
			public Text			Number;

			/// <summary>
			///  Schemeのフラグ
			/// </summary>
			private enum PartsFlag
			{
				BG,
				Number
			}

			private const string SchemeFormat  = "/{0:D1}";
			/// <summary>
			/// Second segment carrying the two numbers, e.g. "-2-10".
			/// </summary>
			private const string SchemeFormat2 = "-{0}-{1}";

			/// <summary>
			/// Kept only so CreateParamScheme can write the numbers; reset to 0 on each Initialize.
			/// </summary>
			private int	num;
			private int	numMax;

			private const string textFormat = "{0}/{1}";
			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);

				// Hidden on every setup until SetMemoreis is called.
				BackGround.enabled	= false;
				Number.enabled		= false;
				Number.text			= string.Empty;
				num					= 0;
				numMax				= 0;
			}

			/// <summary>
			/// The numbers are stored even when isEnable is false, so the scheme still carries
			/// them.
			/// </summary>
			public void SetMemoreis(bool isEnable, int num, int numMax)
			{
				BackGround.enabled	= isEnable;
				Number.enabled		= isEnable;
				this.num			= num;
				this.numMax			= numMax;
				// For example num 2 and numMax 10 show "2/10".
				Number.text			= string.Format(textFormat, num, numMax);
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// Both images share one state, so the flag digit is 0 or 3.
				builder.AppendFormat(SchemeFormat,
					CreateParamSchemeValue(BackGround.enabled , Number.enabled));
				// For example a shown part with 2 of 10 appends "/3-2-10".
				builder.AppendFormat(SchemeFormat2,
					num , numMax);
			}

			/// <summary>
			/// パーツのSchemeの作成数値
			/// </summary>
			/// <param name="isBg"></param>
			/// <param name="isNumber"></param>
			/// <returns></returns>
			public static int CreateParamSchemeValue(bool isBg, bool isNumber)
			{
				return
					((isBg ? 1 : 0) << (int)PartsFlag.BG) +
					((isNumber ? 1 : 0) << (int)PartsFlag.Number);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Hidden types write "/0-0-0".
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsMemoriesParts)
				{
					// 表示しない
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(false, false));
					
					builder.AppendFormat(SchemeFormat2, 
						0, 0);
				}
				else
				{
					// 表示
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(condition.IsMemoriesParts, condition.IsMemoriesParts));
					if (condition.CheckCountNumber <= 0)
					{
						builder.AppendFormat(SchemeFormat2,
							0, 0);
					}
					else
					{
						builder.AppendFormat(SchemeFormat2,
							condition.MemoriesNumber, condition.MemoriesNumberMax);
					}
				}
			}
		}

		/// <summary>
		/// チェックカウントパーツ
		/// </summary>
		[System.Serializable]
		public class CheckCountParts : PartsBase
		{
			/// <summary>
			/// BG
			/// </summary>
			public Image		BackGround;
			/// <summary>
			/// NUMBER
			/// </summary>
			public Text			Number;

			/// <summary>
			///  Schemeのフラグ
			/// </summary>
			private enum PartsFlag
			{
				BG,
				Number
			}

			private const string SchemeFormat  = "/{0:D1}";
			/// <summary>
			/// The count text follows a dash, e.g. "-12", or just "-" when no number is shown.
			/// </summary>
			private const string SchemeFormat2 = "-{0}";
			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);

				// Hidden and emptied on every setup until EnableCheckCountParts is called.
				BackGround.enabled	= false;
				Number.enabled		= false;
				Number.text			= string.Empty;
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				builder.AppendFormat(SchemeFormat,
					CreateParamSchemeValue(BackGround.enabled, Number.enabled));
				// Appends the displayed text itself, so an empty text gives "-".
				builder.AppendFormat(SchemeFormat2,
					Number.text);

			}

			/// <summary>
			/// パーツのSchemeの作成数値
			/// </summary>
			/// <param name="isBg"></param>
			/// <param name="isNumber"></param>
			/// <returns></returns>
			public static int CreateParamSchemeValue(bool isBg, bool isNumber)
			{
				return
					((isBg ? 1 : 0) << (int)PartsFlag.BG) +
					((isNumber ? 1 : 0) << (int)PartsFlag.Number);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Hidden types write "/0-".
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsCheckCountParts)
				{
					// 表示しない
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(false, false));

					builder.AppendFormat(SchemeFormat2,
						string.Empty);
				}
				else
				{
					// 表示
					builder.AppendFormat(SchemeFormat,
						CreateParamSchemeValue(condition.IsCheckCountParts, condition.IsCheckCountParts));
					// Counts of zero or below write no number, matching EnableCheckCountParts,
					// which leaves the text empty.
					if (condition.CheckCountNumber <= 0)
					{
						builder.AppendFormat(SchemeFormat2,
							string.Empty);
					}
					else
					{
						builder.AppendFormat(SchemeFormat2,
							condition.CheckCountNumber);
					}
				}
			}
		}

		/// <summary>
		/// ブーストパーツ
		/// </summary>
		[System.Serializable]
		public class BoostParts : PartsBase
		{
			public Image Icon;

			/// <summary>
			/// No numeric format: a bool is written as its string form, "True" or "False".
			/// </summary>
			private const string SchemeFormat = "/{0}";

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				// The icon is set from the current boost value for the card id before the node
				// follows isEnable, so it can be enabled inside a hidden node.
				this.Icon.enabled = (parent.MasterCard != null &&
					MasterUtil.GetCurrentBoostValueByCardId(parent.MasterCard.id) > 0);
				base.Initialize(parent, isEnable);
			}
			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// Writes the icon's enabled state, e.g. "/True" for a boosted card.
				builder.AppendFormat(SchemeFormat,
					Icon.enabled);
			}


			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Hidden types or a missing master card write "/False"; otherwise the boost lookup
				// decides.
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsBoostParts || masterCard == null)
				{
					// 表示しない
					builder.AppendFormat(SchemeFormat,
						false);
				}
				else
				{
					// 表示
					builder.AppendFormat(SchemeFormat,
						MasterUtil.GetCurrentBoostValueByCardId(masterCard.id) > 0 ? true : false);
				}
			}



		}

		/// <summary>
		/// Unknownパーツ
		/// </summary>
		[System.Serializable]
		public class UnknownParts : PartsBase
		{
			/// <summary>
			/// 黒布
			/// </summary>
			public Image BackGround;

			/// <summary>
			/// Written as "/True" or "/False".
			/// </summary>
			private const string SchemeFormat = "/{0}";

			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				// 表示はしない
				this.BackGround.enabled = false;
				// The background starts hidden; only EnableUnkown, called from EnableBloking,
				// shows it.
				base.Initialize(parent, isEnable);
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// Reflects the current background state, so "/True" means selection is disabled.
				builder.AppendFormat(SchemeFormat,
					BackGround.enabled);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// With the part allowed and a master card present, any IsUnknown above zero writes
				// "/True".
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsUnknownParts || masterCard == null)
				{
					// 表示しない
					builder.AppendFormat(SchemeFormat, false);
				}
				else
				{
					// 表示
					builder.AppendFormat(SchemeFormat, condition.IsUnknown > 0);
				}
			}
		}

		/// <summary>
		/// 使用可能パーツ
		/// </summary>
		[System.Serializable]
		public class AvailableParts : PartsBase
		{
			/// <summary>
			/// 数
			/// </summary>
			public Text number;

			/// <summary>
			/// Receives a bool, so the output is "/True" or "/False".
			/// </summary>
			private const string SchemeFormat = "/{0:D1}";

			private const string textFormat = "LabelAvailable";

			/// <summary>
			/// The base call activates the node, then SetAvailable sets it again and fills the text
			/// with a count of 0.
			/// </summary>
			public override void Initialize(ThumbnailIconController parent, bool isEnable)
			{
				base.Initialize(parent, isEnable);
				SetAvailable(isEnable, 0);
			}

			public void SetAvailable(bool isEnable, int num)
			{
				// Node visibility is also what CreateParamScheme reads, through activeSelf.
				Node.SetActive(isEnable);
				if (isEnable)
				{
					// Counts are capped for display, e.g. 1500 shows as 999 while 42 shows as 42.
					int MAX = 999;
					I2.Loc.LocalizedString localizedString = new I2.Loc.LocalizedString();
					// The localized label for the key is used as a format string, with the capped
					// count filling its first placeholder.
					number.text = string.Format(Localization.ResolveLabel(ref localizedString, textFormat), (num > MAX)? MAX : num);
				}
			}

			/// <summary>
			/// パーツのSchemeの作成
			/// </summary>
			/// <returns></returns>
			public override void CreateParamScheme(StringBuilder builder)
			{
				// activeSelf ignores the parents' state, so a shown part inside a hidden icon
				// still writes "/True".
				builder.AppendFormat(SchemeFormat, Node.activeSelf);
			}

			/// <summary>
			/// パーツのSchemeの作成 静的処理
			/// </summary>
			/// <param name="builder"></param>
			/// <param name="condition"></param>
			/// <param name="userCard"></param>
			/// <param name="masterCard"></param>
			/// <param name="propetyCard"></param>
			public static void CreateParamSchemeInfo(StringBuilder builder, ParamSchemeCondition condition, Card userCard, Quanonia.Card masterCard, CardProperty propetyCard)
			{
				// Hidden types or a missing master card write "/False"; otherwise the condition's
				// IsAvailable is written.
				if (!PartOptionArray.ContainsKey(condition.ThumbnailType) ||
					!PartOptionArray[condition.ThumbnailType].IsAvailableParts ||
					masterCard == null)
				{
					// 表示しない
					builder.AppendFormat(SchemeFormat, false);
				}
				else
				{
					// 表示
					builder.AppendFormat(SchemeFormat, condition.IsAvailable);
				}
			}
		}

		#endregion
	}
}
