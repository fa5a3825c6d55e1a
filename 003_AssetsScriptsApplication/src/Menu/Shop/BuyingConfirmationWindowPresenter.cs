using System;
using Assets.Scripts.Application.Menu.OptionMenu;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Fills the confirmation window from the item: name, price, icon or card, and how many of the
	/// content the user holds before and after buying, capped at the most that can be held.
	/// </summary>
	public class BuyingConfirmationWindowPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		public BuyingConfirmationWindowPresenter(IBuyingConfirmationWindow window, IItem item, IShopUser user)
		{
			if (window == null) throw new ArgumentNullException("window");
			if (item == null) throw new ArgumentNullException("item");
			if (user == null) throw new ArgumentNullException("user");

			item.ObserveItemName()
				.SubscribeWithState(window, (x, w) => w.SetItemName(x))
				.AddTo(compositeDisposable);
			item.ObservePrice()
				.SubscribeWithState(window, (x, w) => w.SetPrice(x))
				.AddTo(compositeDisposable);
			if (item.IsCard)
			{
				window.SetCard(item.Card);
			}
			else
			{
				window.SetIconResourceId(item.ResourceId);
			}

			window.SetLabelForNumber(new TextLabel("Shop/LabelNumberOfPossession"));
			user.ObserveNumberOfContents(item.ContentId)
				.CombineLatest(user.ObserveMaxNumberOfContents(item.ContentId), Tuple.Create)
				.SubscribeWithState2(window, item.Quantity, (x, w, quantity) =>
				{
					w.SetNumberOfBefore(x.Item1);
					w.SetNumberOfAfter(x.Item1 > x.Item2 - quantity ? x.Item2 : x.Item1 + quantity);
				})
				.AddTo(compositeDisposable);
		}

		public virtual void Dispose()
		{
			compositeDisposable.Dispose();
		}
	}
}
