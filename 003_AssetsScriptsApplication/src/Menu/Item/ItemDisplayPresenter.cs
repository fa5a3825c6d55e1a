using System;
using Assets.Scripts.Application.Menu.Shop;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// Shows one item on a display and starts using or selling it from the display's buttons. The
	/// use button is shown for the RelationshipIncrease items the list can use, the sell button for
	/// items with a sale price.
	/// </summary>
	public class ItemDisplayPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();

		public ItemDisplayPresenter([NotNull] IItemDisplay display, [NotNull] IUser user, MasterItem item, [NotNull] IItemUsingService usingService, [NotNull] IItemSellingService sellingService)
		{
			if (display == null) throw new ArgumentNullException("display");
			if (user == null) throw new ArgumentNullException("user");
			if (usingService == null) throw new ArgumentNullException("usingService");
			if (sellingService == null) throw new ArgumentNullException("sellingService");

			display.SetName(new ItemName(item.Name));
			display.SetDescription(new ItemDescription(item.Description));
			display.SetIconResourceId(item.ResourceId);
			user.ObserveItemCount(item.ItemId)
				.SubscribeWithState(display, (x, d) => d.SetCount(x))
				.AddTo(compositeDisposable);

			if (item.Category == MasterUtil.ItemType.RelationshipIncrease)
			{
				display.ShowButtonToUse();
			}
			else
			{
				display.HideButtonToUse();
			}
			if (item.SalePrice > Leaf.Zero)
			{
				display.ShowButtonToSell();
			}
			else
			{
				display.HideButtonToSell();
			}

			// One operation at a time: a click while one runs is ignored. A cancel ends it quietly.
			var busy = false;
			display.ObserveUse().Where(_ => !busy)
				.Subscribe(_ => Run(usingService.DoAsync(item), () => busy = false, () => busy = true))
				.AddTo(compositeDisposable);
			display.ObserveSell().Where(_ => !busy)
				.Subscribe(_ => Run(sellingService.DoAsync(item), () => busy = false, () => busy = true))
				.AddTo(compositeDisposable);
		}

		private void Run(IObservable<Unit> operation, Action onEnd, Action onStart)
		{
			onStart();
			operation
				.Subscribe(_ => { }, ex =>
				{
					onEnd();
					if (!(ex is OperationCancelError))
					{
						UnityEngine.Debug.LogException(ex);
					}
				}, onEnd)
				.AddTo(compositeDisposable);
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}
	}
}
