using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// An amount of Leaf (リーフ), never below zero.
	/// </summary>
	public struct Leaf : IEquatable<Leaf>, IComparable<Leaf>
	{
		public static readonly Leaf Zero = new Leaf(0L);

		private readonly long value;

		public Leaf(long value)
		{
			if (value < 0L)
			{
				throw new ArgumentOutOfRangeException("value");
			}
			this.value = value;
		}

		public long Value { get { return value; } }

		public int CompareTo(Leaf other) { return Value.CompareTo(other.Value); }
		public bool Equals(Leaf other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is Leaf && ((Leaf)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(Leaf left, Leaf right) { return left.Equals(right); }
		public static bool operator !=(Leaf left, Leaf right) { return !(left == right); }
		public static bool operator <(Leaf left, Leaf right) { return left.Value < right.Value; }
		public static bool operator >(Leaf left, Leaf right) { return left.Value > right.Value; }
		public static bool operator <=(Leaf left, Leaf right) { return left.Value <= right.Value; }
		public static bool operator >=(Leaf left, Leaf right) { return left.Value >= right.Value; }

		/// <summary>
		/// A result below zero throws, as paying more than is held must not happen.
		/// </summary>
		public static Leaf operator +(Leaf left, Leaf right) { return new Leaf(left.Value + right.Value); }
		public static Leaf operator -(Leaf left, Leaf right) { return new Leaf(left.Value - right.Value); }

		/// <summary>
		/// The amount for a count of things, e.g. a sale price times the count sold.
		/// </summary>
		public static Leaf operator *(Leaf left, long right) { return new Leaf(left.Value * right); }
	}
}
