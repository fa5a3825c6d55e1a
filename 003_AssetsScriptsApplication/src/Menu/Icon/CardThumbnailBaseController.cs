/*
 * Drives one pooled card thumbnail list node. Create takes a prefab from the spawning pool by
 * thumbnail type, resets its per-use state and returns the controller, and Release clears the
 * long-press and click listeners and returns the node to the pool. SetCardData, called directly or
 * through UpdateNodeInner from the scroll list, records the user card and its master data.
 * RequestLoadThumbnail then either reuses a render texture that the shared texture maker already
 * holds, or starts a thumbnail texture load and shows a loading icon. Once the texture resource
 * reports loaded, checked at once or every frame in LateUpdate while isLoading is set, a shooting
 * request asks the texture maker to render a ThumbnailIconController into the render texture that
 * the RawImage shows. SetTextureMaker must run before card data is set, because the load path
 * calls texMaker without a null check.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
using UniRx;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.AsyncLoading;

namespace Assets.Scripts.Application.Menu.Icon
{
    public class CardThumbnailBaseController : ScrollListNode
    {
        #region const variables
        public static readonly Color colorNomal = Color.white;
        public static readonly Color colorSelect = new Color(0.372f, 0.909f, 0.407f, 1.0f);
        #endregion  //const variables


		#region private member variables
		/// <summary>
		/// Parent of the loading icon and of any extra parts. SetAnchorPos moves it.
		/// </summary>
		[SerializeField]
		protected Image imgBackGround;
        [SerializeField]
        protected UIButton button = null;

        /// <summary>
        /// Shows the render texture borrowed from the texture maker. It is disabled while a shot is
        /// pending, and the loading icon shows in its place.
        /// </summary>
        [SerializeField]
        protected RawImage rawImage;

		#endregion // private member variables

		#region protected memeber variables
		[NonSerialized]
		protected ThumbnailType Type = ThumbnailType.Character;   // 描写するサムネイルの種類
		[NonSerialized]
		public ThumbnailIconController.ThumbnailType IconType;
		[NonSerialized]
		public ThumbnailIconController.ParamSchemeCondition IconCondition;
		[NonSerialized]
		public Dorvatro.Card UserCard;           // ユーザーカードデータ
		[NonSerialized]
		public Quanonia.Card MasterCard;       // マスターカードデータ
		[NonSerialized]
		public Quanonia.CardProperty MasterPropety; // カード属性データ

        [NonSerialized]
        public Action<CardThumbnailBaseController, object> SetListNode;

        /// <summary>
        /// Optional area that is hidden on Create and Reset. A null reference is tolerated here.
        /// </summary>
        [SerializeField]
        protected RectTransform rextExtensionArea;
        #endregion // protected memeber variables

        /// <summary>
        /// Loadingアイコン
        /// </summary>
        GameObject loadingIcon;
		/// <summary>
		/// ロードが完了していない状態をチェック
		/// </summary>
		bool isLoading;
		/// <summary>
		/// サムネイルリソースのローダー
		/// </summary>
		MenuResourceManager.TextureResource texResThumbnail;
        /// <summary>
        /// Shared renderer that owns the render textures. This node borrows one TextureData at a
        /// time, keeps it in renderTextureTaxMaker and gives it back on release.
        /// </summary>
        Menu.Common.TextureMakerController texMaker;

        /// <summary>
        /// Fixed at Create and passed to every thumbnail texture request.
        /// </summary>
        AsyncLoadingManager.Option asyncOption;

		/// <summary>
		/// パーツ設定アクション
		/// </summary>
		public Action<ThumbnailIconController> OnSetupPartsCallback = null;

        public void SetTextureMaker(Menu.Common.TextureMakerController texMaker) 
        {
            this.texMaker = texMaker;
        }

        /// <summary>
		/// サムネイルBaseオブジェクトを生成する
		/// </summary>
		/// <param name="type">描写するサムネイルの種類</param>
		/// <returns>サムネイルBaseオブジェクト</returns>
		public static CardThumbnailBaseController Create(ThumbnailType type = CardThumbnailBaseController.ThumbnailType.Character,
		                                                 AsyncLoadingManager.Option asyncOption = AsyncLoadingManager.Option.None)
		{
			// Without the resource manager nothing can be pooled or loaded, so creation fails and
			// returns null.
			if (MenuResourceManager.Instance == null)
			{
				Debug.LogError("CreateCardThumbnailBase MenuResourceManager is noting");
				return null;
			}

			GameObject prefab = null;
			ThumbnailIconController.ThumbnailType iconType = ThumbnailIconController.ThumbnailType.Normal;
			// Maps the requested type to a pooled prefab and an icon variant. For example,
			// CharacterPuzzle uses the base list node prefab with a Pazzle icon, while
			// CharacterCard uses the card list node prefab with a Normal icon.
			switch (type)
			{
			case ThumbnailType.Character:
			case ThumbnailType.CharacterMission:
				prefab = DigitalRuby.Pooling.SpawningPool.CreateFromCache("thumbnailbaselistnode");
				break;
            case ThumbnailType.CharacterCard:
                prefab = DigitalRuby.Pooling.SpawningPool.CreateFromCache("thumbnailcardlistnode");
                break;
            case ThumbnailType.CharacterPuzzle:
                prefab = DigitalRuby.Pooling.SpawningPool.CreateFromCache("thumbnailbaselistnode");
				iconType = ThumbnailIconController.ThumbnailType.Pazzle;
				break;
			case ThumbnailType.CharacterAwakeningKirameki:
                prefab = DigitalRuby.Pooling.SpawningPool.CreateFromCache("thumbnailbaselistnode");
				iconType = ThumbnailIconController.ThumbnailType.AwakeningKirameki;
				break;
			case ThumbnailType.CharacterAwakeningTokimeki:
                prefab = DigitalRuby.Pooling.SpawningPool.CreateFromCache("thumbnailbaselistnode");
				iconType = ThumbnailIconController.ThumbnailType.AwakeningTokimeki;
				break;
			}

			// A cache miss, or a type the switch does not handle, leaves prefab null.
			if (prefab == null)
			{
				Debug.LogError("CreateCardThumbnailBase MenuResourceManager is not obj");
				return null;
			}

            // Pooled objects keep the fields from their last use, so each per-use field is
            // reassigned below.
            var ctrl = prefab.GetComponent<CardThumbnailBaseController>();
            ctrl.gameObject.SetActive(true);
            ctrl.Type = type;
            ctrl.IconType = iconType;
            // A fresh condition is made on each creation, so a recycled node does not carry over
            // the previous user's parameters.
            ctrl.IconCondition = new ThumbnailIconController.ParamSchemeCondition();
            ctrl.IconCondition.Initialize(ctrl.IconType);

            ctrl.OnSetupPartsCallback = null;
            // Subclass hook. It runs after the type and condition are set and before the loading
            // flag, anchor and button animation are reset.
            ctrl.OnCreate();

            ctrl.isLoading = false;
            ctrl.SetAnchorPos(Vector2.zero);
            // Stops any press animation left over from the node's previous use.
            ctrl.button.EndAnimation();

            ctrl.asyncOption = asyncOption;

            if (ctrl.rextExtensionArea != null)
                ctrl.rextExtensionArea.gameObject.SetActive(false);
			return ctrl;
		}

        /// <summary>
        /// If the object is destroyed rather than returned to the pool, this gives back the
        /// borrowed render texture and releases the thumbnail texture.
        /// </summary>
        void OnDestroy() {
            ReleaseTexMakerRenderTextureData();
            ReleaseThumbnailTextureResource();
        }

        /// <summary>
        /// Render texture slot currently borrowed from texMaker, or null when none is held.
        /// </summary>
        Menu.Common.TextureMakerController.TextureData renderTextureTaxMaker = null;
        /// <summary>
        /// Returns the slot only when both the slot and texMaker exist. It always clears the
        /// RawImage so the node stops pointing at a texture it no longer owns.
        /// </summary>
        void ReleaseTexMakerRenderTextureData() {
            if (renderTextureTaxMaker != null 
                && texMaker != null) {
                texMaker.ReturnRenderTexture(renderTextureTaxMaker);
                renderTextureTaxMaker = null;
            }
            rawImage.texture = null;
        }

        [NonSerialized]
		public GameObject ObjectExtraParts;

        /// <summary>
		/// キャラクターサムネイルBaseオブジェクトをリリース
		/// </summary>
		public void Release()
		{
			// Removes the listeners so the next user of the pooled object does not receive this
			// user's callbacks.
			button.onClick.RemoveAllListeners();
			button.onLongPress.RemoveAllListeners();
            Reset();
            DigitalRuby.Pooling.SpawningPool.ReturnToCache(gameObject);
        }

		/// <summary>
		/// 再利用する際にコール
		/// </summary>
		protected void Reset()
		{
			// Both release calls read the current texture fields, so they run before the card
			// fields are cleared.
			ReleaseThumbnailTextureResource();
            ReleaseTexMakerRenderTextureData();
            if (rextExtensionArea != null)
                rextExtensionArea.gameObject.SetActive(false);

            UserCard = null;
			MasterCard = null;
			MasterPropety = null;
			// Clearing isLoading stops LateUpdate from issuing a shot for the old card.
			isLoading = false;
		}

        /// <summary>
        /// 生成時に一度だけコールされるもの
        /// </summary>
        public virtual void OnCreate() { }


        /// <summary>
        /// アンカー位置を設定
        /// </summary>
        /// <param name="pos">位置</param>
        public void SetAnchorPos(Vector2 pos)
        {
            imgBackGround.rectTransform.anchoredPosition = pos;
        }

        /// <summary>
		/// サムネイルを表示するために必要な初期化処理
		/// </summary>
		protected virtual void SetupThumbnall()
        {
            // Shows the node again after SetCardData hid it for a null card.
            gameObject.SetActive(true);
			button.enabled = true;
			isLoading = false;
		}

        /// <summary>
        /// カードデータをセットします
        /// </summary>
        /// <param name="card"></param>
        /// <param name="onSetCardThumbnailCallBack"></param>
        public virtual bool SetCardData(Dorvatro.Card card, Action<CardThumbnailBaseController> onSetCardThumbnailCallBack = null,
			Action<ThumbnailIconController> SetupPartsAction = null)
		{
			// A null card empties and hides the node. The false return tells callers that no card
			// was set.
			if (card == null)
			{
                Reset();
                gameObject.SetActive(false);
                return false;
			}

            // If the card has the same id as the one shown, nothing is reloaded and the method
            // returns false.
            if (UserCard != null)
                if (card.id == UserCard.id)
                    return false;

            UserCard = card;

			MasterCard = MasterUtil.GetCardMaster(card);
			// Property data is looked up only for master cards of type 0. Any other type, or a
			// missing master card, leaves it null.
			MasterPropety = MasterCard != null && MasterCard.type == 0 ? MasterUtil.GetCardProperty(this.UserCard) : null;


            IconCondition.Initialize(IconType);

			SetupThumbnall();
            // Stored so the shot callback can adjust the rendered icon later. A null argument
            // clears the previous user's callback.
            OnSetupPartsCallback = SetupPartsAction;

            // OnSetCardData and the callback run before RequestLoadThumbnail, so anything they
            // change in IconCondition is included in the render parameters computed there.
            OnSetCardData();
            if (onSetCardThumbnailCallBack != null)
                onSetCardThumbnailCallBack(this);


            RequestLoadThumbnail();
            

            return true;
		}

        public virtual void OnSetCardData() { }


        /// <summary>
        /// Awakening icon types load the Tokimeki or Kirameki variant of the thumbnail file, and
        /// every other type loads the default file. The resource stays in texResThumbnail until
        /// ReleaseThumbnailTextureResource.
        /// </summary>
        void RequestTextureLoad() {
            switch (IconType)
            {
                case ThumbnailIconController.ThumbnailType.AwakeningTokimeki:
                    texResThumbnail = MenuResourceManager.Instance.ThumbnailTexResDicManager.GetThumbnailTextureResource(MasterUtil.GetCardFileName(CardSize.Thumbnail, UserCard, CardResourceIndex.Tokimeki), asyncOption);
                    break;
                case ThumbnailIconController.ThumbnailType.AwakeningKirameki:
                    texResThumbnail = MenuResourceManager.Instance.ThumbnailTexResDicManager.GetThumbnailTextureResource(MasterUtil.GetCardFileName(CardSize.Thumbnail, UserCard, CardResourceIndex.Kirameki), asyncOption);
                    break;
                default:
                    texResThumbnail = MenuResourceManager.Instance.ThumbnailTexResDicManager.GetThumbnailTextureResource(MasterUtil.GetCardFileName(CardSize.Thumbnail, UserCard), asyncOption);
                    break;
            }
        }

        /// <summary>
        /// Started only on the cache-hit path. StopAllCoroutines in ReleaseThumbnailTextureResource
        /// cancels it.
        /// </summary>
        IEnumerator WaitStartRequestLoading() {
            yield return null;
            RequestTextureLoad();
        }
        /// <summary>
        /// The loading icon is created once per node and reused across pooled uses.
        /// </summary>
        void RequestLoadThumbnail()
        {
            if (loadingIcon == null) {
                loadingIcon = LoadingIcon.CreateLoadingIcon(imgBackGround.transform, Vector3.zero);
            }

            // Drops whatever the previous card held before anything is borrowed for this one.
            ReleaseThumbnailTextureResource();
            ReleaseTexMakerRenderTextureData();
            var param = ThumbnailIconController.CreateParamSchemeInfo(IconCondition, UserCard, MasterCard, MasterPropety);
            // Looks up a render texture by its render parameters. A hit means an identical icon is
            // already rendered and can be shown at once.
            var useTex = texMaker.GetShootingTexData(param);
            if (useTex != null) {
                renderTextureTaxMaker = useTex;
                loadingIcon.SetActive(false);
                rawImage.texture = renderTextureTaxMaker.UseTexture;
                rawImage.enabled = true;
                // コールパスがいずれか描写前の値をセットしていくから1フレームおいて、ロード処理を行わせる
                StartCoroutine(WaitStartRequestLoading());
                return;
            } else {
                // On a cache miss, it starts loading the source texture, reserves an unused render
                // slot, and shows the loading icon until a shot fills the slot.
                RequestTextureLoad();

                renderTextureTaxMaker = texMaker.GetUnUsedTexData();

                rawImage.enabled = false;
                loadingIcon.SetActive(true);

                // If the texture is already loaded, the shot is issued now. Otherwise LateUpdate
                // polls each frame while isLoading is true.
                if (IsLoadingDone()) {
                    RequestTexutreShooting();
                } else {
                    isLoading = true;
                }
            }
        }

        /// <summary>
        /// Returns what the manager's IsLoadingTexData reports for the current resource. A false
        /// result keeps the node waiting.
        /// </summary>
        public virtual bool IsLoadingDone() 
        {
            if (!MenuResourceManager.Instance.IsLoadingTexData(this.texResThumbnail))
                return false;
            return true;
        }

        /// <summary>
        /// Ignored until the texture has loaded. Passing param 1 keeps the current image visible
        /// while the shot is pending.
        /// </summary>
        public void RequestTexutreShooting(int param=0)
        {
			if (!IsLoadingDone())
				return;
            IssueRequestTexutreShooting(param);
        }
        void IssueRequestTexutreShooting(int param = 0) {
            // The lambda runs when texMaker renders this card. It sets up the icon object with the
            // card, the loaded texture, selection blocking and any parts callback. It then tags
            // the slot with the card id and the icon's own parameter scheme, so later lookups by
            // parameters can find it.
            renderTextureTaxMaker = texMaker.RequestShooting(UserCard.id, (GameObject obj) => {
                ThumbnailIconController t = obj.GetComponent<ThumbnailIconController>();
                if (t == null)
                {
                    Debug.LogError("this not have CardThumbnailListNodeController");
                    return;
                }

                t.SetupCardData(this.UserCard, this.IconType, false);
                t.SetThumbnailTextureImage(this.texResThumbnail);
                {
                    t.EnableBloking(this.IconCondition.IsEnableSelect);
                    if (OnSetupPartsCallback != null) OnSetupPartsCallback(t);
                }
                // ※ PrevParamSchemeでは元々保持していたparamと内容が異なるため再指定
                renderTextureTaxMaker.Id = UserCard.id;
                renderTextureTaxMaker.paramScheme = t.CreateParamScheme();
                this.OnTexutreShooting();
            }, renderTextureTaxMaker);
            // Assigns the slot's texture right away. The check below decides whether it is visible
            // yet.
            rawImage.texture = renderTextureTaxMaker.UseTexture;
            isLoading = false;

            var scheme = ThumbnailIconController.CreateParamSchemeInfo(IconCondition, UserCard, MasterCard, MasterPropety);
            // If the slot's stored parameters do not equal this card's, the texture may still hold
            // another image. It then stays hidden behind the loading icon until OnTexutreShooting.
            // A param of 1 skips this and leaves it visible.
            if (scheme != renderTextureTaxMaker.paramScheme && (param != 1)) {
                rawImage.enabled = false;
                loadingIcon.SetActive(true);
            }
        }

        /// <summary>
        /// Called from the shot callback when rendering has finished. Overrides should call base so
        /// the image is revealed and the loading icon hidden.
        /// </summary>
        public virtual void OnTexutreShooting() 
        {
            rawImage.enabled = true;
            loadingIcon.SetActive(false);
        }

        /// <summary>
        /// 獲得したサムネイルテクスチャを解放
        /// </summary>
        public virtual void ReleaseThumbnailTextureResource()
        {
            // Also cancels the one-frame delayed load, so it cannot request a texture after the
            // release.
            StopAllCoroutines();
            // Released through the manager by file name. The field is cleared afterwards, so a
            // second call does nothing.
            if (texResThumbnail != null) MenuResourceManager.Instance.ThumbnailTexResDicManager.ReleaseThumbnailTextureResource(texResThumbnail.FileName);
			texResThumbnail = null;
		}


        /// <summary>
        /// クリック時に反応するイベントを追加
        /// </summary>
        /// <param name="action"></param>
        public virtual void AddOnClickAction(Action<CardThumbnailBaseController> action) {
            if (action == null)
                return;

            // The subscription is tied to this component with AddTo. SubscribeWithState2 passes
            // the action and this node as state, so the lambda captures nothing.
            new ButtonEventListener(this.button).AddTo(this).ObserveClicked()
                .SubscribeWithState2(action, this, (_, a, self) => {
                    a(self);
                })
                .AddTo(this);
		}

        public virtual void AddOnLongPressAction(Action<CardThumbnailBaseController> action) {
			if (action == null)
				return;
			// A plain UnityEvent listener, which Release removes with RemoveAllListeners.
			this.button.onLongPress.AddListener(()=> {
				action(this);
			});
		}


		public virtual void EnableButton(bool isEnable)
		{
			button.enabled = isEnable;
		}


		/// <summary>
		/// 選択状態を設定
		/// </summary>
		public virtual void SetSelect(bool isSelect)
        {
            // Only records the flag. It takes effect on the next render, through the parameter
            // scheme and through EnableBloking in the shot callback.
            this.IconCondition.IsEnableSelect = isSelect;
		}


		/// <summary>
		/// Does nothing here. The card variant overrides it to switch its bottom parts.
		/// </summary>
		public virtual void ChangeExtraMode(int mode) {
		}
		/// <summary>
		/// Parents the parts under the background so they move with SetAnchorPos, and resets local
		/// position and scale. A null argument is ignored.
		/// </summary>
		public virtual void SetExtraParts(GameObject parts)
		{
			if (parts == null)
				return;
			ObjectExtraParts = parts;
			ObjectExtraParts.transform.SetParent(imgBackGround.transform, false);
			ObjectExtraParts.transform.localPosition = Vector3.zero;
			ObjectExtraParts.transform.localScale = Vector3.one;
			ObjectExtraParts.SetActive(true);
		}

		/// <summary>
		/// 毎フレーム
		/// ロード中なら確認をする
		/// </summary>
		void LateUpdate()
        {
            // Polling path set up by RequestLoadThumbnail when the texture was not yet loaded.
            // IssueRequestTexutreShooting clears isLoading, so the shot is issued once.
            if (isLoading && IsLoadingDone()) {
                IssueRequestTexutreShooting();
            }
		}
        /// <summary>
        /// A SetListNode hook replaces the default handling. Otherwise data must be a Dorvatro.Card,
        /// and anything else is logged and ignored.
        /// </summary>
        protected override void UpdateNodeInner(object data)
        {
            if (this.SetListNode != null)
            {
                this.SetListNode(this, data);
            }
            else
            {
                var card = data as Dorvatro.Card;
                if (card == null)
                {
                    Debug.LogError("CardThumbnailBaseController is null");
                    return;
                }

                SetCardData(card);
            }
        }

        public virtual void SetExtensionButtonArea(Vector2 sizeDelta)
        {

        }

        #region others
        [Serializable]
        public class PartsBase
        {
            /// <summary>
            /// Set by Initialize, which must run before SetEnable because SetEnable reads
            /// parent.UserCard.
            /// </summary>
            protected CardThumbnailBaseController parent = null;
            public Text Text = null;

            public virtual void Initialize(CardThumbnailBaseController parent)
            {
                this.parent = parent;
                // Parts start hidden.
                SetEnable(false);
            }
            /// <summary>
            /// Shows or hides the Text. When a part is enabled while a card is set, its content is
            /// refreshed through Update.
            /// </summary>
            public virtual void SetEnable(bool isEnable)
            {
                Text.gameObject.SetActive(isEnable);
                if (isEnable)
                    if (parent.UserCard != null)
                        Update();
            }
            /// <summary>
            /// Overridden by concrete parts to fill in their text and icons.
            /// </summary>
            public virtual void Update() { }
        }
        #endregion // others

        /// <summary>
        /// サムネイルの種類
        /// </summary>
        public enum ThumbnailType
        {
            Character,               // キャラクタ（レアリティー付き）
            /// <summary>
            /// Uses the card list node prefab instead of the base list node prefab.
            /// </summary>
            CharacterCard,
            CharacterPuzzle,         // パズル種類付き
             CharacterMission,        // キャラクタ（レアリティー付き）
             CharacterAwakeningTokimeki,
            CharacterAwakeningKirameki,
        }
    }
}
