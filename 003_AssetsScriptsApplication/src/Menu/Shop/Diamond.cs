/*
 * Holds an amount of Diamond as a checked, immutable value. The constructor refuses negatives, and
 * every arithmetic operator builds its result through that constructor, so the same check applies
 * to computed amounts. Comparison and equality work on the raw number.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// An amount of Diamond (ダイヤ), never below zero.
	/// </summary>
	public struct Diamond : IEquatable<Diamond>, IComparable<Diamond>
	{
		public static readonly Diamond Zero = new Diamond(0L);

		private readonly long value;

		public Diamond(long value)
		{
			// This is the single guard. Zero, the default and Zero itself are valid amounts.
			if (value < 0L)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			this.value = value;
		}

		public long Value { get { return value; } }

		public int CompareTo(Diamond other) { return Value.CompareTo(other.Value); }
		public bool Equals(Diamond other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is Diamond && ((Diamond)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(Diamond left, Diamond right) { return left.Equals(right); }
		public static bool operator !=(Diamond left, Diamond right) { return !(left == right); }
		public static bool operator <(Diamond left, Diamond right) { return left.Value < right.Value; }
		public static bool operator >(Diamond left, Diamond right) { return left.Value > right.Value; }
		public static bool operator <=(Diamond left, Diamond right) { return left.Value <= right.Value; }
		public static bool operator >=(Diamond left, Diamond right) { return left.Value >= right.Value; }

		/// <summary>
		/// A result below zero throws, as paying more than is held must not happen.
		/// </summary>
		public static Diamond operator +(Diamond left, Diamond right) { return new Diamond(left.Value + right.Value); }
		/// <summary>
		/// For example, 100 - 30 gives 70. 30 - 100 computes -70, which the constructor rejects
		/// with ArgumentOutOfRangeException instead of producing a negative balance.
		/// </summary>
		public static Diamond operator -(Diamond left, Diamond right) { return new Diamond(left.Value - right.Value); }
	}
}
