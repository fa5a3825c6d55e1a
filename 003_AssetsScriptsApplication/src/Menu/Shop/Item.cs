/*
 * Turns one master shop record plus its buying history into a live item whose name, price, stock,
 * resale countdown and flags are reactive properties. Remaining stock for limited items is derived
 * from the history's bought count. When stock reaches zero the resale rule sets a time to resale,
 * and a per-second ticker counts it down and resets the history at zero. All subscriptions are
 * wired before the initial values are assigned, so those values flow through them. Possession
 * events come from the user's content count, and Dispose releases everything held in
 * compositeDisposable.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
		public class Item : IItem, IDisposable
		{
				/// <summary>
				/// Owns the subscriptions and most reactive properties; Dispose on it ends the
				/// countdown ticker as well.
				/// </summary>
				readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
				readonly ShopItemId itemId;
				readonly StringReactiveProperty itemName = new StringReactiveProperty(string.Empty);
				readonly StringReactiveProperty description = new StringReactiveProperty(string.Empty);
				readonly StringReactiveProperty details = new StringReactiveProperty(string.Empty);
				readonly ReactiveProperty<Price> price = new ReactiveProperty<Price>(Price.None);
				readonly long quantity;
				readonly ContentId contentId;
				readonly long resourceId;
				readonly bool isConstant;
				readonly ReactiveProperty<StockCount> stockCount = new ReactiveProperty<StockCount>(StockCount.Unlimited);
				readonly ReactiveProperty<Time> timeToResale = new ReactiveProperty<Time>(Time.None);
				readonly ReactiveProperty<SaleSchedule> saleSchedule = new ReactiveProperty<SaleSchedule>(default(SaleSchedule));
				readonly ReactiveProperty<ShopItemFlags> flags = new ReactiveProperty<ShopItemFlags>(ShopItemFlags.None);
				readonly MasterCard card;
				readonly ShopBuyingHistory buyingHistory;
				readonly IObservable<Unit> onPossessionFound;
				readonly IObservable<Unit> onPossessionLost;

				public Item(MasterShopItem master, ShopBuyingHistory buyingHistory, IShopUser user)
				{
						if (master == null) {
								throw new ArgumentNullException("master");
						}
						if (buyingHistory == null) {
								throw new ArgumentNullException("buyingHistory");
						}
						// The master record and the history must describe the same shop item.
						if (master.ShopItemId != buyingHistory.ShopItemId) {
								throw new ArgumentException();
						}
						if (user == null) {
								throw new ArgumentNullException("user");
						}

						itemName.AddTo(compositeDisposable);
						description.AddTo(compositeDisposable);
						details.AddTo(compositeDisposable);
						price.AddTo(compositeDisposable);
						stockCount.AddTo(compositeDisposable);
						timeToResale.AddTo(compositeDisposable);
						saleSchedule.AddTo(compositeDisposable);

						itemId = master.ShopItemId;
						quantity = master.Quantity;
						contentId = master.ContentId;
						resourceId = master.ResourceId;
						isConstant = master.IsConstant;
						card = master.Card;

						this.buyingHistory = buyingHistory;

						// DistinctUntilChanged on x > 0 reports only crossings: counts 0, 2, 3
						// emit once, at 2. Publish().RefCount() shares one upstream subscription
						// among all subscribers while any remain.
						onPossessionFound = user.ObserveNumberOfContents(contentId)
								.DistinctUntilChanged(x => x > 0)
								.Where(x => x > 0)
								.AsUnitObservable()
								.Publish()
								.RefCount();
						// Because the first value always passes DistinctUntilChanged, a first
						// count of zero is itself reported as a loss.
						onPossessionLost = user.ObserveNumberOfContents(contentId)
								.DistinctUntilChanged(x => x > 0)
								.Where(x => x == 0)
								.AsUnitObservable()
								.Publish()
								.RefCount();

						// Each purchase of this shop item makes the history update itself; for
						// limited stock, the bought-count subscription below follows from that.
						user.ObserveItemBought(itemId)
								.SubscribeWithState(this.buyingHistory, (_, history) => history.UpdateHistory())
								.AddTo(compositeDisposable);

						{
								// The running per-second ticker. It is shared so that restocking
								// and Dispose can also stop it.
								CompositeDisposable countDownTasks = null;
								// Closes over the local countDownTasks, so whichever ticker is
								// current when the item is disposed gets stopped.
								Disposable.Create(() => {
										if (countDownTasks != null) {
												countDownTasks.Dispose();
										}
								})
										.AddTo(compositeDisposable);
								// Pairwise skips the first value. Only a change to a time from
								// None, or from the Zero that an earlier resale left, starts a
								// countdown.
								timeToResale
										.Pairwise()
										.Where(x => (x.Previous.IsNone || x.Previous == Time.Zero) && (!x.Current.IsNone))
										.Select(x => x.Current)
										.SubscribeWithState(this.buyingHistory, (time, history) => {
												// Only one ticker may run; a new countdown replaces
												// any earlier one.
												if (countDownTasks != null) {
														countDownTasks.Dispose();
														countDownTasks = null;
												}

												// A time that is already Zero means resale is due
												// now, so the history is reset at once without
												// ticking.
												if (time == Time.Zero) {
														history.ResetHistory();
														return;
												}

												countDownTasks = new CompositeDisposable();
												// Subtracts one second per tick and clamps at Zero,
												// so 2s becomes 1s, then 0s, and stays there.
												Observable.Interval(TimeSpan.FromSeconds(1))
														.Subscribe(__ => timeToResale.Value = Time.Max(Time.Zero, timeToResale.Value - new Time(TimeSpan.FromSeconds(1))))
														.AddTo(countDownTasks);
												// Resets the history when the countdown reaches Zero
												// from a positive time.
												timeToResale
														.Pairwise()
														.Where(x => x.Previous > Time.Zero && x.Current == Time.Zero)
														.Subscribe(__ => history.ResetHistory())
														.AddTo(countDownTasks);
										})
										.AddTo(compositeDisposable);
								// Once stock is non-zero again, for example after a history reset,
								// the countdown is no longer needed and is stopped.
								stockCount
										.Where(x => !x.IsZero)
										.Subscribe(_ => {
												if (countDownTasks != null) {
														countDownTasks.Dispose();
														countDownTasks = null;
												}
										})
										.AddTo(compositeDisposable);
						}

						// When stock hits zero, the time left is computed from the last purchase.
						// An unrecognized mode is logged and leaves timeToResale unchanged.
						stockCount
								.Where(x => x.IsZero)
								.SelectWithState(this.buyingHistory, (_, history) => history.LastBoughtDateTime)
								.Subscribe(lastBoughtDateTime => {
										switch (master.ResaleSettings.Mode) {
										case ResaleMode.None:
												timeToResale.Value = Time.None;
												break;
										case ResaleMode.NextDay:
												// NextDay counts to one day after the app date of
												// the last purchase, clamped at zero, so a purchase
												// from a day already passed gives Zero and an
												// immediate reset.
												var nextDay = AppTimeUtil.Appdate(lastBoughtDateTime, 4).AddDays(1);
												var untilNextDay = nextDay - AppTimeUtil.Now;
												if (untilNextDay < TimeSpan.Zero) {
														untilNextDay = TimeSpan.Zero;
												}
												timeToResale.Value = new Time(untilNextDay);
												break;
										case ResaleMode.Inteval:
												// With a three-day interval and a purchase one day
												// ago, two days remain; a purchase five days ago
												// gives a negative value, clamped to Zero.
												var sinceLast = AppTimeUtil.Now - lastBoughtDateTime;
												var timeLeft = master.ResaleSettings.Interval - sinceLast;
												if (timeLeft < TimeSpan.Zero) {
														timeLeft = TimeSpan.Zero;
												}
												timeToResale.Value = new Time(timeLeft);
												break;
										default:
												Debug.LogWarning(string.Format("Unexpected mode: {0}", master.ResaleSettings.Mode));
												break;
										}
								})
								.AddTo(compositeDisposable);

						itemName.Value = master.ItemName;
						description.Value = master.Description;
						details.Value = master.Details;
						price.Value = master.Price;
						// The stock starts at its maximum, then for limited items follows max
						// minus bought count, floored at zero: max 3 with 2 bought gives 1, and 5
						// bought gives 0.
						stockCount.Value = master.MaxStockCount;
						if (!master.MaxStockCount.IsUnlimited) {
								this.buyingHistory.ObserveBoughtCount()
										.SelectWithState(
												master.MaxStockCount.Value,
												(x, max) => new StockCount(Math.Max(0, max - x)))
										.SubscribeWithState(stockCount, (x, p) => p.Value = x)
										.AddTo(compositeDisposable);
						}
						saleSchedule.Value = master.SaleSchedule;
						flags.Value = master.Flags;
				}

				public void Dispose()
				{
						compositeDisposable.Dispose();
				}

				public ShopItemId ItemId {
						get { return itemId; }
				}

				public string Name {
						get { return itemName.Value; }
				}

				public ContentId ContentId {
						get { return contentId; }
				}

				public long ResourceId {
						get { return resourceId; }
				}

				public bool IsConstant {
						get { return isConstant; }
				}

				public Price Price {
						get { return price.Value; }
				}

				public long Quantity {
						get { return quantity; }
				}

				public SaleSchedule SaleSchedule {
						get { return saleSchedule.Value; }
				}

				public bool IsCard {
						// Depends only on the content id.
						get { return ContentId.IsCard(); }
				}

				public MasterCard Card {
						get { return card; }
				}

				public IObservable<string> ObserveItemName()
				{
						return itemName;
				}

				public IObservable<string> ObserveDescription()
				{
						return description;
				}

				public IObservable<string> ObserveDetails()
				{
						return details;
				}

				public IObservable<Price> ObservePrice()
				{
						return price;
				}

				public IObservable<StockCount> ObserveStockCount()
				{
						return stockCount;
				}

				public IObservable<Time> ObserveTimeToResale()
				{
						return timeToResale;
				}

				public IObservable<SaleSchedule> ObserveSaleSchedule()
				{
						return saleSchedule;
				}

				public IObservable<Unit> ObservePossessionFound()
				{
						return onPossessionFound;
				}

				public IObservable<Unit> ObservePossessionLost()
				{
						return onPossessionLost;
				}

				public IObservable<Unit> ObserveMarkedAsOnly()
				{
						// flags is a ReactiveProperty, so a subscriber gets the current value
						// first; this emits whenever the flags hold the ShopOnly bit.
						return flags
								.Where(x => (x & ShopItemFlags.ShopOnly) == ShopItemFlags.ShopOnly)
								.AsUnitObservable();
				}

				public IObservable<Unit> ObserveMarkedAsNotOnly()
				{
						return flags
								.Where(x => (x & ShopItemFlags.ShopOnly) == 0)
								.AsUnitObservable();
				}

				public void ResetStock()
				{
						// Stock is derived from the history's bought count, so it follows whatever
						// change this reset makes.
						buyingHistory.ResetHistory();
				}
		}
}
