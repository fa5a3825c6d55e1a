/*
 * Binds one shop item to one item display for as long as the presenter lives. The constructor
 * subscribes the display to the item's name, text, price, resale time, possession and shop-only
 * streams, then pushes the fixed quantity, end time and card or icon once. It routes buy clicks to
 * the user's purchase. Every subscription, including purchases still running, sits in one
 * CompositeDisposable, so Dispose detaches the display and drops any pending purchase result.
 */
using System;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Shows one shop item on a display and buys it from the display's buy button. The button is
	/// disabled while the item is sold out or being bought; a cancelled purchase ends quietly.
	/// </summary>
	public class ItemDisplayPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		public ItemDisplayPresenter(IItemDisplay display, IShopUser user, IItem item)
		{
			if (display == null) throw new ArgumentNullException("display");
			if (user == null) throw new ArgumentNullException("user");
			if (item == null) throw new ArgumentNullException("item");

			item.ObserveItemName().SubscribeWithState(display, (x, d) => d.SetItemName(x)).AddTo(compositeDisposable);
			item.ObserveDescription().SubscribeWithState(display, (x, d) => d.SetDescription(x)).AddTo(compositeDisposable);
			item.ObserveDetails().SubscribeWithState(display, (x, d) => d.SetDetails(x)).AddTo(compositeDisposable);
			item.ObservePrice().SubscribeWithState(display, (x, d) => d.SetPrice(x)).AddTo(compositeDisposable);
			item.ObserveTimeToResale().SubscribeWithState(display, (x, d) => d.SetTimeToResale(x)).AddTo(compositeDisposable);
			item.ObservePossessionFound().SubscribeWithState(display, (_, d) => d.ShowPossessionIcon()).AddTo(compositeDisposable);
			item.ObservePossessionLost().SubscribeWithState(display, (_, d) => d.HidePossessionIcon()).AddTo(compositeDisposable);
			item.ObserveMarkedAsOnly().SubscribeWithState(display, (_, d) => d.ShowOnlyIcon()).AddTo(compositeDisposable);
			item.ObserveMarkedAsNotOnly().SubscribeWithState(display, (_, d) => d.HideOnlyIcon()).AddTo(compositeDisposable);
			display.SetQuantity(item.Quantity);
			var end = item.SaleSchedule.Period.End;
			// A default end date or one the app treats as unlimited shows no countdown. Any other
			// date is shown as a limit.
			display.SetLimitTime(end == default(DateTime) || AppTimeUtil.IsUnlimiteDate(end) ? LimitTime.None : new LimitTime(end));
			if (item.IsCard)
			{
				display.SetCard(item.Card);
			}
			else
			{
				display.SetIconResourceId(item.ResourceId);
			}

			// This flag is true from a click until the purchase errors or completes. It blocks
			// repeated clicks and feeds the button state below.
			var buying = new BoolReactiveProperty(false).AddTo(compositeDisposable);
			// CombineLatest emits only after the stock has emitted at least once, so the button
			// state is unset until then. For example, stock 3 with no purchase running enables the
			// button. A click sets buying, which disables it. Completion clears buying and enables
			// it again unless the stock has reached zero.
			item.ObserveStockCount()
				.Do(x => display.SetStockCount(x))
				.CombineLatest(buying, (stock, isBuying) => !stock.IsZero && !isBuying)
				.Subscribe(x =>
				{
					if (x) { display.EnableButtonToBuy(); } else { display.DisableButtonToBuy(); }
				})
				.AddTo(compositeDisposable);
			display.ObserveBuy()
				.Where(_ => !buying.Value)
				.Subscribe(_ =>
				{
					buying.Value = true;
					user.BuyAsync(item)
						.Subscribe(__ => { }, ex =>
						{
							buying.Value = false;
							// A cancelled confirmation is the user's choice and is not logged. In
							// both the error and the completion path the flag is reset so the
							// button can come back.
							if (!(ex is ConfirmationCancelError))
							{
								Debug.LogException(ex);
							}
						}, () => buying.Value = false)
						.AddTo(compositeDisposable);
				})
				.AddTo(compositeDisposable);

			display.ShowPrice();
			display.ShowButtonToBuy();
			display.Show();
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}
	}
}
