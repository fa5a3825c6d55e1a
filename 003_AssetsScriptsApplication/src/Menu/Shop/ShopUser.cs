/*
 * Turns the stored user data into reactive balances and an inventory for the shop. The constructor
 * checks its inputs, then reads leaf and kakera once from the user. Diamond keeps following
 * storedData.currency.total_coin. The inventory is filled from stored items with a positive
 * quantity and from owned cards, one each. BuyAsync hands the purchase to the buying service. Only
 * when that completes does it add the content, deduct leaf and kakera, and announce the item to
 * ObserveItemBought subscribers.
 */
using System;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class ShopUser : IShopUser
	{
		private readonly UserAp apStatus;

		private readonly IBuyingService buyingService;

		private readonly IPurchaseService purchaseService;

		/// <summary>
		/// Owns the subscription that keeps diamond in step with the stored coin total.
		/// </summary>
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		private readonly ReactiveProperty<Diamond> diamond = new ReactiveProperty<Diamond>(Diamond.Zero);

		private readonly ReactiveProperty<Leaf> leaf = new ReactiveProperty<Leaf>(Leaf.Zero);

		private readonly ReactiveProperty<Kakera> kakera = new ReactiveProperty<Kakera>(Kakera.Zero);

		private readonly Subject<IItem> onBoughtItem = new Subject<IItem>();

		private readonly UserInventory inventory = new UserInventory();

		public ShopUser(Dorvatro.User user, Proto.StoredData storedData, IBuyingService buyingService, IPurchaseService purchaseService)
		{
			if (user == null)
			{
				throw new ArgumentNullException("user");
			}

			if (storedData == null)
			{
				throw new ArgumentNullException("storedData");
			}

			if (storedData.currency == null)
			{
				throw new ArgumentException();
			}

			if (storedData.item == null)
			{
				throw new ArgumentException();
			}

			if (storedData.card == null)
			{
				throw new ArgumentException();
			}

			if (buyingService == null)
			{
				throw new ArgumentNullException("buyingService");
			}

			if (purchaseService == null)
			{
				throw new ArgumentNullException("purchaseService");
			}

			this.buyingService = buyingService;
			this.purchaseService = purchaseService;
			this.apStatus = new UserAp(storedData);

			// Observable.Return sets Diamond right away from the current total.
			// ObserveEveryValueChanged then pushes later changes to the stored total into the
			// property.
			Observable.Return(storedData.currency.total_coin).Concat(
					storedData.ObserveEveryValueChanged(x => x.currency.total_coin)
				)
				.Select(x => new Diamond(x))
				.SubscribeWithState(diamond, (x, rp) => { rp.Value = x; })
				.AddTo(compositeDisposable);

			leaf.Value = new Leaf(user.leaf);
			kakera.Value = new Kakera(user.fragment);

			// Entries with a quantity of zero or less are skipped. Such an item counts as not
			// owned.
			storedData.item.ForEach(x =>
			{
				if (x.quantity <= 0)
				{
					return;
				}

				inventory.Add(new ContentId(new ItemId(x.item_id)), x.quantity);
			});
			// Each stored card adds a count of one.
			storedData.card.ForEach(x =>
			{
				inventory.Add(new ContentId(new CardId(x.card_id)), 1);
			});
		}

		public Diamond Diamond
		{
			get { return diamond.Value; }
		}

		public Leaf Leaf
		{
			get { return leaf.Value; }
		}

		public Kakera Kakera
		{
			get { return kakera.Value; }
		}

		public IObservable<Unit> BuyAsync(IItem item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			// The updates run only when buying completes. An error or an unfinished purchase
			// leaves the inventory and balances unchanged. Diamond is not deducted here, because
			// it follows the stored coin total instead.
			return buyingService.BuyItemAsync(this, item)
				.DoOnCompleted(() => {
					// Only item and card contents go into the inventory. Other content kinds still
					// cost leaf and kakera.
					if (item.ContentId.IsItem() || item.ContentId.IsCard())
					{
						inventory.Add(item.ContentId, item.Quantity);
					}

					leaf.Value -= item.Price.Leaf;
					kakera.Value -= item.Price.Kakera;
					onBoughtItem.OnNext(item);
				});
		}

		public IObservable<Unit> PurchaseDiamondAsync()
		{
			return purchaseService.StartTaskAsync();
		}

		public IObservable<Diamond> ObserveDiamond()
		{
			return diamond;
		}

		public IObservable<Leaf> ObserveLeaf()
		{
			return leaf;
		}

		public IObservable<Kakera> ObserveKakera()
		{
			return kakera;
		}

		public IObservable<long> ObserveNumberOfContents(ContentId contentId)
		{
			// AP counts come from the AP status, not from the inventory.
			if (contentId.IsAp())
			{
				return apStatus.ObserveCurrent();
			}

			return inventory.ObserveCount(contentId);
		}

		public IObservable<long> ObserveMaxNumberOfContents(ContentId contentId)
		{
			// Returns long.MaxValue for every content, so no maximum is ever enforced.
			return Observable.Return(long.MaxValue);
		}

		public IObservable<IItem> ObserveItemBought()
		{
			return onBoughtItem;
		}

		public IObservable<Unit> ObserveItemBought(ShopItemId itemId)
		{
			return onBoughtItem.Where(x => x.ItemId == itemId).AsUnitObservable();
		}
	}
}
