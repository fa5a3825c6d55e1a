/*
 * Shows one shop entry as either an item texture or a card thumbnail inside a container, with a
 * loading indicator until the first content finishes loading. Callers push content through
 * SetResourceId or SetCard and switch visibility with Show and Hide. These calls only write
 * reactive properties; the subscriptions built in Awake do the loading and toggle what is on
 * screen. Item content loads a texture through TextureLoader and keeps its handle until Free
 * releases it, while card content preloads the thumbnail and then builds a card node wrapped in a
 * disposable CardIcon. Long presses on the tap button are re-published through ObserveLongTapped,
 * and OnDestroy releases the card node and the texture.
 */
using System;
using System.Collections;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Dorvatro;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.HomeSettingsEdit;
using Assets.Scripts.Application.Menu.Icon;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary> ショップアイテムアイコンコントローラ </summary>
    public class ShopItemIcon : MonoBehaviour
    {
        #region private 定数

        /// <summary> 状態を示す列挙体 </summary>
        private enum States
        {
            /// <summary> 空 </summary>
            Blank = 0,
            /// <summary> ロード中 </summary>
            Loading = 1,
            /// <summary> ロード完了 </summary>
            Loaded = 2,
            /// <summary> 解放済 </summary>
            Destroyed = 3,
        }
        /// <summary> 表示状態を示す列挙体 </summary>
        private enum Visibilities
        {
            /// <summary> 非表示 </summary>
            Invisible = 0,
            /// <summary> 表示 </summary>
            Visible = 1,
        }
        /// <summary> アイテムアイコン状態を示す列挙体 </summary>
        private enum ItemIconStates
        {
            /// <summary> 利用不可 </summary>
            Unavailable = 0,
            /// <summary> 利用可能 </summary>
            Available = 1,
        }
        /// <summary> カードアイコン状態を示す列挙体 </summary>
        private enum CardIconStates
        {
            /// <summary> 非表示 </summary>
            Unavailable = 0,
            /// <summary> 表示 </summary>
            Available = 1,
        }

        #endregion


        #region private クラス体

        /// <summary> 中身を表現するクラス体 </summary>
        private struct Content : IEquatable<Content>
        {
            #region 列挙体

            /// <summary> 種類を示す列挙体 </summary>
            private enum Kinds
            {
                /// <summary> アイテム </summary>
                Item = 1,
                /// <summary> カード </summary>
                Card = 2,
            }

            #endregion


            #region 定数

            /// <summary> リソースID </summary>
            private readonly long resourceId;
            /// <summary> カード </summary>
            private readonly MasterCard card;
            /// <summary> 種類 </summary>
            private readonly Kinds kind;

            #endregion


            #region プロパティ

            /// <summary> リソースIDを取得します </summary>
            public long ResourceId { get { return IsItem ? resourceId : 0L; } }
            /// <summary> カードを取得します </summary>
            public MasterCard Card { get { return IsCard ? card : default(MasterCard); } }
            /// <summary> 種類を取得します </summary>
            private Kinds Kind { get { return kind; } }
            /// <summary> アイテムか </summary>
            public bool IsItem { get { return Kind == Kinds.Item; } }
            /// <summary> カードか </summary>
            public bool IsCard { get { return Kind == Kinds.Card; } }

            #endregion


            #region コンストラクタ

            /// <summary> コンストラクタ </summary>
            /// <param name="resourceId">リソースID</param>
            public Content(long resourceId)
                : this(resourceId, default(MasterCard), Kinds.Item) { }
            /// <summary> コンストラクタ </summary>
            /// <param name="card">カード</param>
            public Content(MasterCard card)
                : this(0L, card, Kinds.Card) { }
            /// <summary> コンストラクタ </summary>
            /// <param name="resourceId">リソースID</param>
            /// <param name="card">カード</param>
            /// <param name="kind">種類</param>
            private Content(long resourceId, MasterCard card, Kinds kind)
            {
                // Both public constructors end here, so kind decides which of the two payload
                // fields counts. A default-constructed Content has kind 0, which is neither Item
                // nor Card, and ShopItemIcon treats that value as empty.
                this.resourceId = resourceId;
                this.card = card;
                this.kind = kind;
            }

            #endregion


            #region System::IEquatable<Content>

            /// <summary> 等価演算子 </summary>
            /// <param name="other">比べる構造体</param>
            public bool Equals(Content other)
            {
                // Compares through the properties, which mask the payload of the other kind, so
                // only the active payload and the kind matter. For example, new Content(42) equals
                // another new Content(42) but not default(Content), whose Kind differs.
                return ResourceId == other.ResourceId
                    && Card == other.Card
                    && Kind == other.Kind;
            }

            #endregion


            #region System::Object

            /// <summary> 等価演算子 </summary>
            /// <param name="obj">比べるオブジェクト</param>
            public override bool Equals(object obj)
            {
                // A boxed Content is unboxed and compared through Equals(Content); null or any
                // other type is unequal.
                return
                    !ReferenceEquals(obj, null)
                    && (obj is Content)
                    && ((Content)obj).Equals(this);
            }
            /// <summary> ハッシュコード </summary>
            public override int GetHashCode()
            {
                // Hashes the same masked properties that Equals compares, so equal contents give
                // equal hash codes.
                return ResourceId.GetHashCode()
                    ^ Card.GetHashCode()
                    ^ Kind.GetHashCode();
            }
            /// <summary> 文字列変換 </summary>
            public override string ToString()
            {
                // Only Item and Card produce a payload; the default value with kind 0 falls to the
                // invalid text. For example, new Content(42) prints Content(Resource: 42).
                switch (Kind)
                {
                    case Kinds.Item: return string.Format("Content(Resource: {0})", ResourceId);
                    case Kinds.Card: return string.Format("Content(Card: {0})", Card.CardId);
                    default: return "Content(invalid)";
                }
            }

            #endregion


            #region Operators

            /// <summary> 等価演算子 </summary>
            /// <param name="left">左辺</param>
            /// <param name="right">右辺</param>
            public static bool operator ==(Content left, Content right)
            {
                // != is defined as the negation of ==, and == calls Equals(Content), so the
                // operators and Equals never disagree.
                return left.Equals(right);
            }
            /// <summary> 不等価演算子 </summary>
            /// <param name="left">左辺</param>
            /// <param name="right">右辺</param>
            public static bool operator !=(Content left, Content right)
            {
                return !(left == right);
            }

            #endregion
        }

        #endregion


        #region private インターフェース

        /// <summary> カードアイコンのインターフェース </summary>
        private interface ICardIcon : IDisposable
        {
            /// <summary> 表示する </summary>
            void Show();
            /// <summary> 表示しない </summary>
            void Hide();
        }

        #endregion


        #region private クラス

        /// <summary> カードアイコンの実体 </summary>
        private class CardIcon : MonoBehaviour, ICardIcon
        {
            #region private 変数

            /// <summary> 解放済みフラグ </summary>
            private bool destroyed = false;
            /// <summary> 廃棄済みフラグ </summary>
            private bool disposed = false;
            /// <summary> ゲームオブジェクト </summary>
            private GameObject root = null;

            #endregion


            #region ICardIcon

            /// <summary> 廃棄メソッド </summary>
            public void Dispose()
            {
                // Repeated calls return at once, so the thumbnail node is asked to delete itself
                // at most once.
                if (disposed)
                {
                    // 処理をしない
                    return;
                }
                disposed = true;
                // destroyed is set by OnDestroy when Unity tears the object down before Dispose
                // runs. In that case Dispose only warns instead of touching a destroyed node.
                if (!destroyed)
                {
                    // カード用のゲームオブジェクトの削除処理を行う
                    ThumbnailIconController ctrl = root != null ? root.GetComponent<ThumbnailIconController>() : null;
                    if (ctrl != null)
                    {
                        // The thumbnail controller on root removes the card node itself; root is
                        // the node this component was added to in CreateCardIcon.
                        ctrl.DeleateCardThumbnailListNode();
                    }
                    else
                    {
                        Debug.LogWarning("Component <" + typeof(ThumbnailIconController).Name + "> is not found.");
                    }
                    // Destroys only this component; removing the node is left to the controller
                    // call above.
                    Destroy(this);
                }
                else
                {
                    // 既に破棄されている
                    Debug.LogWarning("Object has been destroyed.");
                }
            }

            #endregion


            #region Unity

            /// <summary> 終了時に呼ばれる関数 </summary>
            private void OnDestroy()
            {
                // The flag is set once here; Dispose reads it to skip work on an object Unity has
                // already destroyed.
                if (destroyed)
                {
                    return;
                }
                destroyed = true;
            }

            #endregion


            #region public メソッド

            #region Awake() 系

            /// <summary> 初期化メソッド </summary>
            private void Awake()
            {
                // root stays null until Awake runs, and Show and Hide do nothing while it is null.
                root = gameObject;
            }

            #endregion

            #endregion


            #region MonoBehaviour

            /// <summary> 表示する </summary>
            public void Show()
            {
                // Toggles the whole thumbnail GameObject, not just this component.
                if (root != null)
                {
                   root.SetActive(true);
                }
            }
            /// <summary> 表示しない </summary>
            public void Hide()
            {
                if (root != null)
                {
                   root.SetActive(false);
                }
            }

            #endregion
        }

        /// <summary> カードアイコン </summary>
        private class FakeCardIcon : ICardIcon
        {
            #region ICardIcon

            /// <summary> 廃棄メソッド </summary>
            public void Dispose() { }

            #endregion


            #region MonoBehaviour

            /// <summary> 表示する </summary>
            public void Show() { }
            /// <summary> 表示しない </summary>
            public void Hide() { }

            #endregion
        }

        #endregion


        #region private 変数

        /// <summary> アイテムアイコン </summary>
        [SerializeField]
        private ItemIcon itemIcon = null;
        /// <summary> 配置先コンテナ </summary>
        [SerializeField]
        private RectTransform container = null;
        /// <summary>
        /// Button whose long presses are forwarded through onLongTapped; if left unset, no long
        /// taps are reported.
        /// </summary>
        [SerializeField]
        private Button tapListener = null;

        /// <summary> 現在のコンテンツ </summary>
        private ReactiveProperty<Content> content = new ReactiveProperty<Content>(default(Content));
        /// <summary> 現在の状態 </summary>
        private States state = States.Blank;
        /// <summary> アイテムアイコンの現在の状態 </summary>
        private ReactiveProperty<ItemIconStates> itemIconState = new ReactiveProperty<ItemIconStates>(ItemIconStates.Unavailable);
        /// <summary> カードアイコンの現在の状態 </summary>
        private ReactiveProperty<CardIconStates> cardIconState = new ReactiveProperty<CardIconStates>(CardIconStates.Unavailable);
        /// <summary> 表示状態 </summary>
        private ReactiveProperty<Visibilities> visibility = new ReactiveProperty<Visibilities>(Visibilities.Visible);
        /// <summary> ロングタップ通知用のSubject </summary>
        private Subject<UniRx.Unit> onLongTapped = new Subject<UniRx.Unit>();
        /// <summary> アセット名 </summary>
        private string assetName = string.Empty;
        /// <summary>
        /// Handle written by TextureLoader.LoadAsync for the current item texture; Guid.Empty means
        /// there is nothing to free.
        /// </summary>
        private Guid textureHandle = Guid.Empty;
        /// <summary> カードアイコン </summary>
        private ReactiveProperty<ICardIcon> cardIcon = new ReactiveProperty<ICardIcon>();

        #endregion


        #region MonoBehaviour

        /// <summary> AWake 時に呼ばれる初期化処理 </summary>
        private void Awake()
        {
            //== 1
            GameObject loadingSprite = container != null
                ? LoadingIcon.CreateLoadingIcon(container, Vector3.zero)
                : null;
            // The indicator exists only when a container is set; its active state then follows
            // visibility until a load destroys it.
            if (loadingSprite != null)
            {
                // SubscribeWithState passes the sprite in as ui. After Destroy, Unity's overloaded
                // null check makes ui compare equal to null, so later visibility changes skip the
                // destroyed object.
                visibility.SubscribeWithState(loadingSprite, (visibility, ui) =>
                    {
                        if (ui != null)
                        {
                            ui.SetActive(visibility == Visibilities.Visible);
                        }
                    })
                    .AddTo(this);
            }

            //== 2
            var currentTasks = new CompositeDisposable();
            // Drops the starting default(Content) and any value equal to the previous one. Because
            // the property emits its current value on subscribe, the first SetResourceId(42)
            // arrives as the pair (default, 42) and starts a load, while a second
            // SetResourceId(42) is filtered out. After OnDestroy sets Destroyed, nothing loads.
            content
                .AddTo(this)
                .Pairwise()
                .Where(x => x.Current != x.Previous)
                .Select(x => x.Current)
                .Where(x => x != default(Content))
                .Where(_ => state != States.Destroyed)
                .Subscribe(x =>
                {
                    // Clearing disposes the previous load's subscriptions, so a texture or card
                    // arriving late for old content cannot overwrite the new one. Free then
                    // releases the old texture handle and resets state to Blank before it becomes
                    // Loading.
                    currentTasks.Clear();
                    Free();

                    state = States.Loading;
                    if (x.IsItem) // アイテム
                    {
                        // The resource id's decimal text is the asset name; for example, 42
                        // becomes "42".
                        assetName = x.ResourceId.ToString();
                        // Hides the item icon while the new texture loads, so the previous texture
                        // is not shown for the new content.
                        itemIconState.Value = ItemIconStates.Unavailable;
                        // The out parameter assigns textureHandle before LoadAsync returns, so the
                        // next Free or OnDestroy sees the handle even while the texture is still
                        // loading.
                        TextureLoader
                            .LoadAsync(assetName, out textureHandle)
                            .Subscribe(texture =>
                            {
                                // loadingSprite is a local shared by both branches' callbacks.
                                // Destroying it and nulling the variable means the indicator shows
                                // only until the first content finishes loading.
                                if (loadingSprite != null)
                                {
                                    Destroy(loadingSprite);
                                    loadingSprite = null;
                                }
                                // Marks any card icon from earlier content unavailable, so the
                                // step 5 handler hides it when item content replaces card content.
                                cardIconState.Value = CardIconStates.Unavailable;
                                if (itemIcon != null)
                                {
                                    itemIcon.SetTexture(texture);  // アイテム用のテクスチャ設定
                                }
                                itemIconState.Value = ItemIconStates.Available;

                                // In this branch, Loaded is set only once the texture has arrived.
                                state = States.Loaded;

                            })
                            .AddTo(currentTasks)
                            .AddTo(this)
                            ;
                    }
                    else if (x.IsCard) // カード
                    {
                        if (itemIcon != null)
                        {
                            // Clears the item texture left from earlier content before the card
                            // loads.
                            itemIcon.ClearTexture();  // アイテム用のテクスチャクリア
                        }
                        itemIconState.Value = ItemIconStates.Unavailable;
                        cardIconState.Value = CardIconStates.Unavailable;

                        // The preload's values are ignored; the icon is built in the completion
                        // callback, which runs on the main thread after the coroutine ends.
                        PreloadCardImage(x.Card)
                            .Subscribe(_ => {}, () =>
                            {
                                if (container != null)
                                {
                                    // Stores the new icon before disposing the old one, so
                                    // cardIcon never holds an icon that was disposed here.
                                    ICardIcon prev = cardIcon.Value;
                                    cardIcon.Value = CreateCardIcon(x.Card, container);
                                    if (prev != null)
                                    {
                                        prev.Dispose();
                                    }
                                    if (loadingSprite != null)
                                    {
                                        Destroy(loadingSprite);
                                        loadingSprite = null;
                                    }
                                    // Set after the swap, so the step 5 handler shows the new icon
                                    // once it exists and the widget is Visible.
                                    cardIconState.Value = CardIconStates.Available;
                                }
                                else
                                {
                                    // With no container there is nowhere to place the card, so no
                                    // icon is created.
                                    Debug.LogWarning("Container is null");
                                }
                            })
                            .AddTo(currentTasks)
                            .AddTo(this)
                            ;
                        // Here state becomes Loaded as soon as the preload is subscribed, not in
                        // the completion callback as in the item branch.
                        state = States.Loaded;
                    }
                })
                .AddTo(this)
                ;

            //== 3
            if (tapListener != null)
            {
                // Each long press on the button is forwarded to onLongTapped, so subscribers of
                // ObserveLongTapped need no reference to the button.
                tapListener
                    .OnPointerLongDownAsObservable()
                    .SubscribeWithState(onLongTapped, (_, subject) =>
                        {
                            subject.OnNext(UniRx.Unit.Default);
                        })
                    .AddTo(this)
                    ;
            }

            //== 4
            if (itemIcon != null)
            {
                itemIconState
                    .Mix(visibility, ItemIconStates.Unavailable, Visibilities.Invisible)
                    .SubscribeWithState(itemIcon, (x, ui) =>
                        {
                            // The item icon is shown only while its state is Available and the
                            // widget is Visible; any other pair hides it.
                            if (x.Item1 == ItemIconStates.Available && x.Item2 == Visibilities.Visible)
                            {
                                ui.Show();
                            }
                            else
                            {
                                ui.Hide();
                            }
                        })
                    .AddTo(this)
                    ;
            }

            //== 5
            cardIcon
                .Mix(cardIconState, visibility, null as ICardIcon, CardIconStates.Unavailable, Visibilities.Invisible)
                .Where(x => x.Item1 != null)
                .Subscribe(x =>
                    {
                        // A card icon is shown only while it is Available and the widget is
                        // Visible. The Where above skips tuples until a card icon exists, since a
                        // null icon has nothing to toggle.
                        if (x.Item2 == CardIconStates.Available && x.Item3 == Visibilities.Visible)
                        {
                            x.Item1.Show();
                        }
                        else
                        {
                            x.Item1.Hide();
                        }
                    })
                .AddTo(this)
                ;
        }

        /// <summary> シーン終了時に呼ばれる関数 </summary>
        private void OnDestroy()
        {
            // Disposes only the current card icon; icons replaced earlier were already disposed
            // when they were swapped out.
            if (cardIcon.Value != null)
            {
                cardIcon.Value.Dispose();
            }
            Free();
            // Set after Free, because Free resets state to Blank; the content pipeline checks for
            // Destroyed to ignore later values.
            state = States.Destroyed;
        }

        #endregion


        #region public メソッド

        /// <summary> 設定済みアイテムを表示します </summary>
        public void Show()
        {
            // Only writes visibility; the Awake subscriptions apply it to the indicator, the item
            // icon and the card icon.
            visibility.Value = Visibilities.Visible;
        }
        /// <summary> 設定済みアイテムを非表示にします </summary>
        public void Hide()
        {
            visibility.Value = Visibilities.Invisible;
        }

        /// <summary> アイテムを設定します </summary>
        /// <param name="value">リソースID</param>
        public void SetResourceId(long value)
        {
            // A new Content starts the load pipeline built in Awake, and repeating the current
            // value does nothing. SetResourceId(0) still counts as item content, since its kind
            // differs from default(Content).
            content.Value = new Content(value);
        }
        /// <summary> カードを設定します </summary>
        /// <param name="card">カード</param>
        public void SetCard(MasterCard card)
        {
            content.Value = new Content(card);
        }

        /// <summary> 登録するオブジェクトが長押しされたことを監視する通知処理を返す </summary>
        public System.IObservable<UniRx.Unit> ObserveLongTapped()
        {
            // Returned as IObservable, so callers can subscribe but cannot push values into the
            // subject.
            return onLongTapped;
        }

        #endregion


        #region private メソッド

        /// <summary> カード画像をプリロードする Observable を返す </summary>
        /// <param name="card">カード</param>
        private static System.IObservable<UniRx.Unit> PreloadCardImage(MasterCard card)
        {
            // FromCoroutine completes when the coroutine ends, and ObserveOnMainThread delivers
            // that completion on the main thread, where the caller builds Unity objects.
            return Observable
                .FromCoroutine(() => PreloadCardImageCoroutine(card))
                .ObserveOnMainThread();
        }
        private static IEnumerator PreloadCardImageCoroutine(MasterCard card)
        {
            // Requests the card's thumbnail texture under a file name built from the card id, then
            // yields until the returned resource's Loading flag reads true.
            var resource = SingletonBehaviour<MenuResourceManager>.Instance
                .ThumbnailTexResDicManager
                .GetThumbnailTextureResource(MasterUtil.GetCardFileName(CardSize.Thumbnail, card.CardId.Value, CardResourceIndex.Defalut), AsyncLoadingManager.Option.None);
            yield return new WaitUntil(() => resource.Loading);
        }

        /// <summary> カードアイコンを作成する </summary>
        /// <param name="card">カード</param>
        /// <param name="parent">親要素</param>
        /// <returns>カードアイコン</returns>
        private static ICardIcon CreateCardIcon(MasterCard card, RectTransform parent)
        {
            // ShopItemIcon checks the container before calling, so this throw only fires on a
            // direct call without a parent.
            if (parent == null)
            {
                // 親要素が指定されていなければエラー
                throw new ArgumentNullException("parent");
            }

            MenuResourceManager.InitializeThumbnail();
            // カードを作成
            ThumbnailIconController thumbnailIcon
                    = ThumbnailIconController.CreateCardThumbnailListNode(new Card
                    {
                        card_id = card.CardId.Value,
                        card_property_id = card.PropertyId,
                        level = 1,
                        active_skill_level = 1,
                        limitbreak_rank = 0,
                        protect = 0,
                        resource_idx = 1
                    }, ThumbnailIconController.ThumbnailType.Normal, null);
            // A failed creation returns a FakeCardIcon, whose Show, Hide and Dispose do nothing,
            // so callers need no null checks.
            if (thumbnailIcon == null)
            {
                Debug.LogError("Failed: CreateCardThumbnailListNode");
                return new FakeCardIcon();
            }

            // Moves the node under the container; Initialize runs only for a node not yet
            // initialized.
            thumbnailIcon.transform.SetParent(parent);
            if (!thumbnailIcon.IsInitialize)
            {
                thumbnailIcon.Initialize();
            }

            // Anchors from 0 to 1 with a zero sizeDelta stretch the node to exactly the parent's
            // rect, centered and at unit scale. For example, a 120 by 120 container yields a 120
            // by 120 thumbnail.
            RectTransform rect = thumbnailIcon.GetComponent<RectTransform>();
            if (rect != null)
            {
                rect.localScale = Vector3.one;
                rect.anchorMin = Vector2.zero;
                rect.anchorMax = Vector2.one;
                rect.localPosition = Vector3.zero;
                rect.anchoredPosition = Vector2.zero;
                rect.sizeDelta = Vector2.zero;
                rect.pivot = new Vector2(0.5f, 0.5f);
            }
            // The level label and the top-right element are hidden when present; a missing child
            // is skipped.
            var lv = thumbnailIcon.transform.Find("BottomLeftLv");
            if (lv != null)
            {
                lv.gameObject.SetActive(false);
            }
            var field = thumbnailIcon.transform.Find("TopRight");
            if (field != null)
            {
                field.gameObject.SetActive(false);
            }

            // The CardIcon added here owns the node's removal: disposing it deletes the node
            // through the controller.
            CardIcon icon = thumbnailIcon.gameObject.AddComponent<CardIcon>();
            if (icon == null)
            {
                Debug.LogError("Failed to add component <" + typeof(CardIcon).Name + ">.");
                return new FakeCardIcon();
            }

            return icon;
        }

        /// <summary> メモリ解放処理 </summary>
        private void Free()
        {
            // Guid.Empty marks that no texture is held, so a second Free does not release the same
            // handle again.
            if (textureHandle != Guid.Empty)
            {
                TextureLoader.Free(textureHandle);
                textureHandle = Guid.Empty;
            }
            assetName = string.Empty;
            // Free leaves state Blank; callers set Loading or Destroyed afterwards.
            state = States.Blank;
        }

        #endregion
    }
}
