/*
 * Keeps a per-content item count in reactive properties so the UI can observe changes. Entries are
 * created lazily at zero by Add or ObserveCount. Add and Remove demand positive amounts, and
 * Remove refuses to take more than is held, so counts never turn negative.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Shop
{
	public class UserInventory
	{
		private readonly ReactiveDictionary<ContentId, LongReactiveProperty> counts = new ReactiveDictionary<ContentId, LongReactiveProperty>();

		public UserInventory()
		{
		}

		public long GetCount(ContentId contentId)
		{
			return this.counts.ContainsKey(contentId) ? this.counts[contentId].Value : 0L;
		}

		public void Add(ContentId contentId, long count)
		{
			if (count < 1L) throw new ArgumentOutOfRangeException("count");

			if (!this.counts.ContainsKey(contentId)) this.counts[contentId] = new LongReactiveProperty(0L);
			var property = this.counts[contentId];
			property.Value += count;
		}

		public void Remove(ContentId contentId, long count)
		{
			if (count < 1L) throw new ArgumentOutOfRangeException("count");
			if (count > this.GetCount(contentId)) throw new ArgumentException();

			var property = this.counts[contentId];
			property.Value -= count;
		}

		public IObservable<long> ObserveCount(ContentId contentId)
		{
			// Creating the entry here lets a subscriber registered before the first Add still
			// receive later changes.
			if (!this.counts.ContainsKey(contentId)) this.counts[contentId] = new LongReactiveProperty(0L);
			return this.counts[contentId];
		}
	}
}
