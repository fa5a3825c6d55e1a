/*
 * Wraps an item's shown name as a value whose equality, hash and text all come from the string,
 * with null kept as empty.
 */
using System;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The name of an item as shown; never null.
	/// </summary>
	public class ItemName : IEquatable<ItemName>
	{
		private readonly string value;

		public ItemName(string value)
		{
			// Because null is stored as empty, new ItemName(null) equals new ItemName(""), and
			// GetHashCode can call Value without a check.
			this.value = value ?? string.Empty;
		}

		public string Value { get { return value; } }

		public bool Equals(ItemName other) { return !ReferenceEquals(other, null) && Value == other.Value; }
		public override bool Equals(object obj) { return Equals(obj as ItemName); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value; }
	}
}
