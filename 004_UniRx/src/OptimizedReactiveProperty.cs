/*
 * A ReactiveProperty whose change check uses the caller's equality and hash functions: the
 * constructor wraps them in the private Comparer, and the EqualityComparer override hands that to
 * the base class in place of the default comparer.
 */
using System;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>
    /// A ReactiveProperty that compares values with the given functions instead of the default
    /// comparer, e.g. to compare enums without boxing.
    /// </summary>
    public class OptimizedReactiveProperty<T> : ReactiveProperty<T>
    {
        private readonly IEqualityComparer<T> equalityComparer;

        public OptimizedReactiveProperty(Func<T, T, bool> equals, Func<T, int> getHashCode, T initialValue)
            : base(initialValue)
        {
            // Both functions are checked here because Comparer calls them without checking.
            if (equals == null) throw new ArgumentNullException("equals");
            if (getHashCode == null) throw new ArgumentNullException("getHashCode");
            equalityComparer = new Comparer(equals, getHashCode);
        }

        /// <summary>
        /// When Value is set, ReactiveProperty compares old and new with this; if equals returns
        /// true, subscribers are not notified.
        /// </summary>
        protected override IEqualityComparer<T> EqualityComparer
        {
            get { return equalityComparer; }
        }

        private class Comparer : IEqualityComparer<T>
        {
            private readonly Func<T, T, bool> equals;
            private readonly Func<T, int> getHashCode;

            public Comparer(Func<T, T, bool> equals, Func<T, int> getHashCode)
            {
                this.equals = equals;
                this.getHashCode = getHashCode;
            }

            public bool Equals(T x, T y) { return equals(x, y); }

            public int GetHashCode(T obj) { return getHashCode(obj); }
        }
    }
}
