/*
 * Holds a reactive list of shop items and a countdown to the next catalogue update. Consumers can
 * watch the existing items, additions, removals and clears. Setting a positive time to update
 * starts a one-second ticker that lowers the value to zero and then stops. The refresh methods are
 * virtual and in this class only emit one Unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Shop
{
		public class ItemCollection : IItemCollection
		{
				readonly ReactiveCollection<Item> collection = new ReactiveCollection<Item>();
				readonly ReactiveProperty<TimeSpan> timeToGetUpdate = new ReactiveProperty<TimeSpan>(TimeSpan.Zero);

				public ItemCollection(IEnumerable<Item> items)
				{
						if (items == null) {
								throw new ArgumentNullException("items");
						}

						// A null element aborts construction with an exception.
						foreach (var item in items) {
								if (item == null) {
										throw new ArgumentException();
								}
								collection.Add(item);
						}

						// Holds the running ticker; Clear disposes it but leaves the container
						// reusable for the next countdown.
						var cts = new CompositeDisposable();
						// A ticker starts only when the value rises from zero or below to above
						// zero. A new positive value set while ticking just changes the remaining
						// time: 5s counts 4, 3, 2, 1, 0.
						timeToGetUpdate
								.Pairwise()
								.Where(x => x.Previous <= TimeSpan.Zero && x.Current > TimeSpan.Zero)
								.Select(x => x.Current)
								.Subscribe(_ => {
										cts.Clear();
										Observable.Interval(TimeSpan.FromSeconds(1))
												.Subscribe(__ => {
														var newVal = timeToGetUpdate.Value - TimeSpan.FromSeconds(1);
														if (newVal < TimeSpan.Zero) {
																newVal = TimeSpan.Zero;
														}
														timeToGetUpdate.Value = newVal;
												})
												.AddTo(cts);
								});
						// Reaching exactly Zero stops the ticker. A negative value never starts
						// one.
						timeToGetUpdate
								.Where(x => x == TimeSpan.Zero)
								.Subscribe(_ => cts.Clear());
				}

				protected void SetTimeToGetUpdate(TimeSpan value)
				{
						timeToGetUpdate.Value = value;
				}

				protected void SetTimeToGetUpdate(DateTime dateTime)
				{
						// A moment 90 seconds ahead gives 1:30; a past moment gives a negative
						// span, which starts no countdown.
						SetTimeToGetUpdate(dateTime - AppTimeUtil.Now);
				}

				public IEnumerator<Item> GetEnumerator()
				{
						return collection.GetEnumerator();
				}

				IEnumerator IEnumerable.GetEnumerator()
				{
						return GetEnumerator();
				}

				public void Add(Item item)
				{
						if (item == null) {
								throw new ArgumentNullException("item");
						}
						collection.Add(item);
				}

				public void Remove(Item item)
				{
						collection.Remove(item);
				}

				public void Clear()
				{
						collection.Clear();
				}

				public virtual IObservable<Unit> RefreshByFreeAsync()
				{
						return Observable.ReturnUnit();
				}

				public virtual IObservable<Unit> RefreshWithChargeAsync()
				{
						return Observable.ReturnUnit();
				}

				public IObservable<Item> ObserveItem()
				{
						// On subscription each current item is emitted in turn, and after that
						// each later addition.
						return collection.Select(Observable.Return).Merge()
								.Concat(ObserveAdded());
				}

				public IObservable<Item> ObserveAdded()
				{
						return collection
								.ObserveAdd()
								.Select(x => x.Value);
				}

				public IObservable<Item> ObserveRemoved()
				{
						return collection
								.ObserveRemove()
								.Select(x => x.Value);
				}

				public IObservable<Unit> ObserveCleared()
				{
						// Clear raises a reset here rather than individual removals.
						return collection.ObserveReset();
				}

				public IObservable<TimeSpan> ObserveTimeToGetUpdate()
				{
						return timeToGetUpdate;
				}
		}
}
