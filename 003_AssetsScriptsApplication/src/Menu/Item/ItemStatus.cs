/*
 * Holds how many of one item there are, as a reactive count that is kept at zero or above. The
 * constructors reject a negative start, Add rejects a change that would go below zero, and
 * ObserveCount lets views follow the value.
 */
using System;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
    public class ItemStatus
    {
        private readonly ItemId itemId;

        public ItemStatus(ItemId itemId) : this(itemId, 0L)
        {
        }

        public ItemStatus(ItemId itemId, long count)
        {
            if (count < 0L) throw new ArgumentOutOfRangeException("count");

            this.itemId = itemId;
            this.count.Value = count;
        }

        public ItemId ItemId
        {
            get { return itemId; }
        }

        /// <summary>
        /// Initialized before any constructor body runs, despite being declared below them.
        /// </summary>
        private readonly LongReactiveProperty count = new LongReactiveProperty(0L);

        public long Count
        {
            get { return count.Value; }
        }

        public void Add(long count)
        {
            // Example: with Count 2, Add(-2) gives 0 and Add(-3) throws. The sum is unchecked, so
            // adding past long.MaxValue wraps negative and also throws.
            if (Count + count < 0L)
            {
                throw new ArgumentException(string.Format("The count will be negative. (count: {0}, current: {1})", count, Count));
            }

            this.count.Value += count;
        }

        public IObservable<long> ObserveCount()
        {
            return count;
        }
    }
}
