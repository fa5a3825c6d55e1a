/*
 * Holds an amount of Kakera as an immutable value that is never negative. The constructor rejects
 * values below zero, and the arithmetic operators create their results through it, so a computed
 * amount is checked too. Max is the largest amount that can be held. Ordering and equality use the
 * raw number.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// An amount of Kakera (欠片), never below zero.
	/// </summary>
	public struct Kakera : IEquatable<Kakera>, IComparable<Kakera>
	{
		public static readonly Kakera Zero = new Kakera(0L);
		/// <summary>
		/// Max is long.MaxValue, the top of the constructor's accepted range from 0 to
		/// long.MaxValue.
		/// </summary>
		public static readonly Kakera Max = new Kakera(long.MaxValue);

		private readonly long value;

		public Kakera(long value)
		{
			if (value < 0L)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			this.value = value;
		}

		public long Value { get { return value; } }

		public int CompareTo(Kakera other) { return Value.CompareTo(other.Value); }
		public bool Equals(Kakera other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is Kakera && ((Kakera)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(Kakera left, Kakera right) { return left.Equals(right); }
		public static bool operator !=(Kakera left, Kakera right) { return !(left == right); }
		public static bool operator <(Kakera left, Kakera right) { return left.Value < right.Value; }
		public static bool operator >(Kakera left, Kakera right) { return left.Value > right.Value; }
		public static bool operator <=(Kakera left, Kakera right) { return left.Value <= right.Value; }
		public static bool operator >=(Kakera left, Kakera right) { return left.Value >= right.Value; }

		/// <summary>
		/// A result below zero throws, as paying more than is held must not happen.
		/// </summary>
		public static Kakera operator +(Kakera left, Kakera right) { return new Kakera(left.Value + right.Value); }
		/// <summary>
		/// For example, 500 - 120 gives 380, while 120 - 500 would be -380 and throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static Kakera operator -(Kakera left, Kakera right) { return new Kakera(left.Value - right.Value); }
	}
}
