/*
 * Drives a modal window for choosing how many of one item to act on. Callers push the title,
 * message, item and available count through the Set methods. The window reports the chosen count
 * through ObserveDecide, a cancel through ObserveCancel and the end of its close animation through
 * ObserveClosed. Awake wires the serialized widgets into reactive streams and keeps no-op
 * implementations wherever the slider, prefab or animation component is absent. Start binds the
 * reactive properties to the widgets, so values set before Start still reach the UI. The nested
 * CountSelector holds the target count, fed by the slider and the plus/minus buttons, and each new
 * item replaces the previous item display.
 */
using System;
using System.Linq;
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Menu.Profile;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Interactions;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Item
{
    public abstract partial class ItemOperationWindow : MonoBehaviour, IItemOperationWindow
    {
        /// <summary>
        /// Scene references; any of them may be left unassigned, and each use below either checks
        /// for null or falls back to a no-op implementation.
        /// </summary>
        [SerializeField]
        private Text title;
        [SerializeField]
        private Text messageBody;
        [SerializeField]
        private Slider countSlider;
        [SerializeField]
        private Text numberOfItems;
        [SerializeField]
        private Text targetCount;
        [SerializeField]
        private GeneralButton buttonToIncreaseCount;
        [SerializeField]
        private GeneralButton buttonToDecreaseCount;
        [SerializeField]
        private GeneralButton buttonToDecide;
        [SerializeField]
        private GeneralButton buttonToCancel;
        [SerializeField]
        private RectTransform containerForItemDisplay;
        [SerializeField]
        private GameObject itemDisplayPrefab;

        /// <summary>
        /// Backing state for the Set methods. As UniRx reactive properties, they replay their
        /// current value to each new subscriber and ignore assignments equal to the current value.
        /// </summary>
        private readonly StringReactiveProperty titleReactiveProperty = new StringReactiveProperty(string.Empty);
        private readonly StringReactiveProperty messageBodyReactiveProperty = new StringReactiveProperty(string.Empty);
        private readonly LongReactiveProperty numberOfItemsReactiveProperty = new LongReactiveProperty(0);
        private readonly ReactiveProperty<MasterItem> itemReactiveProperty = new ReactiveProperty<MasterItem>(default(MasterItem));
        private readonly Subject<ItemOperationDecisionEvent> onDecide = new Subject<ItemOperationDecisionEvent>();
        private readonly Subject<Unit> onCancel = new Subject<Unit>();
        private readonly Subject<Unit> onClosed = new Subject<Unit>();
        /// <summary>
        /// A ReplaySubject, so a subclass subscribing after Awake through ObserveTargetCountChanged
        /// still receives every target count emitted since then.
        /// </summary>
        private readonly ReplaySubject<int> onTargetCountChanged = new ReplaySubject<int>();

        /// <summary>
        /// No-op defaults that keep the wiring in Awake and Start free of null checks; Awake
        /// replaces each one when the real component is present.
        /// </summary>
        private IGeneralSlider countSliderInterface = new FakeSlider();
        private IItemDisplayCreator itemDisplayCreator = new FakeItemDisplayCreator();
        private IWindowAnimation windowAnimation = new FakeWindowAnimation();
        private CountSelector countSelector;
        /// <summary>
        /// Set once in OnDestroy; after that, ObserveClosed completes at once instead of returning
        /// a subject that would never fire again.
        /// </summary>
        private bool destroyed;

        protected virtual void OnDestroy()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
        }

        protected virtual void Awake()
        {
            // Only a real Slider gets a GeneralSlider wrapper. AddTo(this) disposes the wrapper
            // when this component is destroyed.
            if (countSlider != null)
            {
                countSliderInterface = new GeneralSlider(countSlider).AddTo(this);
            }

            if (itemDisplayPrefab != null)
            {
                itemDisplayCreator = new ItemDisplayCreator(itemDisplayPrefab);
            }

            // CountSelector needs the slider interface chosen just above. Constructing it in Awake
            // lets the forwarding subscription below exist before any subclass code reads
            // ObserveTargetCountChanged.
            countSelector = new CountSelector(countSliderInterface, buttonToIncreaseCount, buttonToDecreaseCount).AddTo(this);
            countSelector.ObserveTargetCount().SubscribeWithState(onTargetCountChanged, 
                (x, s) => s.OnNext(x)).AddTo(this);

            // The count is narrowed from long to int for the selector, which uses it as the upper
            // bound of the plus button.
            numberOfItemsReactiveProperty.SubscribeWithState(countSelector, (x, ui) => ui.SetNumberOfItems((int)x)).AddTo(this);
            if (buttonToDecide != null)
            {
                // Pairs each click with the target-count stream and builds the decision event from
                // Item2 of that pair.
                buttonToDecide.ObserveClicked().Mix(countSelector.ObserveTargetCount(), Unit.Default)
                    .SubscribeWithState(onDecide, 
                        (x, s) => s.OnNext(new ItemOperationDecisionEvent{Count = x.Item2})).AddTo(this);
            }

            if (buttonToCancel != null)
            {
                buttonToCancel.ObserveClicked()
                    .SubscribeWithState(onCancel, (_, s) => s.OnNext(Unit.Default)).AddTo(this);
                // Routes the back key to the cancel button, so a back press goes through the same
                // cancel path as a click.
                BackKeyEvent.AsInterface().RedirectTo(buttonToCancel).AddTo(this);
            }

            // The animation component must sit on the same GameObject. Without it, the no-op
            // animation stays, and a warning is logged.
            var windowAnimationInterface = gameObject.GetComponent<IWindowAnimation>();
            if (windowAnimationInterface != null)
            {
                windowAnimation = windowAnimationInterface;
            }
            else
            {
                Debug.LogWarning("Component <" + typeof(IWindowAnimation).Name + "> is not found.");
            }

            // Forwards the end of the close animation to onClosed, which ObserveClosed hands out
            // while the window is alive.
            windowAnimation.ObserveClosed().SubscribeWithState(onClosed, (_, s) => s.OnNext(Unit.Default)).AddTo(this);
        }

        protected virtual void Start()
        {
            // The slider range is set only for counts of at least 1. For example,
            // SetNumberOfItems(5) gives a range of 1 to 5, while the initial 0 leaves the range
            // untouched.
            numberOfItemsReactiveProperty.Where(x => 1 <= x).SubscribeWithState(countSliderInterface, 
                (x, ui) => ui.SetRange(new Range<int>(1, (int) x))).AddTo(this);
            numberOfItemsReactiveProperty.SubscribeWithState(numberOfItems, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = StringUtil.NumToCommaStr(x);
                }
            }).AddTo(this);
            if (countSelector != null)
            {
                // The selector is enabled only when there is a real choice. With 5 items it is
                // enabled; with 1 or 0 the slider and buttons are disabled.
                numberOfItemsReactiveProperty.SubscribeWithState(countSelector, (x, ui) =>
                {
                    if (1 < x)
                    {
                        ui.Enable();
                    }
                    else
                    {
                        ui.Disable();
                    }
                }).AddTo(this);
                countSelector.ObserveTargetCount().SubscribeWithState(targetCount, (x, ui) =>
                {
                    if (ui != null)
                    {
                        ui.text = StringUtil.NumToCommaStr(x);
                    }
                }).AddTo(this);
            }

            titleReactiveProperty.SubscribeWithState(title, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = x ?? string.Empty;
                }
            }).AddTo(this);
            messageBodyReactiveProperty.SubscribeWithState(messageBody, (x, ui) =>
            {
                if (ui != null)
                {
                    ui.text = x ?? string.Empty;
                }
            }).AddTo(this);

            // A one-slot array holds the current display and is passed as subscription state. The
            // callback can then replace the display between emissions without capturing a closure.
            var items = new IItemDisplay[1];
            // Emissions equal to default(MasterItem) are dropped, including the initial value of
            // the property, so no display is built until SetItem receives a real item.
            itemReactiveProperty.Where(x => x != default(MasterItem)).SubscribeWithState3(itemDisplayCreator, containerForItemDisplay, items, (item, creator, parent, a) =>
            {
                // Disposes the previous display before building its replacement, so at most one
                // display lives under the container.
                if (a[0] != null)
                {
                    a[0].Dispose();
                    a[0] = null;
                }

                if (parent != null)
                {
                    var itemDisplay = creator.Create(parent);
                    // The presenter gets a user and services whose streams never emit and whose
                    // DoAsync returns one unit immediately. Tying it to the parent disposes it
                    // when the container is destroyed.
                    new ItemDisplayPresenter(itemDisplay, new FakeUser(), item, new FakeUsingService(), new FakeSellingService()).AddTo(parent);
                    a[0] = itemDisplay;
                }
            }).AddTo(this);
        }

        public void SetTitle(string value)
        {
            titleReactiveProperty.Value = value;
        }

        public void SetMessageBody(string value)
        {
            messageBodyReactiveProperty.Value = value;
        }

        public void SetNumberOfItems(long value)
        {
            numberOfItemsReactiveProperty.Value = value;
        }

        public void SetItem(MasterItem value)
        {
            itemReactiveProperty.Value = value;
        }

        public IObservable<Unit> EnterAsync()
        {
            return this.windowAnimation.EnterAsync();
        }

        public IObservable<Unit> ExitAsync()
        {
            return this.windowAnimation.ExitAsync();
        }

        public IObservable<Unit> CloseAsync()
        {
            return this.windowAnimation.CloseAsync();
        }

        public IObservable<ItemOperationDecisionEvent> ObserveDecide()
        {
            return onDecide;
        }

        public IObservable<Unit> ObserveCancel()
        {
            return onCancel;
        }

        /// <summary>
        /// Once this component is destroyed, the close animation can no longer report, so a single
        /// completed unit is returned in place of onClosed.
        /// </summary>
        public IObservable<Unit> ObserveClosed()
        {
            if (this.destroyed)
            {
                return Observable.ReturnUnit();
            }
            return onClosed;
        }

        /// <summary>
        /// Gives subclasses the same filtered item stream that drives the display: the current item
        /// on subscribe, then each later change.
        /// </summary>
        protected IObservable<MasterItem> ObserveItem()
        {
            return this.itemReactiveProperty.Where(x => x != default(MasterItem));
        }

        protected IObservable<int> ObserveTargetCountChanged()
        {
            return onTargetCountChanged;
        }

        /// <summary>
        /// A slider that ignores every call and whose change streams never emit, used when no
        /// Slider is assigned.
        /// </summary>
        class FakeSlider : IGeneralSlider
        {
            public void Enable()
            {
            }

            public void Disable()
            {
            }

            public void SetCurrentValue(int value)
            {
            }

            public void SetCurrentValue(float value)
            {
            }

            public void SetRange(Range<float> value)
            {
            }

            public void SetRange(Range<int> value)
            {
            }

            public IObservable<float> ObserveChanged()
            {
                return Observable.Never<float>();
            }

            public IObservable<int> ObserveChangedAsInt()
            {
                return Observable.Never<int>();
            }
        }

        /// <summary>
        /// Owns the target count and clamps the changes made by the buttons. The slider and
        /// targetCount feed each other, and the loop settles because the reactive property ignores
        /// a value equal to the one it holds.
        /// </summary>
        class CountSelector : IDisposable
        {
            private enum States
            {
                Disabled,
                Enabled,
            }

            private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
            /// <summary>
            /// Starts at 0 and stays there until the slider or a button changes it.
            /// </summary>
            private readonly IntReactiveProperty targetCount = new IntReactiveProperty(0);
            private readonly IntReactiveProperty numberOfItems = new IntReactiveProperty(0);
            /// <summary>
            /// Starts Disabled, so the constructor's state subscription immediately disables the
            /// slider and deactivates both buttons.
            /// </summary>
            private readonly ReactiveProperty<States> state = new ReactiveProperty<States>(States.Disabled);

            public CountSelector(IGeneralSlider slider, GeneralButton buttonToIncreaseCount,
                GeneralButton buttonToDecreaseCount)
            {
                if (slider == null)
                {
                    throw new ArgumentNullException("slider");
                }
                
                // Slider moves write into targetCount, and targetCount writes back to the slider.
                // A button change therefore moves the slider too.
                slider.ObserveChangedAsInt()
                    .SubscribeWithState(targetCount, (x, p) => p.Value = x).AddTo(compositeDisposable);
                targetCount.SubscribeWithState(slider, (x, ui) => ui.SetCurrentValue(x)).AddTo(compositeDisposable);
                if (buttonToIncreaseCount != null)
                {
                    // A click or a held-down repeat each raise the count by one, capped by the
                    // item count. For example, with 5 items and target 5, the target stays 5; with
                    // 0 items and target 0, min(0, 1) keeps it at 0.
                    buttonToIncreaseCount.ObserveClicked()
                        .Merge(buttonToIncreaseCount.ObserveContinuousDown(1.0f, 0.1f).AsUnitObservable())
                        .Mix(numberOfItems, Unit.Default)
                        .Select(x => x.Item2)
                        .SubscribeWithState(targetCount, (max, p) => p.Value = Math.Min(max, p.Value + 1)).AddTo(compositeDisposable);
                }

                if (buttonToDecreaseCount != null)
                {
                    // A click or a held-down repeat each lower the count by one, but never below
                    // 1. From 1 it stays 1, and from the initial 0 it jumps to 1.
                    buttonToDecreaseCount.ObserveClicked()
                        .Merge(buttonToDecreaseCount.ObserveContinuousDown(1.0f, 0.1f).AsUnitObservable())
                        .SubscribeWithState(targetCount,
                            (_, p) => p.Value = Math.Max(1, p.Value - 1)).AddTo(compositeDisposable);
                }

                // The plus and minus buttons are optional and are toggled only when present. Any
                // state other than Disabled enables everything.
                state.SubscribeWithState3(slider, buttonToIncreaseCount, buttonToDecreaseCount,
                    (_state, _slider, _buttonToIncrease, _buttonToDecrease) =>
                    {
                        switch (_state)
                        {
                            case States.Disabled:
                            {
                                _slider.Disable();
                                if (_buttonToIncrease != null) _buttonToIncrease.Deactivate();
                                if (_buttonToDecrease != null) _buttonToDecrease.Deactivate();
                                break;
                            }
                            default:
                            {
                                _slider.Enable();
                                if (_buttonToIncrease != null) _buttonToIncrease.Activate();
                                if (_buttonToDecrease != null) _buttonToDecrease.Activate();
                                break;
                            }
                        }
                    }).AddTo(compositeDisposable);
            }

            /// <summary>
            /// Disposing ends every subscription made in the constructor, including the one linking
            /// the slider and targetCount.
            /// </summary>
            public void Dispose()
            {
                compositeDisposable.Dispose();
            }

            public void SetNumberOfItems(int value)
            {
                this.numberOfItems.Value = value;
            }

            public void Enable()
            {
                this.state.Value = States.Enabled;
            }

            public void Disable()
            {
                this.state.Value = States.Disabled;
            }

            public IObservable<int> ObserveTargetCount()
            {
                return this.targetCount;
            }
        }

        /// <summary>
        /// A display in this window, which the window destroys when the item changes.
        /// </summary>
        interface IItemDisplay : Item.IItemDisplay, IDisposable
        {
        }

        /// <summary>
        /// Builds one display under the given parent; the caller owns the result and disposes it
        /// when the item changes.
        /// </summary>
        interface IItemDisplayCreator
        {
            IItemDisplay Create(RectTransform parent);
        }

        /// <summary>
        /// Used when no prefab is assigned; every display it returns ignores all calls.
        /// </summary>
        class FakeItemDisplayCreator : IItemDisplayCreator
        {
            public IItemDisplay Create(RectTransform parent)
            {
                return new FakeItemDisplay();
            }
        }

        class ItemDisplayCreator : IItemDisplayCreator
        {
            private readonly GameObject prefab;

            public ItemDisplayCreator(GameObject prefab)
            {
                if (prefab == null)
                {
                    throw new ArgumentNullException("prefab");
                }

                this.prefab = prefab;
            }

            /// <summary>
            /// A null parent throws, but a destroyed prefab or a prefab without an ItemDisplay only
            /// logs an error and returns a display that ignores all calls.
            /// </summary>
            public IItemDisplay Create(RectTransform parent)
            {
                if (parent == null)
                {
                    throw new ArgumentNullException("parent");
                }

                // Unity's overloaded null check is true here once the prefab asset has been
                // destroyed, even though the constructor rejected a null one.
                if (prefab == null)
                {
                    Debug.LogError("Prefab has been destroyed.");
                    return new FakeItemDisplay();
                }
                
                var instance = UnityEngine.Object.Instantiate(prefab, parent);
                var itemDisplay = instance.GetComponent<ItemDisplay>();
                if (itemDisplay == null)
                {
                    Debug.LogError("Component <" + typeof(ItemDisplay).Name + "> is not found.");
                    // Destroys the instance so a display without an ItemDisplay is not left under
                    // the parent.
                    UnityEngine.Object.Destroy(instance);
                    return new FakeItemDisplay();
                }

                var names = new[]
                {
                    "ListBase/ItemIconNodeBase/ItemIconNode/Number",
                    "ListBase/BtnGroup"
                };
                // Hides the child objects at these two paths when they exist; a missing path is
                // skipped.
                foreach (var name in names.Select(x => instance.transform.Find(x)).Where(x => x != null).Select(x => x.gameObject))
                {
                    name.SetActive(false);
                }

                // The instance is activated explicitly, so the prefab may be stored inactive.
                instance.SetActive(true);
                return new ItemDisplayAdapter(itemDisplay);
            }
        }

        /// <summary>
        /// Forwards every display call to the wrapped ItemDisplay and adds disposal that destroys
        /// its GameObject.
        /// </summary>
        class ItemDisplayAdapter : IItemDisplay
        {
            private readonly IDisposable disposable;
            private readonly Item.IItemDisplay @interface;
            private bool disposed;

            public ItemDisplayAdapter(ItemDisplay itemDisplay)
            {
                if (itemDisplay == null)
                {
                    throw new ArgumentNullException("itemDisplay");
                }

                this.@interface = itemDisplay;
                // The GameObject is captured into a local so the disposal callback can still reach
                // it. The callback's null check skips Destroy when Unity has already destroyed the
                // object.
                var gameObject = itemDisplay.gameObject;
                this.disposable = Disposable.Create(() =>
                {
                    if (gameObject != null)
                    {
                        UnityEngine.Object.Destroy(gameObject);
                    }
                });
            }

            /// <summary>
            /// Repeated calls are ignored, so the GameObject is destroyed at most once.
            /// </summary>
            public void Dispose()
            {
                if (this.disposed)
                {
                    return;
                }

                this.disposed = true;
                this.disposable.Dispose();
            }

            public void SetName(ItemName value)
            {
                this.@interface.SetName(value);
            }

            public void SetDescription(ItemDescription value)
            {
                this.@interface.SetDescription(value);
            }

            public void SetIconResourceId(ResourceId value)
            {
                this.@interface.SetIconResourceId(value);
            }

            public void SetCount(long value)
            {
                this.@interface.SetCount(value);
            }

            public void ShowButtonToUse()
            {
                this.@interface.ShowButtonToUse();
            }

            public void HideButtonToUse()
            {
                this.@interface.HideButtonToUse();
            }

            public void ShowButtonToSell()
            {
                this.@interface.ShowButtonToSell();
            }

            public void HideButtonToSell()
            {
                this.@interface.HideButtonToSell();
            }

            public IObservable<Unit> ObserveUse()
            {
                return this.@interface.ObserveUse();
            }

            public IObservable<Unit> ObserveSell()
            {
                return this.@interface.ObserveSell();
            }
        }

        /// <summary>
        /// Returned when the prefab is missing, destroyed or lacks an ItemDisplay; all calls are
        /// ignored, and both streams never emit.
        /// </summary>
        class FakeItemDisplay : IItemDisplay
        {
            public void Dispose()
            {
            }

            public void SetName(ItemName value)
            {
            }

            public void SetDescription(ItemDescription value)
            {
            }

            public void SetIconResourceId(ResourceId value)
            {
            }

            public void SetCount(long value)
            {
            }

            public void ShowButtonToUse()
            {
            }

            public void HideButtonToUse()
            {
            }

            public void ShowButtonToSell()
            {
            }

            public void HideButtonToSell()
            {
            }

            public IObservable<Unit> ObserveUse()
            {
                return Observable.Never<Unit>();
            }

            public IObservable<Unit> ObserveSell()
            {
                return Observable.Never<Unit>();
            }
        }

        /// <summary>
        /// Gives the presenter a user with default values and streams that never emit, so the
        /// display shows the item alone without per-user counts or state.
        /// </summary>
        class FakeUser : IUser
        {
            public MemberId GetOshimenId()
            {
                return default(MemberId);
            }

            public DearPoint GetDearPointByMemberId(MemberId memberId)
            {
                return DearPoint.Zero;
            }

            public IObservable<Leaf> ObserveLeaf()
            {
                return Observable.Never<Leaf>();
            }

            public IObservable<ItemStatus> ObserveItem()
            {
                return Observable.Never<ItemStatus>();
            }

            public IObservable<long> ObserveItemCount(ItemId itemId)
            {
                return Observable.Never<long>();
            }

            public IObservable<Unit> ObserveItemRemoved(ItemId itemId)
            {
                return Observable.Never<Unit>();
            }
        }

        /// <summary>
        /// DoAsync completes with one unit at once, and the completion stream never emits, so using
        /// the item from this window changes nothing.
        /// </summary>
        class FakeUsingService : IItemUsingService
        {
            public IObservable<Unit> DoAsync(MasterItem item)
            {
                return Observable.ReturnUnit();
            }

            public IObservable<MasterItem> ObserveOperationCompleted()
            {
                return Observable.Never<MasterItem>();
            }
        }

        /// <summary>
        /// Same behaviour as FakeUsingService, applied to selling.
        /// </summary>
        class FakeSellingService : IItemSellingService
        {
            public IObservable<Unit> DoAsync(MasterItem item)
            {
                return Observable.ReturnUnit();
            }

            public IObservable<MasterItem> ObserveOperationCompleted()
            {
                return Observable.Never<MasterItem>();
            }
        }
    }
}
