/*
 * Memoizes a supplier's result by time. The cached value is reused while the requested time is
 * within cacheTime of the cached one, before or after it.
 */
using System;

namespace Assets.Scripts.Application.Campaigns
{
    public class CacheByDateTime<TResult>
    {

        private readonly TimeSpan cacheTime;
        private readonly Func<DateTime, TResult> supplier;

        private bool isCached;
        private TResult lastCachedValue;
        private DateTime lastCachedDateTime;

        public CacheByDateTime(TimeSpan cacheTime, Func<DateTime, TResult> supplier)
        {
            if (cacheTime < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException("cacheTime");
            }
            if (supplier == null)
            {
                throw new ArgumentNullException("supplier");
            }
            this.cacheTime = cacheTime;
            this.supplier = supplier;
        }

        public TResult Get(DateTime dateTime)
        {
            // E.g. with cacheTime 5 s and a value cached for T, Get(T-3 s) and Get(T+5 s) reuse
            // it, while Get(T+6 s) calls the supplier.
            if (isCached && Math.Abs((dateTime - lastCachedDateTime).TotalMilliseconds) <= cacheTime.TotalMilliseconds)
            {
                return lastCachedValue;
            }
            try
            {
                lastCachedValue = supplier(dateTime);
                lastCachedDateTime = dateTime;
                isCached = true;
            }
            catch
            {
                // If the supplier throws, the cache is invalidated, so the next call retries.
                isCached = false;
                throw;
            }
            return lastCachedValue;
        }

    }
}
