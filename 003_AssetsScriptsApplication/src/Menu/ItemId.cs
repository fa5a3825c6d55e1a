/*
 * Wraps an item's long id in its own type, so ids of different kinds are not mixed. Equality, hash
 * and text come from the number only.
 */
using System;

namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// The master id of an item. default(ItemId), 0, names no item.
	/// </summary>
	public struct ItemId : IEquatable<ItemId>
	{
		private readonly long value;

		public ItemId(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		public bool Equals(ItemId other) { return Value == other.Value; }
		/// <summary>
		/// The type test makes a boxed long 5, or a MemberId 5, unequal to new ItemId(5).
		/// </summary>
		public override bool Equals(object obj) { return obj is ItemId && ((ItemId)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(ItemId left, ItemId right) { return left.Equals(right); }
		public static bool operator !=(ItemId left, ItemId right) { return !(left == right); }
	}
}
