/*
 * Closed range of comparable values with both ends included, compared by value.
 */
using System;


namespace Assets.Scripts.Application.Menu.Shop
{
    public struct Range<T> : IEquatable<Range<T>> where T : struct, IComparable<T>, IEquatable<T>
    {
        private readonly T begin;
        private readonly T end;


        /// <summary>
        /// Rejects begin greater than end; equal ends form a one-value range.
        /// default(Range&lt;T&gt;) skips this check.
        /// </summary>
        public Range(T begin, T end)
        {
            if (begin.CompareTo(end) > 0)
            {
                throw new ArgumentException();
            }


            this.begin = begin;
            this.end = end;
        }


        public T Begin
        {
            get
            {
                return begin;
            }
        }

        public T End
        {
            get
            {
                return end;
            }
        }


        /// <summary>
        /// Inclusive at both ends: Range(1, 5) contains 1 and 5 but not 6.
        /// </summary>
        public bool Contains(T value)
        {
            return begin.CompareTo(value) <= 0 && end.CompareTo(value) >= 0;
        }

        /// <summary>
        /// Two ranges are equal only when both their begins and their ends match.
        /// </summary>
        public bool Equals(Range<T> other)
        {
            return Begin.Equals(other.Begin) && End.Equals(other.End);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            return obj is Range<T> && ((Range<T>)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            return Begin.GetHashCode() ^ End.GetHashCode();
        }

        /// <summary>
        /// Range(1, 5) prints as "(1 - 5)".
        /// </summary>
        public override string ToString()
        {
            return string.Format("({0} - {1})", Begin, End);
        }


        public static bool operator ==(Range<T> left, Range<T> right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Range<T> left, Range<T> right)
        {
            return !(left == right);
        }
    }
}
