/*
 * Extension methods that total the values in a FastDictionary value collection, with one overload
 * per numeric type and its nullable form, plus matching overloads that first map each value
 * through a selector. Every overload rejects a null source, and a null selector, with
 * ArgumentNullException. Each reads Count once through the ICollection<T> view and then reads
 * items by index through the IList<T> view rather than enumerating. The nullable forms skip null
 * items and return null when no item has a value. Int32, Int64 and Decimal totals throw
 * OverflowException on overflow, while Single and Double totals run to infinity.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts
{
    /// <summary>
    /// <see cref="Sum{TKey}(FastDictionary{TKey, Int32}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Nullable{Int32}}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Int64}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Nullable{Int64}}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Single}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Nullable{Single}}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Double}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Nullable{Double}}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Decimal}.IExternalValueCollection)"/>、<see cref="Sum{TKey}(FastDictionary{TKey, Nullable{Decimal}}.IExternalValueCollection)"/>は、
    /// System.Linq.Enumerable.Sumにおける最適化を参考に形式記述を少し省いてあります。
    /// 
    /// 同様に、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, System.Int32})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, Nullable{System.Int32}})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, System.Int64})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, Nullable{System.Int64}})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, System.Single})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, Nullable{System.Single}})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, Double})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, Nullable{Double}})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, decimal})"/>、<see cref="Sum{TKey, TValue}(FastDictionary{TKey, TValue}.IExternalValueCollection, Func{TValue, Nullable{decimal}})"/>も記述を省いてあります。
    /// </summary>
    public static class FastDictionaryHelper
    {
        // source types
        public static Int32 Sum<TKey>(this FastDictionary<TKey, Int32>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // Sums by index over a Count read once. The addition is checked, so an Int32
            // overflow throws OverflowException. Example: Int32.MaxValue + 1 throws.
            Int32 sum = 0;
            // The collection must implement ICollection<Int32> and IList<Int32>, or these casts
            // throw InvalidCastException. The loop bound is this local copy of Count, so the bound
            // stays fixed once the loop starts.
            int count = ((ICollection<Int32>) source).Count;
            for (int index = 0; index < count; ++index)
            {
                sum = checked(sum + ((IList<Int32>) source)[index]);
            }
            // An empty collection skips the loop and returns 0.
            return sum;
        }

        public static Int32? Sum<TKey>(this FastDictionary<TKey, Int32?>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The total starts as null, not 0, so an empty collection or one holding only nulls
            // returns null. Example: {null, null} gives null, while {null, 4} gives 4.
            Int32? nullable1 = new Int32?();
            int count = ((ICollection<Int32?>)source).Count;
            for (int index = 0; index < count; ++index)
            {
                Int32? nullable2 = ((IList<Int32?>)source)[index];
                // Null items are skipped and leave the running total unchanged.
                if (nullable2.HasValue)
                {
                    // The first non-null item turns the total from null into 0 before it is added,
                    // so from then on the total always has a value. Example: {null, 3, 5} gives
                    // null, then 0 plus 3 = 3, then 8.
                    if (!nullable1.HasValue)
                        nullable1 = new Int32?(0);
                    Int32? nullable3 = nullable1;
                    Int32? nullable4 = nullable2;
                    // Both operands have values at this point, so the null branch of the
                    // conditional is never taken. The addition is checked here, as in the
                    // non-nullable overload.
                    nullable1 = nullable3.HasValue & nullable4.HasValue ? new Int32?(checked(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault())) : new Int32?();
                }
            }
            return nullable1;
        }

        public static Int64 Sum<TKey>(this FastDictionary<TKey, Int64>.IExternalValueCollection source)
        {
            // Like the Int32 overload: the addition is checked, so an Int64 overflow throws
            // OverflowException.
            if (source == null) throw new ArgumentNullException("source");
            // An empty collection returns 0.
            Int64 sum = 0;
            int count = ((ICollection<Int64>) source).Count;
            for (int index = 0; index < count; ++index)
            {
                // Example: Int64.MaxValue followed by 1 throws instead of wrapping to
                // Int64.MinValue.
                sum = checked(sum + ((IList<Int64>) source)[index]);
            }
            return sum;
        }

        public static Int64? Sum<TKey>(this FastDictionary<TKey, Int64?>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // This follows the same null-start rule as the Int32? overload: with no non-null item,
            // the result is null.
            Int64? nullable1 = new Int64?();
            int count = ((ICollection<Int64?>)source).Count;
            for (int index = 0; index < count; ++index)
            {
                Int64? nullable2 = ((IList<Int64?>)source)[index];
                if (nullable2.HasValue)
                {
                    // The total is seeded with 0 only on the first non-null item.
                    if (!nullable1.HasValue)
                        nullable1 = new Int64?(0L);
                    Int64? nullable3 = nullable1;
                    Int64? nullable4 = nullable2;
                    // The addition is checked, so an Int64 overflow among the non-null items
                    // throws OverflowException. Both operands have values here, so the conditional
                    // always takes its first branch.
                    nullable1 = nullable3.HasValue & nullable4.HasValue ? new Int64?(checked(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault())) : new Int64?();
                }
            }
            return nullable1;
        }

        public static Single Sum<TKey>(this FastDictionary<TKey, Single>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The total is kept in Single, so precision is limited to Single. Example: 16777216f +
            // 1f stays 16777216f.
            Single sum = 0;
            int count = ((ICollection<Single>) source).Count;
            for (int index = 0; index < count; ++index)
            {
                // Floating-point addition is never checked. An overflow gives positive or negative
                // infinity, and a NaN item makes the total NaN, with no exception. Example: two
                // items of Single.MaxValue sum to PositiveInfinity.
                sum += ((IList<Single>) source)[index];
            }
            return sum;
        }

        public static Single? Sum<TKey>(this FastDictionary<TKey, Single?>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The total starts null and returns null when there are no non-null items.
            Single? nullable1 = new Single?();
            int count = ((ICollection<Single?>)source).Count;
            for (int index = 0; index < count; ++index)
            {
                Single? nullable2 = ((IList<Single?>)source)[index];
                if (nullable2.HasValue)
                {
                    if (!nullable1.HasValue)
                        nullable1 = new Single?(0.0f);
                    Single? nullable3 = nullable1;
                    Single? nullable4 = nullable2;
                    // Overflow among the non-null items gives infinity rather than throwing.
                    nullable1 = nullable3.HasValue & nullable4.HasValue ? new Single?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Single?();
                }
            }
            return nullable1;
        }

        public static Double Sum<TKey>(this FastDictionary<TKey, Double>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // An empty collection returns 0.0.
            Double sum = 0;
            int count = ((ICollection<Double>) source).Count;
            for (int index = 0; index < count; ++index)
            {
                // As in the Single overload, overflow gives infinity and NaN carries through to
                // the result, but the total keeps Double precision.
                sum += ((IList<Double>) source)[index];
            }
            return sum;
        }

        public static Double? Sum<TKey>(this FastDictionary<TKey, Double?>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The total starts null, so an all-null or empty collection returns null.
            Double? nullable1 = new Double?();
            int count = ((ICollection<Double?>)source).Count;
            for (int index = 0; index < count; ++index)
            {
                Double? nullable2 = ((IList<Double?>)source)[index];
                if (nullable2.HasValue)
                {
                    if (!nullable1.HasValue)
                        nullable1 = new Double?(0.0);
                    Double? nullable3 = nullable1;
                    Double? nullable4 = nullable2;
                    // Null items never reach this addition, and it can overflow to infinity but
                    // never throws.
                    nullable1 = nullable3.HasValue & nullable4.HasValue ? new Double?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Double?();
                }
            }
            return nullable1;
        }

        public static Decimal Sum<TKey>(this FastDictionary<TKey, Decimal>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // An empty collection returns 0.
            Decimal sum = 0;
            int count = ((ICollection<Decimal>) source).Count;
            for (int index = 0; index < count; ++index)
            {
                // Decimal addition throws OverflowException when the total passes Decimal.MaxValue
                // or Decimal.MinValue, even outside a checked context.
                sum += ((IList<Decimal>) source)[index];
            }
            return sum;
        }

        public static Decimal? Sum<TKey>(this FastDictionary<TKey, Decimal?>.IExternalValueCollection source)
        {
            if (source == null) throw new ArgumentNullException("source");
            // The total starts null and becomes 0 only at the first non-null item.
            Decimal? nullable1 = new Decimal?();
            int count = ((ICollection<Decimal?>)source).Count;
            for (int index = 0; index < count; ++index)
            {
                Decimal? nullable2 = ((IList<Decimal?>)source)[index];
                if (nullable2.HasValue)
                {
                    if (!nullable1.HasValue)
                        nullable1 = new Decimal?(0);
                    Decimal? nullable3 = nullable1;
                    Decimal? nullable4 = nullable2;
                    // This Decimal addition throws OverflowException on overflow.
                    nullable1 = nullable3.HasValue & nullable4.HasValue ? new Decimal?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Decimal?();
                }
            }
            return nullable1;
        }

        // TSource single types
        public static Int32 Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Int32> selector)
        {
            // The source is checked before the selector, so when both are null the exception names
            // source.
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            Int32 sum = 0;
            // The checked block covers the additions in this method, so an Int32 overflow in the
            // total throws OverflowException. It does not reach arithmetic inside the selector's
            // own body.
            checked
            {
                // The casts here go to ICollection<TValue> and IList<TValue>. The selector runs
                // once per item, in index order.
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    sum += selector(((IList<TValue>) source)[index]);
                }
            }
            // An empty collection returns 0 without ever calling the selector.
            return sum;
        }

        public static Int32? Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Int32?> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            // Items for which the selector returns null are skipped. If it returns null for every
            // item, or there are no items, the result is null.
            Int32? nullable1 = new Int32?();
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    Int32? nullable2 = selector(((IList<TValue>) source)[index]);
                    if (nullable2.HasValue)
                    {
                        // The total turns from null into 0 at the first non-null selector result.
                        // Example: results {null, 2, 7} give 9.
                        if (!nullable1.HasValue)
                            nullable1 = new Int32?(0);
                        Int32? nullable3 = nullable1;
                        Int32? nullable4 = nullable2;
                        // This addition lies inside the checked block, so an Int32 overflow throws
                        // OverflowException.
                        nullable1 = nullable3.HasValue & nullable4.HasValue ? new Int32?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Int32?();
                    }
                }
            }
            return nullable1;
        }

        public static Int64 Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Int64> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            Int64 sum = 0;
            // Checked, as in the Int32 selector overload. Example: results Int64.MaxValue and 1
            // throw OverflowException.
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    sum += selector(((IList<TValue>) source)[index]);
                }
            }
            return sum;
        }

        public static Int64? Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Int64?> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            // The total starts null and stays null unless the selector returns a value for some
            // item.
            Int64? nullable1 = new Int64?();
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    Int64? nullable2 = selector(((IList<TValue>) source)[index]);
                    if (nullable2.HasValue)
                    {
                        if (!nullable1.HasValue)
                            nullable1 = new Int64?(0L);
                        Int64? nullable3 = nullable1;
                        Int64? nullable4 = nullable2;
                        // This addition is checked by the enclosing block, so an Int64 overflow
                        // throws.
                        nullable1 = nullable3.HasValue & nullable4.HasValue ? new Int64?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Int64?();
                    }
                }
            }
            return nullable1;
        }

        public static Single Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Single> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            Single sum = 0;
            // The checked context has no effect on Single addition, so overflow still gives
            // infinity and no exception is thrown.
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    sum += selector(((IList<TValue>) source)[index]);
                }
            }
            return sum;
        }

        public static Single? Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Single?> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            // Null selector results are skipped, and an all-null or empty collection returns null.
            Single? nullable1 = new Single?();
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    Single? nullable2 = selector(((IList<TValue>) source)[index]);
                    if (nullable2.HasValue)
                    {
                        if (!nullable1.HasValue)
                            nullable1 = new Single?(0.0f);
                        Single? nullable3 = nullable1;
                        Single? nullable4 = nullable2;
                        // Overflow here gives infinity despite the checked block.
                        nullable1 = nullable3.HasValue & nullable4.HasValue ? new Single?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Single?();
                    }
                }
            }
            return nullable1;
        }

        public static Double Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Double> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            Double sum = 0;
            // Like the Single selector overload, checked does not apply to Double addition:
            // overflow gives infinity and NaN carries through.
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    sum += selector(((IList<TValue>) source)[index]);
                }
            }
            return sum;
        }

        public static Double? Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Double?> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            // The total starts null and becomes 0.0 at the first non-null selector result.
            Double? nullable1 = new Double?();
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    Double? nullable2 = selector(((IList<TValue>) source)[index]);
                    if (nullable2.HasValue)
                    {
                        if (!nullable1.HasValue)
                            nullable1 = new Double?(0.0);
                        Double? nullable3 = nullable1;
                        Double? nullable4 = nullable2;
                        // This addition never throws, even inside the checked block.
                        nullable1 = nullable3.HasValue & nullable4.HasValue ? new Double?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Double?();
                    }
                }
            }
            return nullable1;
        }

        public static Decimal Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Decimal> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            Decimal sum = 0;
            // Decimal addition throws OverflowException on overflow with or without this checked
            // block.
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    sum += selector(((IList<TValue>) source)[index]);
                }
            }
            return sum;
        }

        public static Decimal? Sum<TKey, TValue>(this FastDictionary<TKey, TValue>.IExternalValueCollection source, Func<TValue, Decimal?> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");
            // Null selector results are skipped. With none left, the result is null.
            Decimal? nullable1 = new Decimal?();
            checked
            {
                int count = ((ICollection<TValue>) source).Count;
                for (int index = 0; index < count; ++index)
                {
                    Decimal? nullable2 = selector(((IList<TValue>) source)[index]);
                    if (nullable2.HasValue)
                    {
                        if (!nullable1.HasValue)
                            nullable1 = new Decimal?(0);
                        Decimal? nullable3 = nullable1;
                        Decimal? nullable4 = nullable2;
                        // A Decimal overflow in the running total throws OverflowException.
                        nullable1 = nullable3.HasValue & nullable4.HasValue ? new Decimal?(nullable3.GetValueOrDefault() + nullable4.GetValueOrDefault()) : new Decimal?();
                    }
                }
            }
            return nullable1;
        }
    }
}
