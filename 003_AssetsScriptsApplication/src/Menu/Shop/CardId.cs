/*
 * Wraps a card's master id in its own type so it cannot be mixed up with other long ids. Equality,
 * hashing and text all use only the wrapped number, so default(CardId) and new CardId(0) are
 * equal.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The master id of a card. default(CardId), 0, names no card.
	/// </summary>
	public struct CardId : IEquatable<CardId>
	{
		private readonly long value;

		public CardId(long value)
		{
			this.value = value;
		}

		public long Value { get { return value; } }

		/// <summary>
		/// Two ids are equal exactly when their numbers match. The == and != operators below route
		/// through this method.
		/// </summary>
		public bool Equals(CardId other) { return Value == other.Value; }
		public override bool Equals(object obj) { return obj is CardId && ((CardId)obj).Equals(this); }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public override string ToString() { return Value.ToString(); }

		public static bool operator ==(CardId left, CardId right) { return left.Equals(right); }
		public static bool operator !=(CardId left, CardId right) { return !(left == right); }
	}
}
