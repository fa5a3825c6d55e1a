/*
 * Wraps a shop entry's long master id so it stays distinct from other numbers. Equality, hashing
 * and text all use the wrapped value, and the default is id 0.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The master id of a shop entry.
	/// </summary>
	public struct ShopItemId : IEquatable<ShopItemId>
	{
		private readonly long value;

		public ShopItemId(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		public bool Equals(ShopItemId other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is ShopItemId && ((ShopItemId)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(ShopItemId left, ShopItemId right) { return left.Equals(right); }
		public static bool operator !=(ShopItemId left, ShopItemId right) { return !(left == right); }
	}
}
