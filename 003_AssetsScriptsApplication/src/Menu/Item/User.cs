/*
 * Keeps a live set of the player's held items that the master repository knows, alongside reads of
 * the oshimen, dear points and Leaf balance. Refresh runs once here and again on each stored-data
 * update for items, comparing stored quantities with the dictionary. Each held item keeps one
 * ItemStatus whose count moves by differences. Additions and removals go out through two subjects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Service;
using JetBrains.Annotations;
using Proto;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The item list's view of the player: the items held that the master knows, kept in step with
	/// the stored data, the Leaf balance and the oshimen's dear points.
	/// </summary>
	public class User : IUser, IDisposable
	{
		private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
		private readonly StoredData storedData;
		private readonly IMasterItemRepository masterItemRepository;
		private readonly Dictionary<ItemId, ItemStatus> items = new Dictionary<ItemId, ItemStatus>();
		private readonly Subject<ItemStatus> onItemAdded = new Subject<ItemStatus>();
		private readonly Subject<ItemId> onItemRemoved = new Subject<ItemId>();

		public User([NotNull] StoredData storedData, [NotNull] IMasterItemRepository masterItemRepository)
		{
			if (storedData == null) throw new ArgumentNullException("storedData");
			if (masterItemRepository == null) throw new ArgumentNullException("masterItemRepository");
			this.storedData = storedData;
			this.masterItemRepository = masterItemRepository;

			// Filled before subscribing, so the first ObserveItem already replays the stored
			// items.
			Refresh();
			UserService.OnUpdateStoredDataAsObserval("item")
				.Subscribe(_ => Refresh())
				.AddTo(compositeDisposable);
		}

		public void Dispose()
		{
			compositeDisposable.Dispose();
		}

		public MemberId GetOshimenId()
		{
			return new MemberId(storedData.user.oshimen_id);
		}

		public DearPoint GetDearPointByMemberId(MemberId memberId)
		{
			var member = storedData.member.Find(x => x.member_id == memberId.Value);
			// A member missing from the stored data counts as zero dear points.
			return member != null ? new DearPoint(member.dearpoint) : DearPoint.Zero;
		}

		public IObservable<Leaf> ObserveLeaf()
		{
			return storedData.ObserveEveryValueChanged(x => x.user.leaf).Select(x => new Leaf(x));
		}

		/// <summary>
		/// The items held now, then each item newly held.
		/// </summary>
		public IObservable<ItemStatus> ObserveItem()
		{
			// The current items are copied first, so a later Refresh cannot change the items this
			// replays.
			return items.Values.ToArray().ToObservable().Concat(onItemAdded);
		}

		public IObservable<long> ObserveItemCount(ItemId itemId)
		{
			ItemStatus status;
			// An item not held gives a single 0 and completes; it does not follow a later
			// addition.
			return items.TryGetValue(itemId, out status) ? status.ObserveCount() : Observable.Return(0L);
		}

		public IObservable<Unit> ObserveItemRemoved(ItemId itemId)
		{
			return onItemRemoved.Where(x => x == itemId).AsUnitObservable();
		}

		/// <summary>
		/// Counts follow the stored data; an item whose count falls to zero is no longer held.
		/// </summary>
		private void Refresh()
		{
			var held = storedData.item
				.Where(x => x.quantity > 0 && masterItemRepository.Contains(new ItemId(x.item_id)))
				.ToDictionary(x => new ItemId(x.item_id), x => x.quantity);
			// Keys are copied so removing from items does not disturb the loop; the count falls to
			// zero before the removal event, so count subscribers see 0 first.
			foreach (var itemId in items.Keys.Where(x => !held.ContainsKey(x)).ToArray())
			{
				items[itemId].Add(-items[itemId].Count);
				items.Remove(itemId);
				onItemRemoved.OnNext(itemId);
			}
			foreach (var pair in held)
			{
				ItemStatus status;
				if (items.TryGetValue(pair.Key, out status))
				{
					// Moves by the difference, e.g. a held count of 3 and a stored quantity of 5
					// add 2.
					status.Add(pair.Value - status.Count);
				}
				else
				{
					status = new ItemStatus(pair.Key, pair.Value);
					items.Add(pair.Key, status);
					onItemAdded.OnNext(status);
				}
			}
		}
	}
}
