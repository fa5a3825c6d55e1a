/*
 * Keeps a fixed pool of the starting items. On construction and on every refresh, it replaces the
 * visible contents with up to 10 randomly chosen items. Free and charged refreshes behave the
 * same: they reshuffle and set the next update time to 5 seconds.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class ShufflableItemCollection : ItemCollection
	{
		private readonly ReadOnlyCollection<Item> items;

		public ShufflableItemCollection(System.Collections.Generic.IEnumerable<Item> items) :
			base(items)
		{
			// Copied from the contents the base constructor added. Shuffle clears the collection,
			// so without this copy the full pool would be lost.
			this.items = new ReadOnlyCollection<Item>(this.ToArray());

			Shuffle();
		}

		public override IObservable<Unit> RefreshByFreeAsync()
		{
			return Observable.Defer(() => {
				Shuffle();
				SetTimeToGetUpdate(TimeSpan.FromSeconds(5));
				return Observable.ReturnUnit();
			});
		}

		public override IObservable<Unit> RefreshWithChargeAsync()
		{
			return Observable.Defer(() => {
				Shuffle();
				SetTimeToGetUpdate(TimeSpan.FromSeconds(5));
				return Observable.ReturnUnit();
			});
		}

		private void Shuffle()
		{
			Clear();
			// Sorting by fresh GUIDs puts the items in random order. With 25 items, 10 are shown.
			// With 4 items, all 4 are shown.
			items.Select(x => System.Tuple.Create(x, Guid.NewGuid()))
				.OrderBy(x => x.Item2)
				.Select(x => x.Item1)
				.Take(10)
				.ToList()
				.ForEach(Add);
		}
	}
}
