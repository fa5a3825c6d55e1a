/*
 * Wraps a member's order in a struct so that member lists can sort with OrderBy, which uses
 * CompareTo, and compare orders by value; equality, hashing and text all go by the single long.
 */
using System;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
    /// <summary>
    /// Where a member stands in the lists (the member master's order); lower comes first.
    /// </summary>
    public struct MemberOrder : IEquatable<MemberOrder>, IComparable<MemberOrder>
    {
        private readonly long value;

        public MemberOrder(long value)
        {
            this.value = value;
        }

        public long Value { get { return value; } }

        /// <summary>
        /// Compares the raw longs, so order 3 sorts before order 10, and two equal orders give 0
        /// with no further tie-break.
        /// </summary>
        public int CompareTo(MemberOrder other) { return Value.CompareTo(other.Value); }
        public bool Equals(MemberOrder other) { return Value == other.Value; }
        public override bool Equals(object obj) { return obj is MemberOrder && ((MemberOrder)obj).Equals(this); }
        public override int GetHashCode() { return Value.GetHashCode(); }
        public override string ToString() { return Value.ToString(); }

        public static bool operator ==(MemberOrder left, MemberOrder right) { return left.Equals(right); }
        public static bool operator !=(MemberOrder left, MemberOrder right) { return !(left == right); }
    }
}
