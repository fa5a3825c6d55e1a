/*
 * Wraps a long sort key. CompareTo orders ascending, so a sort puts -1 before 1 and 1 before 2.
 * There are no < or > operators, so ordering goes through CompareTo or a sort.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// Where a shop entry stands in its list; lower comes first.
	/// </summary>
	public struct ShopItemOrder : IEquatable<ShopItemOrder>, IComparable<ShopItemOrder>
	{
		private readonly long value;

		public ShopItemOrder(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		public int CompareTo(ShopItemOrder other) { return Value.CompareTo(other.Value); }
		public bool Equals(ShopItemOrder other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is ShopItemOrder && ((ShopItemOrder)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }
	}
}
