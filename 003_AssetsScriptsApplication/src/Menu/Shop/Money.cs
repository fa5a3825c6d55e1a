/*
 * Wraps a count of money that is never negative. The constructor is the only place the value is
 * set, and the arithmetic operators build their results through it, so every Money that exists
 * holds zero or more. Comparison and equality read only the wrapped long.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// An amount of Money (現金), never below zero.
	/// </summary>
	public struct Money : IEquatable<Money>, IComparable<Money>
	{
		public static readonly Money Zero = new Money(0L);

		private readonly long value;

		public Money(long value)
		{
			if (value < 0L)
			{
				// This is the only guard against negative amounts. The results of + and - pass
				// through it too.
				throw new ArgumentOutOfRangeException("value");
			}
			this.value = value;
		}

		public long Value { get { return value; } }

		public int CompareTo(Money other) { return Value.CompareTo(other.Value); }
		public bool Equals(Money other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is Money && ((Money)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(Money left, Money right) { return left.Equals(right); }
		public static bool operator !=(Money left, Money right) { return !(left == right); }
		public static bool operator <(Money left, Money right) { return left.Value < right.Value; }
		public static bool operator >(Money left, Money right) { return left.Value > right.Value; }
		public static bool operator <=(Money left, Money right) { return left.Value <= right.Value; }
		public static bool operator >=(Money left, Money right) { return left.Value >= right.Value; }

		/// <summary>
		/// A result below zero throws, as paying more than is held must not happen.
		/// </summary>
		public static Money operator +(Money left, Money right) { return new Money(left.Value + right.Value); }
		/// <summary>
		/// 5 - 3 gives Money 2. 3 - 5 reaches the constructor as -2 and throws
		/// ArgumentOutOfRangeException. A sum beyond long.MaxValue also ends in an exception rather
		/// than a Money.
		/// </summary>
		public static Money operator -(Money left, Money right) { return new Money(left.Value - right.Value); }
	}
}
