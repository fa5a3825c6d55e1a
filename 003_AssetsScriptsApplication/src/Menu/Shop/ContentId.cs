using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// What a shop entry hands over: an item, a card, or AP (a virtual item). default(ContentId)
	/// is none of them.
	/// </summary>
	public struct ContentId : IEquatable<ContentId>
	{
		private enum Kinds
		{
			None,
			Item,
			Card,
			Ap,
		}

		private readonly Kinds kind;
		private readonly long value;

		public ContentId(ItemId itemId) : this(Kinds.Item, itemId.Value) { }

		public ContentId(CardId cardId) : this(Kinds.Card, cardId.Value) { }

		public ContentId(VirtualItemId apItemId) : this(Kinds.Ap, apItemId.ToItemId().Value) { }

		private ContentId(Kinds kind, long value)
		{
			this.kind = kind;
			this.value = value;
		}

		public bool IsItem() { return kind == Kinds.Item; }

		public bool IsCard() { return kind == Kinds.Card; }

		public bool IsAp() { return kind == Kinds.Ap; }

		/// <summary>
		/// default(ItemId) when this is not an item.
		/// </summary>
		public ItemId ToItemId() { return IsItem() ? new ItemId(value) : default(ItemId); }

		/// <summary>
		/// default(CardId) when this is not a card.
		/// </summary>
		public CardId ToCardId() { return IsCard() ? new CardId(value) : default(CardId); }

		public bool Equals(ContentId other) { return kind == other.kind && value == other.value; }
		public override bool Equals(object obj) { return obj is ContentId && ((ContentId)obj).Equals(this); }
		public override int GetHashCode() { return ((int)kind << 28) ^ value.GetHashCode(); }
		public override string ToString() { return string.Format("({0}: {1})", kind, value); }

		public static bool operator ==(ContentId left, ContentId right) { return left.Equals(right); }
		public static bool operator !=(ContentId left, ContentId right) { return !(left == right); }
	}
}
