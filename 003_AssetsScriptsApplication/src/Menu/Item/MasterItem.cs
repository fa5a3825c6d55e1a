using System;
using Assets.Scripts.Application.Menu.Shop;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// An item of the master data as the item list shows it. default(MasterItem) is no item.
	/// </summary>
	public struct MasterItem : IEquatable<MasterItem>
	{
		private readonly ItemId itemId;
		private readonly MasterUtil.ItemType category;
		private readonly string name;
		private readonly string description;
		private readonly ResourceId resourceId;
		private readonly long effectValue;
		private readonly Leaf salePrice;
		private readonly EventId eventId;

		public MasterItem(ItemId itemId, MasterUtil.ItemType category, string name, string description, ResourceId resourceId, long effectValue, Leaf salePrice, EventId eventId)
		{
			this.itemId = itemId;
			this.category = category;
			this.name = name;
			this.description = description;
			this.resourceId = resourceId;
			this.effectValue = effectValue;
			this.salePrice = salePrice;
			this.eventId = eventId;
		}

		public ItemId ItemId { get { return itemId; } }
		public MasterUtil.ItemType Category { get { return category; } }
		public string Name { get { return name ?? string.Empty; } }
		public string Description { get { return description ?? string.Empty; } }
		public ResourceId ResourceId { get { return resourceId; } }

		/// <summary>
		/// How much one item gives, e.g. the dear points of a RelationshipIncrease item.
		/// </summary>
		public long EffectValue { get { return effectValue; } }

		/// <summary>
		/// What selling one brings; zero for an item that cannot be sold.
		/// </summary>
		public Leaf SalePrice { get { return salePrice; } }

		/// <summary>
		/// The event the item belongs to; default(EventId) for none.
		/// </summary>
		public EventId EventId { get { return eventId; } }

		public bool Equals(MasterItem other)
		{
			return ItemId == other.ItemId && Category == other.Category && Name == other.Name && Description == other.Description &&
				ResourceId == other.ResourceId && EffectValue == other.EffectValue && SalePrice == other.SalePrice && EventId == other.EventId;
		}
		public override bool Equals(object obj) { return obj is MasterItem && ((MasterItem)obj).Equals(this); }
		public override int GetHashCode() { return ItemId.GetHashCode(); }
		public override string ToString() { return string.Format("(ItemId: {0}, Name: {1})", ItemId, Name); }

		public static bool operator ==(MasterItem left, MasterItem right) { return left.Equals(right); }
		public static bool operator !=(MasterItem left, MasterItem right) { return !(left == right); }
	}
}
