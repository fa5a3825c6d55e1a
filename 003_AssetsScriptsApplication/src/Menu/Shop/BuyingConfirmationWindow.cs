/*
 * Runs a purchase confirmation dialog: callers fill in the item name, price, before and after
 * counts and icon data, then listen for confirm, cancel and close. Each setter writes a reactive
 * property that Start binds to the texts and the icon, so values set between Awake and Start are
 * replayed when the bindings are made. The confirm and cancel buttons feed onConfirm and onCancel.
 * Destroying the object, for example through Close, emits a single close notice. The body text is
 * a localized template chosen by currency and filled with the price amount and the item name.
 */
using System;
using System.Linq;
using UniRx;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.OptionMenu;
using Assets.Scripts.Application.Util;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Assets.Scripts.Application.Interactions;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class BuyingCancelError : Exception
    {
    }

    /// <summary>
    /// 購入確認のウィンドウ.
    /// </summary>
    public class BuyingConfirmationWindow : MonoBehaviour, IBuyingConfirmationWindow
    {
        /// <summary>
        /// 閉じられたというイベントを発行するリクエストの通知.
        /// </summary>
        private readonly Subject<Unit> onClosed = new Subject<Unit>();

        /// <summary>
        /// 変更を受諾するというリクエストの通知.
        /// </summary>
        private readonly Subject<Unit> onConfirm = new Subject<Unit>();
        
        /// <summary>
        /// 変更をキャンセルするというリクエストの通知.
        /// </summary>
        private readonly Subject<Unit> onCancel = new Subject<Unit>();

        /// <summary>
        /// 購入する項目の名称.
        /// </summary>
        private readonly StringReactiveProperty itemName = new StringReactiveProperty(string.Empty);

        /// <summary>
        /// 価格.
        /// </summary>
        private readonly ReactiveProperty<Price> price = new ReactiveProperty<Price>(Price.None);
        
        /// <summary>
        /// 変更前の保有数.
        /// </summary>
        private readonly LongReactiveProperty numberOfBefore = new LongReactiveProperty(0);

        /// <summary>
        /// 変更後の保有数.
        /// </summary>
        private readonly LongReactiveProperty numberOfAfter = new LongReactiveProperty(0);

        /// <summary>
        /// アイコンに設定するリソースのID.
        /// </summary>
        private readonly LongReactiveProperty iconResourceId = new LongReactiveProperty(0);

        /// <summary>
        /// カードのデータ
        /// </summary>
        private readonly ReactiveProperty<MasterCard> card = new ReactiveProperty<MasterCard>(MasterCard.Empty);

        /// <summary>
        /// カメラの描画順.
        /// </summary>
        [SerializeField]
        [Range(1.0f, 100.0f)]
        [UsedImplicitly]
        private float cameraDepth = 20.0f;
        
        #region Serialized Field
        
        /// <summary>
        /// 見た目を動かすのに使用する親オブジェクト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GameObject root;

        /// <summary>
        /// 本文のテキスト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private Text textOfBody;
        
        /// <summary>
        /// 受諾する機能のボタンのオブジェクト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GeneralButton buttonToConfirm;
        
        /// <summary>
        /// キャンセルする機能のボタンのオブジェクト.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private GeneralButton buttonToCancel;

        /// <summary>
        /// 処理に対応する数量のラベル.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private Text labelForNumber;
        
        /// <summary>
        /// 変更前の保有数.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private Text numberDisplayOfBefore;
        
        /// <summary>
        /// 変更後の保有数.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private Text numberDisplayOfAfter;

        /// <summary>
        /// <see cref="UIDisplay"/> で写し出される, 仕様を説明するアイコン.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private ShopItemIcon itemIcon;
        
        /// <summary>
        /// カメラ.
        /// </summary>
        [SerializeField]
        [UsedImplicitly]
        private Camera assignedCamera;
        
        #endregion

        /// <summary>
        /// このオブジェクトが破棄されていれば <c>true</c>.
        /// </summary>
        private bool destroyed;
        
        /// <summary>
        /// このオブジェクトが破棄されるときの処理.
        /// </summary>
        private void OnDestroy()
        {
            // The flag makes the close notice fire once: observers get one Unit and then
            // completion. onClosed is left out of the AddTo list in Awake and is disposed here by
            // hand, only after the notice and the completion have been sent.
            if (destroyed) { return; }
            
            destroyed = true;
            onClosed.OnNext(Unit.Default);
            onClosed.OnCompleted();
            onClosed.Dispose();
        }

        /// <summary>
        /// 破棄に関する責任を持つオブジェクトをセットアップする.
        /// </summary>
        protected virtual void Awake()
        {
            // Binds the lifetime of every other subject and property to this component. The
            // display bindings themselves are made in Start, after setters called right after
            // Awake have stored their values.
            onConfirm.AddTo(this);
            onCancel.AddTo(this);
            itemName.AddTo(this);
            price.AddTo(this);
            numberOfBefore.AddTo(this);
            numberOfAfter.AddTo(this);
            iconResourceId.AddTo(this);
            card.AddTo(this);
        }

        /// <summary>
        /// 開始時の処理.
        /// </summary>
        protected virtual void Start()
        {
            // Mix pairs the name with prices other than Price.None. Item1 is the name and Item2 is
            // the price used to build the body text.
            itemName
                .Mix(price.Where(x => x != Price.None), null, default(Price), true)
                .SubscribeWithState(textOfBody, (x, ui) =>
                {
                    if (ui != null) { ui.text = MakeBodyTextFromItemName(x.Item1, x.Item2); }
                })
                .AddTo(this);

            // Both counts go through MakeTextFromNumber, so a negative value such as -3 is shown
            // as 0.
            numberOfBefore
                .SubscribeWithState(numberDisplayOfBefore, (x, ui) =>
                {
                    if (ui != null) { ui.text = MakeTextFromNumber(x); }
                })
                .AddTo(this);

            numberOfAfter
                .SubscribeWithState(numberDisplayOfAfter, (x, ui) =>
                {
                    if (ui != null) { ui.text = MakeTextFromNumber(x); }
                })
                .AddTo(this);

            // The zero ID and MasterCard.Empty are filtered out, so the initial values never reach
            // itemIcon. The resource ID and the card both feed the same icon, each one when it
            // changes.
            iconResourceId
                .Where(x => x != 0L)
                .SubscribeWithState(itemIcon, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetResourceId(x);
                    }
                })
                .AddTo(this);

            card
                .Where(x => x != MasterCard.Empty)
                .SubscribeWithState(itemIcon, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetCard(x);
                    }
                })
                .AddTo(this);

            // Each button is wired only if it is assigned; a missing button simply leaves its
            // subject silent.
            if (buttonToConfirm != null)
            {
                buttonToConfirm
                    .ObserveClicked()
                    .SubscribeWithState(onConfirm, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
            }
            
            if (buttonToCancel != null)
            {
                buttonToCancel
                    .ObserveClicked()
                    .SubscribeWithState(onCancel, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
                
                // The RedirectTo binding to buttonToCancel is made only when that button exists,
                // and its handle is released with this component.
                BackKeyEvent.AsInterface()
                    .RedirectTo(buttonToCancel)
                    .AddTo(this);
            }

            // シーンに複数のカメラが存在する場合, 優先度を決める.
            if (assignedCamera != null) { assignedCamera.depth = cameraDepth; }
        }

        /// <summary>
        /// 数量の文字列を作る.
        /// </summary>
        /// <param name="number">数量.</param>
        /// <returns>数量の文字列.</returns>
        private static string MakeTextFromNumber(long number)
        {
            // A negative input recurses once with 0, so -3 yields SeparatorValue(0); other values
            // are formatted directly.
            return number < 0 ? MakeTextFromNumber(0) : ParameterTextUtil.SeparatorValue(number);
        }

        /// <summary>
        /// ウィンドウを表示する.
        /// </summary>
        public void ShowWindow()
        {
            // This only toggles root; the component and its subscriptions stay alive, unlike with
            // Close.
            if (root != null) { root.SetActive(true); }
        }

        /// <summary>
        /// ウィンドウを非表示にする.
        /// </summary>
        public void HideWindow()
        {
            if (root != null) { root.SetActive(false); }
        }
        
        /// <summary>
        /// 破棄する.
        /// </summary>
        public void Close()
        {
            if (destroyed) { return; }
            
            // Destroy takes effect later in the frame, and OnDestroy then sends the close notice.
            // After that, the flag makes repeated calls do nothing.
            Destroy(gameObject);
        }

        /// <summary>
        /// 購入する項目の名称を設定する.
        /// </summary>
        /// <param name="value">項目の名称.</param>
        public void SetItemName(string value)
        {
            // A null name is stored as an empty string.
            itemName.Value = value ?? string.Empty;
        }

        /// <summary>
        /// 数量に使用するラベルを設定する.
        /// </summary>
        /// <param name="value">変更に使用するラベル.</param>
        public void SetLabelForNumber(TextLabel value)
        {
            if (labelForNumber != null)
            {
                // The label is applied immediately and not kept, so it is lost when labelForNumber
                // is unassigned. A missing translation gives an empty label.
                labelForNumber.text = GetTextByLabel(value);
            }
        }

        /// <summary>
        /// 価格を設定する.
        /// </summary>
        /// <param name="value">価格.</param>
        public void SetPrice(Price value)
        {
            // Price.None is stored, but it does not pass the filter that feeds the body text in
            // Start.
            price.Value = value;
        }
        
        /// <summary>
        /// 変更する機能の変更前の保有数を設定する.
        /// </summary>
        /// <param name="value">変更前の保有数.</param>
        public void SetNumberOfBefore(long value)
        {
            numberOfBefore.Value = value;
        }

        /// <summary>
        /// 変更する機能の変更後の保有数を設定する.
        /// </summary>
        /// <param name="value">変更後の保有数.</param>
        public void SetNumberOfAfter(long value)
        {
            numberOfAfter.Value = value;
        }

        /// <summary>
        /// アイコンに設定するリソースのIDを設定する.
        /// </summary>
        /// <param name="value">アイコンに設定するリソースのID.</param>
        public void SetIconResourceId(long value)
        {
            // 0 is stored, but the icon binding ignores it.
            iconResourceId.Value = value;
        }

        /// <summary>
        /// カードのデータを設定する.
        /// </summary>
        /// <param name="value">カードのデータ.</param>
        public void SetCard(MasterCard value)
        {
            card.Value = value;
        }

        /// <summary>
        /// 閉じられたというイベントを発行するリクエストを監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveClosed()
        {
            // A subscriber arriving after destruction still gets one close notice at once. The
            // confirm and cancel streams instead become streams that never emit.
            return destroyed ? Observable.ReturnUnit() : onClosed;
        }

        /// <summary>
        /// 受諾したというイベントを発行するリクエストを監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveConfirm()
        {
            return destroyed ? Observable.Never<Unit>() : onConfirm;
        }

        /// <summary>
        /// キャンセルしたというイベントを発行するリクエストを監視する.
        /// </summary>
        /// <returns>インターフェースを返す.</returns>
        public IObservable<Unit> ObserveCancel()
        {
            return destroyed ? Observable.Never<Unit>() : onCancel;
        }
        
        /// <summary>
        /// 項目の名称を監視する.
        /// </summary>
        /// <returns>項目の名称.</returns>
        protected IObservable<string> ObserveItemName()
        {
            // The property replays its current value, so a subclass that subscribes gets the
            // present name at once.
            return itemName;
        }

        /// <summary>
        /// 価格を監視する.
        /// </summary>
        /// <returns>価格.</returns>
        protected IObservable<Price> ObservePrice()
        {
            // Unlike the body binding in Start, this stream also carries Price.None.
            return price;
        }

        /// <summary>
        /// 項目の名称から本文を作る.
        /// </summary>
        /// <param name="itemName">項目の名称.</param>
        /// <param name="price">価格.</param>
        /// <returns>本文.</returns>
        private static string MakeBodyTextFromItemName(string itemName, Price price)
        {
            // Worked case: a price of 300 diamonds with item name X gives the diamond template,
            // formatted with 300 as the first argument and X as the second. If no template is
            // found, the body is empty.
            var label = GetLabelByPrice(price);
            return string.Format(GetTextByLabel(label), GetValueFromPrice(price), itemName ?? string.Empty);
        }

        /// <summary>
        /// ラベルを価格から得る.
        /// </summary>
        /// <param name="price">価格.</param>
        /// <returns>ラベル.</returns>
        private static TextLabel GetLabelByPrice(Price price)
        {
            // Diamond is checked before Kakera, so a price holding both uses the diamond text. A
            // price with only Leaf or Money logs a warning and returns the default label.
            if (price.Diamond > Diamond.Zero)
            {
                return new TextLabel("Shop/LabelConfirmationToBuyingWithDiamondBody");
            }
            if (price.Kakera > Kakera.Zero)
            {
                return new TextLabel("Shop/LabelConfirmationToBuyingWithKakeraBody");
            }
            
            Debug.LogWarning("Unexpected price: " + price);
            return default(TextLabel);
        }

        /// <summary>
        /// テキストをラベルから得る.
        /// </summary>
        /// <param name="label">ラベル.</param>
        /// <returns>テキスト.</returns>
        private static string GetTextByLabel(TextLabel label)
        {
            string o;
            // Both a missing term and a null translation give an empty string rather than null.
            return LocalizationManager.TryGetTermTranslation(label.Value, out o) ? (o ?? string.Empty) : string.Empty;
        }

        /// <summary>
        /// 数値を価格から得る.
        /// </summary>
        /// <param name="price">価格.</param>
        /// <returns>数値.</returns>
        private static long GetValueFromPrice(Price price)
        {
            // This takes the largest of the four currency amounts, so a price with 300 diamonds
            // and nothing else yields 300. That single number fills the first format argument,
            // whichever currency it comes from.
            return new[] { price.Diamond.Value, price.Leaf.Value, price.Kakera.Value, price.Money.Value }.Max();
        }
    }
}
