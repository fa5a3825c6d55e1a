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
		private readonly BoolReactiveProperty busy = new BoolReactiveProperty();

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
			display.ObserveUse().Where(_ => !busy.Value)
				.Subscribe(_ => Run(usingService.DoAsync(item), () => busy.Value = false, () => busy.Value = true))
				.AddTo(compositeDisposable);
			display.ObserveSell().Where(_ => !busy.Value)
				.Subscribe(_ => Run(sellingService.DoAsync(item), () => busy.Value = false, () => busy.Value = true))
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

		/// <summary>
		/// Once no operation runs (at once when none does).
		/// </summary>
		public IObservable<Unit> ObserveIdle()
		{
			return busy.Where(x => !x).Take(1).AsUnitObservable();
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}
	}
}
