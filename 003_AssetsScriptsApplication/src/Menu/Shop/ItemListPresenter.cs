/*
 * Mirrors an item collection onto an item list. Each item the collection reports gets a new
 * display and an ItemDisplayPresenter, tracked in a dictionary keyed by item. Removal and clear
 * events dispose those presenters and take their displays off the list. The collection's update
 * countdown goes to the list, and the list's two refresh clicks call the collection's free or
 * charged refresh.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Keeps the list's displays on the collection's items, its update countdown on the
	/// collection's, and refreshes the collection from the list's refresh buttons.
	/// </summary>
	public class ItemListPresenter : IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
		/// <summary>
		/// This dictionary maps each shown item to its display and the presenter bound to it. Both
		/// are needed to tear the entry down.
		/// </summary>
		private readonly Dictionary<Item, Tuple<IItemDisplay, ItemDisplayPresenter>> shown = new Dictionary<Item, Tuple<IItemDisplay, ItemDisplayPresenter>>();

		public ItemListPresenter(IItemList list, IShopUser user, IItemCollection items)
		{
			if (list == null) throw new ArgumentNullException("list");
			if (user == null) throw new ArgumentNullException("user");
			if (items == null) throw new ArgumentNullException("items");

			items.ObserveItem()
				.Subscribe(x =>
				{
					var display = list.AddItemDisplay();
					shown[x] = Tuple.Create(display, new ItemDisplayPresenter(display, user, x));
				})
				.AddTo(compositeDisposable);
			items.ObserveRemoved()
				.Subscribe(x =>
				{
					Tuple<IItemDisplay, ItemDisplayPresenter> entry;
					// An unknown item is ignored. The entry is removed first, then its presenter
					// is disposed so it stops writing to the display, then the display is taken
					// off the list.
					if (shown.TryGetValue(x, out entry))
					{
						shown.Remove(x);
						entry.Item2.Dispose();
						list.RemoveItemDisplay(entry.Item1);
					}
				})
				.AddTo(compositeDisposable);
			items.ObserveCleared()
				.Subscribe(_ =>
				{
					DisposePresenters();
					list.RemoveAllItemDisplays();
				})
				.AddTo(compositeDisposable);
			items.ObserveTimeToGetUpdate()
				.SubscribeWithState(list, (x, l) => l.SetTimeToGetUpdate(x))
				.AddTo(compositeDisposable);
			list.ObserveRefreshByFree()
				.Subscribe(_ => Refresh(items.RefreshByFreeAsync()))
				.AddTo(compositeDisposable);
			list.ObserveRefreshWithCharge()
				.Subscribe(_ => Refresh(items.RefreshWithChargeAsync()))
				.AddTo(compositeDisposable);
		}

		/// <summary>
		/// Subscribes to one refresh. A RefreshingCancelError is the expected way a refresh is
		/// turned down and is not logged; other errors are logged. The subscription is kept so that
		/// Dispose ends any refresh still running.
		/// </summary>
		private void Refresh(IObservable<Unit> refreshing)
		{
			refreshing
				.Subscribe(_ => { }, ex =>
				{
					if (!(ex is RefreshingCancelError))
					{
						Debug.LogException(ex);
					}
				})
				.AddTo(compositeDisposable);
		}

		private void DisposePresenters()
		{
			foreach (var entry in shown.Values)
			{
				entry.Item2.Dispose();
			}
			shown.Clear();
		}

		public void Dispose()
		{
			// The collection and list subscriptions are disposed first, so no add or remove event
			// arrives while the per-item presenters are being disposed.
			compositeDisposable.Dispose();
			DisposePresenters();
		}
	}
}
