/*
 * Shows one shop entry in the Unity UI and opens a details window for it on long tap. Public
 * setters only write into reactive properties. Start subscribes each property to its child widget,
 * so values set before Start are held and applied then, and later changes are pushed as they
 * happen. Buy requests from the on-screen buy button and from an opened details window both feed
 * one subject, which callers read through ObserveBuy. On long tap the current values are copied
 * into a private Item and handed to a new details window, or to a no-op window when the prefab
 * cannot be used.
 */
using System;
using DG.Tweening;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;
using Assets.Scripts.Application.Menu.MenuRoot;

namespace Assets.Scripts.Application.Menu.Shop
{
    /// <summary>
    /// Every child widget reference is optional: each subscription and setter checks for null, so
    /// an unassigned Inspector reference leaves that part of the entry blank instead of throwing.
    /// </summary>
    public class ItemDisplay : MonoBehaviour, IItemDisplay
    {
        /// <summary>
        /// Object toggled by Show and Hide; when it is unassigned, both calls do nothing.
        /// </summary>
        [SerializeField]
        private GameObject root;

        [SerializeField]
        private ShopItemIcon itemIcon;

        [SerializeField]
        private ItemNameDisplay itemNameDisplay;

        [SerializeField]
        private DescriptionDisplay descriptionDisplay;

        [SerializeField]
        private PriceDisplay priceDisplay;

        [SerializeField]
        private StockDisplay stockDisplay;

        [SerializeField]
        private LimitTimeDisplay limitTimeDisplay;

        [SerializeField]
        private PossessionIcon possessionIcon;

        [SerializeField]
        private ShopOnlyIcon onlyIcon;

        [SerializeField]
        private ButtonSwitcher buttonToBuy;

        [SerializeField]
        private GameObject separator;

        /// <summary>
        /// Instantiated once per opened details window; it must carry an ItemDetailsWindow
        /// component, otherwise the instance is destroyed and a no-op window is used instead.
        /// </summary>
        [SerializeField]
        private GameObject detailsWindowPrefab;

        /// <summary>
        /// Passed to every details window opened from this entry, read through Serial, which turns
        /// null into an empty string.
        /// </summary>
        [SerializeField]
        private string serial = string.Empty;

        /// <summary>
        /// These properties hold the displayed state; a UniRx ReactiveProperty does not notify when
        /// an equal value is assigned, so repeated setter calls with the same value cause no UI
        /// work.
        /// </summary>
        private readonly StringReactiveProperty reactiveName = new StringReactiveProperty(string.Empty);

        private readonly StringReactiveProperty reactiveDescription = new StringReactiveProperty(string.Empty);

        /// <summary>
        /// No widget shows this value; it is only copied into the Item built on long tap, as is
        /// reactiveQuantity.
        /// </summary>
        private readonly StringReactiveProperty reactiveDetails = new StringReactiveProperty(string.Empty);

        private readonly ReactiveProperty<Price> reactivePrice = new ReactiveProperty<Price>(Price.None);

        private readonly LongReactiveProperty reactiveQuantity = new LongReactiveProperty(0);

        private readonly ReactiveProperty<PriceVisibilities> reactivePriceVisibility =
            new ReactiveProperty<PriceVisibilities>(PriceVisibilities.Visible);

        /// <summary>
        /// Unlike the other properties, this one is handed to the details window as a live
        /// observable, so a stock change made while the window is open reaches it too.
        /// </summary>
        private readonly ReactiveProperty<StockCount> reactiveStockCount =
            new ReactiveProperty<StockCount>(StockCount.Zero);

        private readonly ReactiveProperty<Time> reactiveTimeToResale = new ReactiveProperty<Time>(Time.None);

        private readonly ReactiveProperty<PosessionStates> reactivePossessionState =
            new ReactiveProperty<PosessionStates>(PosessionStates.None);

        private readonly ReactiveProperty<ShopOnlyStates> reactiveShopOnlyState =
            new ReactiveProperty<ShopOnlyStates>(ShopOnlyStates.NotOnly);

        private readonly ReactiveProperty<ButtonStates> reactiveStateOfButtonToBuy =
            new ReactiveProperty<ButtonStates>(ButtonStates.Inactive);

        private readonly ReactiveProperty<ButtonVisibilities> reactiveVisibilityOfButtonToBuy =
            new ReactiveProperty<ButtonVisibilities>(ButtonVisibilities.Invisible);

        /// <summary>
        /// The default IconContent is neither item nor card, so neither icon subscription in Start
        /// fires until SetIconResourceId or SetCard is called.
        /// </summary>
        private readonly ReactiveProperty<IconContent> reactiveIconContent =
            new ReactiveProperty<IconContent>(default(IconContent));

        /// <summary>
        /// Single outlet for buy requests from the buy button and from any details window; it is
        /// disposed with the component.
        /// </summary>
        private readonly Subject<Unit> onBuy = new Subject<Unit>();

        /// <summary>
        /// The subject is registered for disposal first, so it is released with the component even
        /// when no buy button is assigned.
        /// </summary>
        private void Awake()
        {
            onBuy.AddTo(this);

            if (buttonToBuy != null)
            {
                // The click payload is dropped and replaced by Unit.Default; passing onBuy as
                // state avoids capturing it in a closure.
                buttonToBuy.ObserveClicked()
                    .SubscribeWithState(onBuy, (_, s) => s.OnNext(Unit.Default))
                    .AddTo(this);
            }
        }

        /// <summary>
        /// Each subscription below fires at once with the current value, which applies both the
        /// field initializers and any setter calls made before Start; e.g. with no calls, the price
        /// is shown, the buy button is hidden and inactive, and the possession and shop-only icons
        /// are hidden.
        /// </summary>
        private void Start()
        {
            // Registering the property itself with AddTo disposes it, completing its stream, when
            // the component is destroyed.
            reactiveName
                .AddTo(this)
                .SubscribeWithState(itemNameDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetText(x);
                    }
                })
                .AddTo(this);
            reactiveDescription
                .AddTo(this)
                .SubscribeWithState(descriptionDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetText(x);
                    }
                })
                .AddTo(this);
            reactiveDetails.AddTo(this);
            reactivePrice
                .AddTo(this)
                .SubscribeWithState(priceDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetPrice(x);
                    }
                })
                .AddTo(this);
            // Price and its visibility go to the same priceDisplay through separate streams, so
            // setting a price never changes whether it is shown.
            reactivePriceVisibility
                .AddTo(this)
                .SubscribeWithState(priceDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        if (x == PriceVisibilities.Visible)
                        {
                            ui.Show();
                        }
                        else
                        {
                            ui.Hide();
                        }
                    }
                })
                .AddTo(this);
            reactiveStockCount
                .AddTo(this)
                .SubscribeWithState(stockDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetCount(x);
                    }
                })
                .AddTo(this);
            // Stock count and resale time both go to stockDisplay through separate streams, each
            // updating only its own part.
            reactiveTimeToResale
                .AddTo(this)
                .SubscribeWithState(stockDisplay, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetTimeToResale(x);
                    }
                })
                .AddTo(this);
            reactivePossessionState
                .AddTo(this)
                .SubscribeWithState(possessionIcon, (x, ui) =>
                {
                    if (ui != null)
                    {
                        if (x == PosessionStates.Existence)
                        {
                            ui.Show();
                        }
                        else
                        {
                            ui.Hide();
                        }
                    }
                })
                .AddTo(this);
            reactiveShopOnlyState
                .AddTo(this)
                .SubscribeWithState(onlyIcon, (x, ui) =>
                {
                    if (ui != null)
                    {
                        if (x == ShopOnlyStates.Only)
                        {
                            ui.Show();
                        }
                        else
                        {
                            ui.Hide();
                        }
                    }
                })
                .AddTo(this);

            // Active calls Activate and any other state calls Deactivate; the same state also
            // decides which Kakera value a details window receives.
            reactiveStateOfButtonToBuy
                .SubscribeWithState(buttonToBuy, (x, ui) =>
                {
                    if (ui != null)
                    {
                        if (x == ButtonStates.Active)
                        {
                            ui.Activate();
                        }
                        else
                        {
                            ui.Deactivate();
                        }
                    }
                })
                .AddTo(this);
            reactiveVisibilityOfButtonToBuy
                .SubscribeWithState(buttonToBuy, (x, ui) =>
                {
                    if (ui != null)
                    {
                        if (x == ButtonVisibilities.Visible)
                        {
                            ui.Show();
                        }
                        else
                        {
                            ui.Hide();
                        }
                    }
                })
                .AddTo(this);

            // The separator is active only while both the price and the buy button are Visible;
            // e.g. ShowPrice with HideButtonToBuy gives the pair (Visible, Invisible), which maps
            // to false and deactivates it.
            reactivePriceVisibility
                .Mix(reactiveVisibilityOfButtonToBuy, PriceVisibilities.Invisible, ButtonVisibilities.Invisible, true)
                .Select(x => x.Item1 == PriceVisibilities.Visible && x.Item2 == ButtonVisibilities.Visible)
                .SubscribeWithState(separator, (x, go) =>
                {
                    if (go != null)
                    {
                        go.SetActive(x);
                    }
                })
                .AddTo(this);

            reactiveIconContent.AddTo(this);
            // Item icons are pushed only for a nonzero resource id, so SetIconResourceId(0) leaves
            // whatever icon was shown before.
            reactiveIconContent
                .Where(x => x.IsItem)
                .Where(x => x.ResourceId != 0)
                .SubscribeWithState(itemIcon, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetResourceId(x.ResourceId);
                    }
                })
                .AddTo(this);
            // Card icons skip MasterCard.Empty the same way; switching kinds routes the value to
            // this stream or the one above.
            reactiveIconContent
                .Where(x => x.IsCard)
                .Where(x => x.Card != MasterCard.Empty)
                .SubscribeWithState(itemIcon, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.SetCard(x.Card);
                    }
                })
                .AddTo(this);

            // Long-tap cycle: the first Take(1) lets one tap open one window, so further taps are
            // ignored while it is open; the outer Take(1) ends the cycle at the window's first
            // close signal, and RepeatUntilDestroy starts the next cycle so a later tap can open a
            // new window. TakeUntilDisable also ends a cycle when the component is disabled.
            if (itemIcon != null)
            {
                itemIcon.ObserveLongTapped()
                    .TakeUntilDisable(this)
                    .Take(1)
                    .SelectMany(_ =>
                    {
                        // The Item is a snapshot of the current values, except stock count, which
                        // stays live; the resource id is 0 for a card and the card is default for
                        // an item, matching IconContent's own accessors.
                        var detailsWindow =
                            OpenDetailsWindow(
                                detailsWindowPrefab,
                                new Item(
                                    reactiveName.Value,
                                    reactiveDescription.Value,
                                    reactiveDetails.Value,
                                    reactivePrice.Value,
                                    reactiveQuantity.Value,
                                    reactiveStockCount,
                                    reactiveTimeToResale.Value,
                                    reactivePossessionState.Value,
                                    reactiveShopOnlyState.Value,
                                    reactiveIconContent.Value.IsItem ? reactiveIconContent.Value.ResourceId : 0,
                                    reactiveIconContent.Value.IsCard
                                        ? reactiveIconContent.Value.Card
                                        : default(MasterCard)),
                                Serial);

                        // The buy button's Active state becomes Kakera.Max for the window; any
                        // other state becomes Kakera.Zero.
                        if (reactiveStateOfButtonToBuy.Value == ButtonStates.Active)
                        {
                            detailsWindow.SetNumberOfUserKakera(Kakera.Max);
                        }
                        else
                        {
                            detailsWindow.SetNumberOfUserKakera(Kakera.Zero);
                        }

                        // A buy in the window is forwarded to onBuy; this subscription is tied to
                        // the display's lifetime, not the window's.
                        detailsWindow.ObserveBuy()
                            .Subscribe(__ => onBuy.OnNext(Unit.Default))
                            .AddTo(this);
                        // Returning the close stream makes the cycle wait for the window to close;
                        // a FakeItemDetailsWindow closes immediately, so after a failed open the
                        // next long tap simply tries again.
                        return detailsWindow.ObserveClosed();
                    })
                    .Take(1)
                    .RepeatUntilDestroy(this)
                    .Subscribe()
                    .AddTo(this);
            }
        }

        /// <summary>
        /// A null item or serial throws, but a null prefab or a missing ItemDetailsWindow component
        /// is only logged and yields a FakeItemDetailsWindow, so the caller always gets a window to
        /// subscribe to.
        /// </summary>
        [NotNull]
        private static IItemDetailsWindow OpenDetailsWindow(GameObject prefab, IItem item, string serial)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (serial == null)
            {
                throw new ArgumentNullException("serial");
            }

            if (prefab == null)
            {
                Debug.LogError("Prefab is null.");
                return new FakeItemDetailsWindow();
            }

            // The instance is configured with SetItem before ShowWindow; only after that are the
            // component enabled and the object activated.
            var newItem = Instantiate(prefab);
            var itemDetailWindow = newItem.GetComponent<ItemDetailsWindow>();
            if (itemDetailWindow == null)
            {
                Debug.LogError(string.Format("Component <{0}> is not found.", typeof(ItemDetailsWindow).Name));
                // The instance is destroyed, so a prefab without the component leaves no object
                // behind.
                Destroy(newItem);
                return new FakeItemDetailsWindow();
            }

            itemDetailWindow.SetItem(item, serial);
            itemDetailWindow.ShowWindow();
            itemDetailWindow.enabled = true;
            newItem.SetActive(true);

            return itemDetailWindow;
        }

        public string Serial
        {
            get { return serial ?? string.Empty; }
        }

        public void Show()
        {
            if (root != null)
            {
                root.SetActive(true);
            }
        }

        public void Hide()
        {
            if (root != null)
            {
                root.SetActive(false);
            }
        }

        /// <summary>
        /// Null becomes an empty string here and in the other text setters, so the Item
        /// constructor's null checks do not throw for these values.
        /// </summary>
        public void SetItemName(string value)
        {
            reactiveName.Value = value ?? string.Empty;
        }

        public void SetDescription(string value)
        {
            reactiveDescription.Value = value ?? string.Empty;
        }

        public void SetDetails(string value)
        {
            reactiveDetails.Value = value ?? string.Empty;
        }

        /// <summary>
        /// Only visibility changes; the stored price is kept and shown again by ShowPrice.
        /// </summary>
        public void ShowPrice()
        {
            reactivePriceVisibility.Value = PriceVisibilities.Visible;
        }

        public void HidePrice()
        {
            reactivePriceVisibility.Value = PriceVisibilities.Invisible;
        }

        public void SetPrice(Price value)
        {
            reactivePrice.Value = value;
        }

        public void SetQuantity(long value)
        {
            reactiveQuantity.Value = value;
        }

        public void SetStockCount(StockCount value)
        {
            reactiveStockCount.Value = value;
        }

        public void SetTimeToResale(Time value)
        {
            reactiveTimeToResale.Value = value;
        }

        /// <summary>
        /// The limit time bypasses the reactive state and goes straight to the widget, so it is not
        /// held until Start and is not copied into the details window's Item.
        /// </summary>
        public void SetLimitTime(LimitTime value)
        {
            if (limitTimeDisplay != null)
            {
                limitTimeDisplay.SetLimitTime(value);
            }
        }

        public void ShowPossessionIcon()
        {
            reactivePossessionState.Value = PosessionStates.Existence;
        }

        public void HidePossessionIcon()
        {
            reactivePossessionState.Value = PosessionStates.None;
        }

        public void ShowOnlyIcon()
        {
            reactiveShopOnlyState.Value = ShopOnlyStates.Only;
        }

        public void HideOnlyIcon()
        {
            reactiveShopOnlyState.Value = ShopOnlyStates.NotOnly;
        }

        public void ShowButtonToBuy()
        {
            reactiveVisibilityOfButtonToBuy.Value = ButtonVisibilities.Visible;
        }

        public void HideButtonToBuy()
        {
            reactiveVisibilityOfButtonToBuy.Value = ButtonVisibilities.Invisible;
        }

        /// <summary>
        /// Enabled state is separate from visibility: a hidden button can still be Active, and it
        /// then makes the details window receive Kakera.Max.
        /// </summary>
        public void EnableButtonToBuy()
        {
            reactiveStateOfButtonToBuy.Value = ButtonStates.Active;
        }

        public void DisableButtonToBuy()
        {
            reactiveStateOfButtonToBuy.Value = ButtonStates.Inactive;
        }

        /// <summary>
        /// Replaces any card icon, because the new value is wrapped as the Item kind.
        /// </summary>
        public void SetIconResourceId(long value)
        {
            reactiveIconContent.Value = new IconContent(value);
        }

        /// <summary>
        /// Replaces any resource-id icon, because the new value is wrapped as the Card kind.
        /// </summary>
        public void SetCard(MasterCard card)
        {
            reactiveIconContent.Value = new IconContent(card);
        }

        public IObservable<Unit> ObserveBuy()
        {
            return onBuy;
        }

        /// <summary>
        /// Holds either a resource id or a card in one property, so the last call to
        /// SetIconResourceId or SetCard decides which kind is current.
        /// </summary>
        private struct IconContent : IEquatable<IconContent>
        {
            /// <summary>
            /// The members have values 1 and 2; the default struct has kind 0, which is neither, so
            /// IsItem and IsCard are both false and ToString gives (unknown).
            /// </summary>
            private enum Kinds
            {
                Item = 1 << 0,
                Card = 1 << 1,
            }

            private readonly long resourceId;
            private readonly MasterCard card;
            private readonly Kinds kind;

            public IconContent(long resourceId)
                : this(resourceId, default(MasterCard), Kinds.Item)
            {
            }

            public IconContent(MasterCard card)
                : this(0, card, Kinds.Card)
            {
            }

            private IconContent(long resourceId, MasterCard card, Kinds kind)
            {
                this.resourceId = resourceId;
                this.card = card;
                this.kind = kind;
            }

            public bool IsItem
            {
                get { return kind == Kinds.Item; }
            }

            public bool IsCard
            {
                get { return kind == Kinds.Card; }
            }

            /// <summary>
            /// Each accessor hides the field of the inactive kind and returns 0 or
            /// default(MasterCard) instead.
            /// </summary>
            public long ResourceId
            {
                get { return IsItem ? resourceId : 0; }
            }

            public MasterCard Card
            {
                get { return IsCard ? card : default(MasterCard); }
            }

            /// <summary>
            /// Compares through the accessors, so two values are equal when their kind and visible
            /// payload match; this equality lets the ReactiveProperty skip re-notifying for the
            /// same icon.
            /// </summary>
            public bool Equals(IconContent other)
            {
                return
                    IsItem == other.IsItem &&
                    IsCard == other.IsCard &&
                    ResourceId == other.ResourceId &&
                    Card == other.Card;
            }

            public override bool Equals(object obj)
            {
                if (ReferenceEquals(obj, null)) return false;
                return obj is IconContent && ((IconContent) obj).Equals(this);
            }

            /// <summary>
            /// XOR of the kind and the visible payload hashes, built from the same parts that
            /// Equals compares, so equal values hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return
                    kind.GetHashCode() ^
                    ResourceId.GetHashCode() ^
                    Card.GetHashCode();
            }

            public override string ToString()
            {
                if (IsItem)
                {
                    return "(ResourceId: " + ResourceId + ")";
                }

                if (IsCard)
                {
                    return "(CardId: " + Card.CardId + ")";
                }

                return "(unknown)";
            }
        }

        /// <summary>
        /// Read-only IItem built from the display's state at long-tap time; every value except
        /// stock count is fixed, so those streams emit a single value through Observable.Return.
        /// </summary>
        private class Item : IItem
        {
            private readonly string name;
            private readonly string description;
            private readonly string details;
            private readonly Price price;
            private readonly long quantity;
            private readonly SaleSchedule saleSchedule;
            private readonly IObservable<StockCount> stockCountObservable;
            private readonly Time timeToResale;
            private readonly PosessionStates posessionState;
            private readonly ShopOnlyStates shopOnlyState;
            private readonly long resourceId;
            private readonly MasterCard card;

            public Item(
                string name,
                string description,
                string details,
                Price price,
                long quantity,
                IObservable<StockCount> stockCountObservable,
                Time timeToResale,
                PosessionStates posessionState,
                ShopOnlyStates shopOnlyState,
                long resourceId,
                MasterCard card)
            {
                // Text values must be non-null; the display's setters already map null to empty,
                // so these checks guard other callers.
                if (name == null)
                {
                    throw new ArgumentNullException("name");
                }

                if (description == null)
                {
                    throw new ArgumentNullException("description");
                }

                if (details == null)
                {
                    throw new ArgumentNullException("details");
                }

                if (stockCountObservable == null)
                {
                    throw new ArgumentNullException("stockCountObservable");
                }

                this.name = name;
                this.description = description;
                this.details = details;
                this.price = price;
                this.quantity = quantity;
                this.stockCountObservable = stockCountObservable;
                this.timeToResale = timeToResale;
                this.posessionState = posessionState;
                this.shopOnlyState = shopOnlyState;
                this.resourceId = resourceId;
                this.card = card;

                // The schedule covers the full TimeSet range on every weekday, from
                // default(DateTime) up to an end date fixed in code.
                saleSchedule = new SaleSchedule(
                    new Range<DateTime>(default(DateTime), new DateTime(2100, 1, 1)),
                    new Range<TimeSet>(TimeSet.MinValue, TimeSet.MaxValue),
                    WeekdayMask.All);
            }

            /// <summary>
            /// Item and content ids are default values and IsConstant is false; none of them come
            /// from the display.
            /// </summary>
            public ShopItemId ItemId
            {
                get { return default(ShopItemId); }
            }

            public string Name
            {
                get { return name; }
            }

            public ContentId ContentId
            {
                get { return default(ContentId); }
            }

            public long ResourceId
            {
                get { return resourceId; }
            }

            public bool IsConstant
            {
                get { return false; }
            }

            public Price Price
            {
                get { return price; }
            }

            public long Quantity
            {
                get { return quantity; }
            }

            public SaleSchedule SaleSchedule
            {
                get { return saleSchedule; }
            }

            /// <summary>
            /// Card presence is judged against MasterCard.Empty; for an item-kind icon the display
            /// passes default(MasterCard).
            /// </summary>
            public bool IsCard
            {
                get { return Card != MasterCard.Empty; }
            }

            public MasterCard Card
            {
                get { return card; }
            }

            public IObservable<string> ObserveItemName()
            {
                return Observable.Return(name);
            }

            public IObservable<string> ObserveDescription()
            {
                return Observable.Return(description);
            }

            public IObservable<string> ObserveDetails()
            {
                return Observable.Return(details);
            }

            public IObservable<Price> ObservePrice()
            {
                return Observable.Return(price);
            }

            public IObservable<StockCount> ObserveStockCount()
            {
                return stockCountObservable;
            }

            public IObservable<Time> ObserveTimeToResale()
            {
                return Observable.Return(timeToResale);
            }

            public IObservable<SaleSchedule> ObserveSaleSchedule()
            {
                return Observable.Return(saleSchedule);
            }

            /// <summary>
            /// Possession and shop-only states are fixed, so each pair of streams is complementary:
            /// one emits a single Unit at once and the other never emits. E.g. Existence makes
            /// ObservePossessionFound emit and leaves ObservePossessionLost silent.
            /// </summary>
            public IObservable<Unit> ObservePossessionFound()
            {
                return posessionState == PosessionStates.Existence ? Observable.ReturnUnit() : Observable.Never<Unit>();
            }

            public IObservable<Unit> ObservePossessionLost()
            {
                return posessionState == PosessionStates.Existence ? Observable.Never<Unit>() : Observable.ReturnUnit();
            }

            public IObservable<Unit> ObserveMarkedAsOnly()
            {
                return shopOnlyState == ShopOnlyStates.Only ? Observable.ReturnUnit() : Observable.Never<Unit>();
            }

            public IObservable<Unit> ObserveMarkedAsNotOnly()
            {
                return shopOnlyState == ShopOnlyStates.Only ? Observable.Never<Unit>() : Observable.ReturnUnit();
            }
        }

        /// <summary>
        /// No-op window returned when OpenDetailsWindow cannot create the real one; it reports
        /// closed at once and never reports a buy.
        /// </summary>
        private class FakeItemDetailsWindow : IItemDetailsWindow
        {
            public void ShowWindow()
            {
            }

            public void HideWindow()
            {
            }

            public void SetItem(IItem item, string serial)
            {
            }

            public void SetNumberOfUserKakera(Kakera value)
            {
            }

            public IObservable<Unit> ObserveClosed()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<Unit> ObserveBuy()
            {
                return Observable.Never<Unit>();
            }
        }

        /// <summary>
        /// Each two-state enum below lists its off state first, so that member is also the enum's
        /// default value.
        /// </summary>
        private enum ButtonStates
        {
            Inactive,
            Active,
        }

        private enum ButtonVisibilities
        {
            Invisible,
            Visible,
        }

        private enum PosessionStates
        {
            None,
            Existence,
        }

        private enum PriceVisibilities
        {
            Invisible,
            Visible,
        }

        private enum ShopOnlyStates
        {
            NotOnly,
            Only,
        }
    }
}
