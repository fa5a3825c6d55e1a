/*
 * Shows the details of one shop item in a window. Awake wires the serialized UI: it puts one
 * item-display prefab into the container, sends buy clicks to onBuy, drives the buy button from
 * stateOfButtonToBuy and sends every price change to the price displays. The close button, the
 * back key and a click outside the window all feed one close signal, and the first one destroys
 * the game object. Start subscribes to the item set through SetItem, and each new item drops the
 * subscriptions of the one before. OnDestroy then sends the closed signal once to anyone observing
 * it.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Interactions;
using Assets.Scripts.Application.Menu.Item;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class ItemDetailsWindow : MonoBehaviour, IItemDetailsWindow
    {
        /// <summary>
        /// Mirrors the two states of the buy button, which Activate and Deactivate set on
        /// buttonToBuy.
        /// </summary>
        private enum ButtonStates
        {
            Inactive,
            Active,
        }

        [SerializeField]
        private GameObject activationTarget;

        [SerializeField]
        private MenuRoot.ButtonSwitcher buttonToBuy;

        [SerializeField]
        private UIButton buttonToClose;

        [SerializeField]
        private Button outOfWindow;

        [SerializeField]
        private GameObject itemDisplayPrefab;

        [SerializeField]
        private RectTransform itemDisplayContainer;

        [SerializeField]
        private Text textOfDetails;

        [SerializeField]
        private CardDetailsDisplay cardDetailsDisplay;

        [SerializeField]
        private PriceDisplay[] priceDisplay = new PriceDisplay[0];

        /// <summary>
        /// Pairs the item with a serial string, and Start matches that serial against
        /// ItemDisplay.Serial to choose which preview displays show the item.
        /// </summary>
        private readonly ReactiveProperty<Tuple<IItem, string>> item = new ReactiveProperty<Tuple<IItem, string>>();

        private readonly ReactiveProperty<Price> price = new ReactiveProperty<Price>();

        /// <summary>
        /// Starts at zero, so the buy check in Start compares the price against zero Kakera until
        /// SetNumberOfUserKakera is called.
        /// </summary>
        private readonly ReactiveProperty<Kakera> numberOfUserKakera = new ReactiveProperty<Kakera>(Kakera.Zero);

        /// <summary>
        /// The initial Inactive value is sent to the button when Awake subscribes, so the button
        /// starts deactivated.
        /// </summary>
        private readonly ReactiveProperty<ButtonStates> stateOfButtonToBuy = new ReactiveProperty<ButtonStates>(ButtonStates.Inactive);

        private readonly Subject<Unit> onBuy = new Subject<Unit>();

        /// <summary>
        /// A replay subject, so an observer that subscribes after the window has closed still
        /// receives the signal until OnDestroy disposes it.
        /// </summary>
        private readonly ReplaySubject<Unit> onClosed = new ReplaySubject<Unit>();

        /// <summary>
        /// Starts empty rather than null, so the Where filter in Start still runs when no prefab
        /// was instantiated.
        /// </summary>
        private ItemDisplay[] itemDisplays = new ItemDisplay[0];

        /// <summary>
        /// Holds the subscriptions and child windows of the item now shown. It is itself added to
        /// this component, so destroying the window also disposes it.
        /// </summary>
        private CompositeDisposable tasksForCurrentItem;

        /// <summary>
        /// Set in OnDestroy. Once it is set, ObserveClosed and ObserveBuy stop handing out the
        /// disposed subjects.
        /// </summary>
        private bool destroyed;

        private void Awake()
        {
            onBuy.AddTo(this);
            
            if (itemDisplayPrefab == null)
            {
                Debug.LogError("Prefab of item-display is not set.");
            }

            if (itemDisplayContainer == null)
            {
                Debug.LogError("Container for item-display is not set.");
            }

            if (itemDisplayPrefab != null && itemDisplayContainer != null)
            {
                // Instantiated under the container so the preview is laid out inside the window.
                var instantiated = Instantiate(itemDisplayPrefab.gameObject, itemDisplayContainer.transform);
                if (instantiated == null)
                {
                    throw new Exception("Failed to instantiate game object.");
                }

                // Every ItemDisplay on the root object is kept, not only the first one. If there
                // is none, the instance is destroyed again.
                var displays = instantiated.GetComponents<ItemDisplay>();
                if (displays == null || displays.Length == 0)
                {
                    Debug.LogError(string.Format("Component <{0}> is not found.", typeof(ItemDisplay).Name));
                    Destroy(instantiated);
                }
                else
                {
                    itemDisplays = displays;
                    // Transform.Find returns null when that child path is missing, and Hide then
                    // does nothing.
                    Hide(instantiated.transform.Find("Neutral/ItemIconNodeBase/Tap Listener"));
                }
            }

            // Shared by the close button and the outside click. The Take(1) below makes Close run
            // once even when several sources fire.
            var closeSignal = new Subject<Unit>().AddTo(this);
            if (buttonToBuy != null)
            {
                buttonToBuy.ObserveClicked()
                    .SubscribeWithState(onBuy, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);

                stateOfButtonToBuy
                    .SubscribeWithState(buttonToBuy, (x, ui) =>
                    {
                        if (x == ButtonStates.Active)
                        {
                            ui.Activate();
                        }
                        else
                        {
                            ui.Deactivate();
                        }
                    })
                    .AddTo(this);
            }

            if (priceDisplay != null)
            {
                foreach (var display in priceDisplay)
                {
                    if (display != null)
                    {
                        // Each price change sets the price on every non-null display and makes it
                        // visible.
                        price
                            .SubscribeWithState(display, (x, ui) =>
                            {
                                ui.SetPrice(x);
                                ui.Show();
                            })
                            .AddTo(this);
                    }
                }
            }

            if (buttonToClose != null)
            {
                buttonToClose.OnClickAsObservable()
                    .SubscribeWithState(closeSignal, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);

                // Pressing the back key is sent on as a click of the close button, so it reaches
                // the same close signal.
                BackKeyEvent
                    .AsInterface()
                    .RedirectTo(buttonToClose)
                    .AddTo(this);
            }

            if (outOfWindow != null)
            {
                outOfWindow.OnClickAsObservable()
                    .SubscribeWithState(closeSignal, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
            }

            closeSignal
                .Take(1)
                .SubscribeWithState(this, (_, self) => self.Close())
                .AddTo(this);
        }

        /// <summary>
        /// An IShopUser with zero balances whose observables never emit and never complete. The
        /// preview presenters are given this user, so they get no real user data and no buy
        /// results.
        /// </summary>
        private class FakeUser : IShopUser
        {
            public Diamond Diamond { get { return Diamond.Zero; } }
            public Leaf Leaf { get { return Leaf.Zero; } }
            public Kakera Kakera { get { return Kakera.Zero; } }
            
            public IObservable<Unit> BuyAsync(IItem item)
            {
                return Observable.Never<Unit>();
            }

            public IObservable<Unit> PurchaseDiamondAsync()
            {
                return Observable.Never<Unit>();
            }

            public IObservable<Diamond> ObserveDiamond()
            {
                return Observable.Never<Diamond>();
            }

            public IObservable<Leaf> ObserveLeaf()
            {
                return Observable.Never<Leaf>();
            }

            public IObservable<Kakera> ObserveKakera()
            {
                return Observable.Never<Kakera>();
            }

            public IObservable<long> ObserveNumberOfContents(ContentId contentId)
            {
                return Observable.Never<long>();
            }

            public IObservable<long> ObserveMaxNumberOfContents(ContentId contentId)
            {
                return Observable.Never<long>();
            }

            public IObservable<IItem> ObserveItemBought()
            {
                return Observable.Never<IItem>();
            }

            public IObservable<Unit> ObserveItemBought(ShopItemId itemId)
            {
                return Observable.Never<Unit>();
            }
        }

        /// <summary>
        /// Destroying the game object leads to OnDestroy, which sends the closed signal.
        /// </summary>
        private void Close()
        {
            Destroy(gameObject);
        }

        private void Start()
        {
            // The subscription to the item is made in Start, and null pairs or pairs with a null
            // item are filtered out.
            item
                .AddTo(this)
                .Where(x => x != null && x.Item1 != null)
                .Subscribe(x =>
                {
                    // Disposing the previous set ends the previous item's detail, stock and
                    // bonus-effect subscriptions, and any bonus windows opened for it, before the
                    // new item is wired.
                    if (tasksForCurrentItem != null)
                    {
                        tasksForCurrentItem.Dispose();
                    }

                    tasksForCurrentItem = new CompositeDisposable().AddTo(this);

                    var itemName = x.Item2;
                    var shopItem = x.Item1;

                    var targets = itemDisplays.Where(itemDisplay => itemDisplay != null && itemDisplay.Serial == itemName);
                    foreach (var itemDisplay in targets)
                    {
                        new ItemDisplayPresenter(itemDisplay, new FakeUser(), shopItem)
                            .AddTo(tasksForCurrentItem);

                        // Each matching preview has its own buy button and price hidden, because
                        // this window's buyButton and priceDisplay show those instead.
                        itemDisplay.HideButtonToBuy();
                        itemDisplay.HidePrice();
                        itemDisplay.enabled = true;
                        itemDisplay.gameObject.SetActive(true);
                    }

                    shopItem.ObservePrice()
                        .SubscribeWithState(price, (y, p) => p.Value = y)
                        .AddTo(this);

                    shopItem.ObserveDetails()
                        .Subscribe(details =>
                        {
                            if (textOfDetails != null)
                            {
                                textOfDetails.text = details;
                            }
                        })
                        .AddTo(tasksForCurrentItem);

                    // Combines stock count, price and the user's Kakera, starting each from its
                    // default value, and the buy state is decided again whenever any of the three
                    // changes.
                    shopItem.ObserveStockCount()
                        .Mix(shopItem.ObservePrice(), numberOfUserKakera, default(StockCount), default(Price), default(Kakera), true)
                        .Subscribe(y =>
                        {
                            // The item must be in stock and affordable. Example: stock 3, price
                            // 100 Kakera and user 150 enables the button. With a user balance of
                            // 50, or a limited stock of 0, it is disabled.
                            if ((y.Item1.IsUnlimited || y.Item1.Value > 0L) && y.Item2.Kakera <= y.Item3)
                            {
                                EnableButtonToBuy();
                            }
                            else
                            {
                                DisableButtonToBuy();
                            }
                        })
                        .AddTo(tasksForCurrentItem);

                    // A card with a non-default member shows the card panel in place of the plain
                    // details text. Any other item shows the text and hides the card panel.
                    if (shopItem.IsCard && shopItem.Card.MemberId != default(MemberId))
                    {
                        if (textOfDetails != null)
                        {
                            textOfDetails.enabled = false;
                        }

                        if (cardDetailsDisplay != null)
                        {
                            var card = shopItem.Card;
                            cardDetailsDisplay.SetAttribute(card.Attribute);
                            cardDetailsDisplay.SetLevel(card.MaxLevel);
                            cardDetailsDisplay.SetPotential(card.MaxPotential);
                            cardDetailsDisplay.SetSkill(card.Skill);
                            cardDetailsDisplay.SetBonusEffect(card.BonusEffect1, card.BonusEffect2);
                            cardDetailsDisplay.Show();
                            // Each request opens a bonus-effect window for this card. The window
                            // is tied to the current item's set, so it is disposed when the item
                            // changes or the window is destroyed.
                            cardDetailsDisplay.ObserveOpenBonusEffectDetails()
                                .Subscribe(_ =>
                                {
                                    BonusEffectDetailsWindow.CreateFrom(card)
                                        .AddTo(tasksForCurrentItem);
                                })
                                .AddTo(tasksForCurrentItem);
                        }
                    }
                    else
                    {
                        if (textOfDetails != null)
                        {
                            textOfDetails.enabled = true;
                        }

                        if (cardDetailsDisplay != null)
                        {
                            cardDetailsDisplay.Hide();
                        }
                    }
                })
                .AddTo(this);

            if (buttonToBuy != null)
            {
                buttonToBuy.Show();
            }
        }

        /// <summary>
        /// Toggles only activationTarget, not this game object. A missing target makes the call do
        /// nothing.
        /// </summary>
        public void ShowWindow()
        {
            if (activationTarget != null)
            {
                activationTarget.SetActive(true);
            }
        }

        public void HideWindow()
        {
            if (activationTarget != null)
            {
                activationTarget.SetActive(false);
            }
        }

        /// <summary>
        /// Rejects a null item or serial before pushing the pair, so Start never has to handle a
        /// null serial.
        /// </summary>
        public void SetItem(IItem item, string serial)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (serial == null)
            {
                throw new ArgumentNullException("serial");
            }

            this.item.Value = Tuple.Create(item, serial);
        }

        public void SetNumberOfUserKakera(Kakera value)
        {
            numberOfUserKakera.Value = value;
        }

        private void EnableButtonToBuy()
        {
            stateOfButtonToBuy.Value = ButtonStates.Active;
        }

        private void DisableButtonToBuy()
        {
            stateOfButtonToBuy.Value = ButtonStates.Inactive;
        }

        /// <summary>
        /// After destruction onClosed is already completed and disposed, so a unit that fires at
        /// once is returned in its place.
        /// </summary>
        public IObservable<Unit> ObserveClosed()
        {
            if (destroyed)
            {
                return Observable.ReturnUnit();
            }

            return onClosed;
        }

        /// <summary>
        /// After destruction no buy can happen, so an observable that never fires is returned in
        /// place of the disposed subject.
        /// </summary>
        public IObservable<Unit> ObserveBuy()
        {
            if (destroyed)
            {
                return Observable.Never<Unit>();
            }

            return onBuy;
        }

        private static void Hide(Transform target)
        {
            if (target == null)
            {
                return;
            }

            target.gameObject.SetActive(false);
        }

        /// <summary>
        /// The flag is set first, so calls made while the window is being torn down get the
        /// replacement observables. The closed signal is then sent, completed and disposed in that
        /// order.
        /// </summary>
        void OnDestroy()
        {
            destroyed = true;
            onClosed.OnNext(Unit.Default);
            onClosed.OnCompleted();
            onClosed.Dispose();
        }
    }
}
