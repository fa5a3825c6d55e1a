/*
 * Wraps an item's description text in an immutable reference type that is equal by its text. A
 * null input becomes an empty string, so Value, hashing and ToString never see null.
 */
using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The description of an item as shown; never null.
	/// </summary>
	public class ItemDescription : IEquatable<ItemDescription>
	{
		private readonly string value;

		public ItemDescription(string value)
		{
			this.value = value ?? string.Empty;
		}

		public string Value { get { return value; } }

		/// <summary>
		/// A null argument compares unequal rather than throwing.
		/// </summary>
		public bool Equals(ItemDescription other) { return !ReferenceEquals(other, null) && Value == other.Value; }
		public override bool Equals(object obj) { return Equals(obj as ItemDescription); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value; }
	}
}
