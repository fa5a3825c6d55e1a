/*
 * Sets up one shop screen. On Start it builds the buying service from the confirmation windows,
 * gets the shop user, then loads that user's items for the configured shop kind and binds them,
 * with the Kakera balance, to presenters. Every subscription and presenter is added to this
 * component, so they end when it is destroyed. Any serialized reference left empty is replaced by
 * an object that ignores calls, so setup still runs. Show and Hide switch the visible parts and
 * the enabled flag, and that flag drives the headline through OnEnable and OnDisable.
 * ObserveNotifyUnlockedStory fires at most once, after the first qualifying card purchase.
 */
using Assets.Scripts.Application.Menu.MenuRoot;
using Assets.Scripts.Application.Service;
using System;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	public abstract class ShopRootBase : MonoBehaviour, IMenuPart
	{
		[SerializeField]
		private Shops shopKind;

		[SerializeField]
		private GameObject root;

		[SerializeField]
		private HeadlineDisplay headlineDisplay;

		[SerializeField]
		private ItemList itemList;

		[SerializeField]
		private GameObject buyingConfirmationWindowPrefab;

		[SerializeField]
		private GameObject purchaseConfirmationWindowPrefab;

		[SerializeField]
		private GameObject background;

		[SerializeField]
		private KakeraDisplay kakeraDisplay;

		/// <summary>
		/// Raised from the purchase subscription in Start and exposed unchanged by
		/// ObserveNotifyUnlockedStory.
		/// </summary>
		private readonly Subject<Unit> onNotifyUnlockedStory = new Subject<Unit>();

		private void Start()
		{
			// With no prefab, the confirmer completes at once with a single Unit, so buying goes
			// ahead without a confirmation window.
			IBuyingConfirmer buyingConfirmer;
			if (buyingConfirmationWindowPrefab != null)
			{
				buyingConfirmer = new BuyingConfirmer(buyingConfirmationWindowPrefab);
			}
			else
			{
				buyingConfirmer = new FakeBuyingConfirmer();
			}

			IPurchaseConfirmer purchaseConfirmer;
			if (purchaseConfirmationWindowPrefab != null)
			{
				purchaseConfirmer = new PurchaseConfirmer(purchaseConfirmationWindowPrefab);
			}
			else
			{
				purchaseConfirmer = new FakePurchaseConfirmer();
			}

			var buyingService = new BuyingService(buyingConfirmer, purchaseConfirmer);
			var userRepository = new ShopUserRepository(buyingService);
			// The item list and Kakera display are bound only after the user arrives. If the
			// repository never yields a user, none of the presenters below is created.
			userRepository.GetAsync().Subscribe(user => {
				// GetShopItemRepository throws for a shop kind other than NormalShop or
				// KakeraShop. That throw happens inside this callback, not in Start itself.
				GetShopItemRepository(shopKind, user).GetAllAsync().Subscribe(items => {
					IItemList presentedItemList;
					if (itemList != null)
					{
						presentedItemList = itemList;
					}
					else
					{
						presentedItemList = new FakeItemList();
					}
					new ItemListPresenter(presentedItemList, user, items).AddTo(this);
				}).AddTo(this);

				IKakeraDisplay presentedKakeraDisplay;
				if (kakeraDisplay != null)
				{
					presentedKakeraDisplay = kakeraDisplay;
				}
				else
				{
					presentedKakeraDisplay = new FakeKakeraDisplay();
				}
				new KakeraDisplayPresenter(presentedKakeraDisplay, user).AddTo(this);

				// The filters run in order, so CanOpenUnlockStoriesDialog is checked only for card
				// purchases. Take(1) ends the subscription after the first purchase that passes
				// both filters. Buying a second card later raises nothing.
				user.ObserveItemBought()
					.Where(x => x.IsCard)
					.Where(_ => UserService.CanOpenUnlockStoriesDialog())
					.Take(1)
					.SubscribeWithState(onNotifyUnlockedStory, (_, s) => { s.OnNext(Unit.Default); })
					.AddTo(this);
			}).AddTo(this);
		}

		private void OnEnable()
		{
			// Acts only in play mode and only when a headline is assigned.
			if (UnityEngine.Application.isPlaying && headlineDisplay != null)
			{
				headlineDisplay.Activate();
			}
		}

		private void OnDisable()
		{
			if (UnityEngine.Application.isPlaying && headlineDisplay != null)
			{
				headlineDisplay.Deactivate();
			}
		}

		public void Show()
		{
			if (root != null)
			{
				root.SetActive(true);
			}

			if (itemList != null)
			{
				itemList.gameObject.SetActive(true);
			}

			if (background != null)
			{
				background.SetActive(true);
			}

			// Setting enabled is what calls OnEnable or OnDisable, and those activate or
			// deactivate the headline.
			enabled = true;
		}

		public void Hide()
		{
			if (root != null)
			{
				root.SetActive(false);
			}

			if (itemList != null)
			{
				itemList.gameObject.SetActive(false);
			}

			if (background != null)
			{
				background.SetActive(false);
			}

			enabled = false;
		}

		public IObservable<Unit> ObserveNotifyUnlockedStory()
		{
			return onNotifyUnlockedStory;
		}

		/// <summary>
		/// Pairs the repository type for the shop kind with a matcher built for the same kind. The
		/// matcher decides which items the repository keeps.
		/// </summary>
		private static IShopItemRepository GetShopItemRepository(Shops shopKind, IShopUser user)
		{
			IItemMatcher itemMatcher = ItemMatcher.From(shopKind);
			switch (shopKind)
			{
				case Shops.NormalShop:
					return ShopItemRepositoryFactory.Create<Shop.ShopItemRepository>(user, itemMatcher);

				case Shops.KakeraShop:
					return ShopItemRepositoryFactory.Create<Shop.KakeraShopItemRepository>(user, itemMatcher);

				default:
					throw new ArgumentException("Unexpected shop kind: " + shopKind);
			}
		}

		/// <summary>
		/// An item matches when any currency flag in the mask is set and the item's price in that
		/// currency is above zero. Example: NormalShop uses Diamond|DirectMoney. An item priced
		/// only in Kakera fails both checks and returns false. An item priced 120 in Money passes
		/// the DirectMoney check.
		/// </summary>
		private sealed class ItemMatcher : IItemMatcher
		{
			private readonly ContentMask contentMask;

			private ItemMatcher(ContentMask contentMask)
			{
				this.contentMask = contentMask;
			}

			public static IItemMatcher From(Shops shopKind)
			{
				switch (shopKind)
				{
					case Shops.NormalShop:
						return From(ContentMask.Diamond | ContentMask.DirectMoney);

					case Shops.KakeraShop:
						return From(ContentMask.Kakera);

					// Any other kind gets an empty mask, and that mask matches no item.
					default:
						return From(ContentMask.None);
				}
			}

			private static IItemMatcher From(ContentMask contentMask)
			{
				return new ItemMatcher(contentMask);
			}

			public bool IsMatch(Item item)
			{
				// A null item throws even when the mask is None, because this check runs first.
				if (item == null)
				{
					throw new ArgumentNullException("item");
				}

				if (contentMask == ContentMask.None)
				{
					return false;
				}

				if ((contentMask & ContentMask.Diamond) == ContentMask.Diamond)
				{
					if (item.Price.Diamond > Diamond.Zero)
					{
						return true;
					}
				}

				if ((contentMask & ContentMask.Kakera) == ContentMask.Kakera)
				{
					if (item.Price.Kakera > Kakera.Zero)
					{
						return true;
					}
				}

				if ((contentMask & ContentMask.DirectMoney) == ContentMask.DirectMoney)
				{
					if (item.Price.Money > Money.Zero)
					{
						return true;
					}
				}

				return false;
			}
		}

		private sealed class FakeBuyingConfirmer : IBuyingConfirmer
		{
			public IObservable<Unit> ConfirmAsync(IItem item, IShopUser user)
			{
				return Observable.ReturnUnit();
			}
		}

		private sealed class FakePurchaseConfirmer : IPurchaseConfirmer
		{
			public IObservable<Unit> ConfirmAsync(IItem item)
			{
				return Observable.ReturnUnit();
			}
		}

		/// <summary>
		/// Each item display it hands out ignores every call. The refresh observables never emit,
		/// so no refresh is ever requested.
		/// </summary>
		private sealed class FakeItemList : IItemList
		{
			public IItemDisplay AddItemDisplay()
			{
				return new FakeItemDisplay();
			}

			public void RemoveItemDisplay(IItemDisplay itemDisplay)
			{
			}

			public void RemoveAllItemDisplays()
			{
			}

			public void SetTimeToGetUpdate(TimeSpan value)
			{
			}

			public IObservable<Unit> ObserveRefreshByFree()
			{
				return Observable.Never<Unit>();
			}

			public IObservable<Unit> ObserveRefreshWithCharge()
			{
				return Observable.Never<Unit>();
			}

			private sealed class FakeItemDisplay : IItemDisplay
			{
				public void Show()
				{
				}

				public void Hide()
				{
				}

				public void SetItemName(string value)
				{
				}

				public void SetDescription(string value)
				{
				}

				public void SetDetails(string value)
				{
				}

				public void ShowPrice()
				{
				}

				public void HidePrice()
				{
				}

				public void SetPrice(Price value)
				{
				}

				public void SetQuantity(long value)
				{
				}

				public void SetStockCount(StockCount value)
				{
				}

				public void SetTimeToResale(Time value)
				{
				}

				public void SetLimitTime(LimitTime value)
				{
				}

				public void ShowPossessionIcon()
				{
				}

				public void HidePossessionIcon()
				{
				}

				public void ShowOnlyIcon()
				{
				}

				public void HideOnlyIcon()
				{
				}

				public void ShowButtonToBuy()
				{
				}

				public void HideButtonToBuy()
				{
				}

				public void EnableButtonToBuy()
				{
				}

				public void DisableButtonToBuy()
				{
				}

				public void SetIconResourceId(long value)
				{
				}

				public void SetCard(MasterCard card)
				{
				}

				public IObservable<Unit> ObserveBuy()
				{
					return Observable.Never<Unit>();
				}
			}
		}

		private sealed class FakeKakeraDisplay : IKakeraDisplay
		{
			public void SetValue(Kakera value)
			{
			}
		}

		/// <summary>
		/// Each value is a distinct bit, so the values can be combined and tested with bitwise AND.
		/// </summary>
		[Flags]
		[Serializable]
		private enum ContentMask
		{
			None = 0,
			Diamond = 1,
			Kakera = 1 << 1,
			DirectMoney = 1 << 2
		}
	}
}
