/*
 * An immutable record of one shop master entry after conversion: identity, shop, price, quantity,
 * texts, schedule, stock, resale, flags, content and display data. The constructor only stores
 * values; it folds currency and amount into one Price and turns null texts into empty strings.
 */
using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// One entry of the shop master: what it hands over, for what price, when and how often.
	/// </summary>
	public class MasterShopItem
	{
		private readonly ShopItemId shopItemId;
		private readonly Shops shopKind;
		private readonly Price price;
		private readonly long quantity;
		private readonly string itemName;
		private readonly string description;
		private readonly string details;
		private readonly SaleSchedule saleSchedule;
		private readonly StockCount maxStockCount;
		private readonly ResaleSettings resaleSettings;
		private readonly ShopItemFlags flags;
		private readonly ContentId contentId;
		private readonly long resourceId;
		private readonly bool isConstant;
		private readonly MasterCard card;
		private readonly ShopItemOrder order;

		public MasterShopItem(
			ShopItemId shopItemId,
			Shops shopKind,
			Currencies currency,
			long price,
			long quantity,
			string itemName,
			string description,
			string details,
			SaleSchedule saleSchedule,
			StockCount maxStockCount,
			ResaleSettings resaleSettings,
			ShopItemFlags flags,
			ContentId contentId,
			long resourceId,
			bool isConstant,
			MasterCard card,
			ShopItemOrder order)
		{
			this.shopItemId = shopItemId;
			this.shopKind = shopKind;
			// The currency and the raw amount arrive separately and are stored only as a Price, so
			// readers never see them apart.
			this.price = new Price(currency, price);
			this.quantity = quantity;
			// Null texts become empty here, so ItemName, Description and Details never return
			// null.
			this.itemName = itemName ?? string.Empty;
			this.description = description ?? string.Empty;
			this.details = details ?? string.Empty;
			this.saleSchedule = saleSchedule;
			// The maximum stock arrives already built as a StockCount. The repository passes
			// StockCount.Unlimited when the master stock is not positive.
			this.maxStockCount = maxStockCount;
			this.resaleSettings = resaleSettings;
			// The flags and isConstant are stored independently. The repository derives both from
			// the same master field, with ShopOnly set exactly when isConstant is false.
			this.flags = flags;
			this.contentId = contentId;
			this.resourceId = resourceId;
			this.isConstant = isConstant;
			// For entries that are not cards, this holds MasterCard.Empty.
			this.card = card;
			this.order = order;
		}

		public ShopItemId ShopItemId { get { return shopItemId; } }
		public Shops ShopKind { get { return shopKind; } }
		public Price Price { get { return price; } }
		public long Quantity { get { return quantity; } }
		public string ItemName { get { return itemName; } }
		public string Description { get { return description; } }
		public string Details { get { return details; } }
		public SaleSchedule SaleSchedule { get { return saleSchedule; } }
		public StockCount MaxStockCount { get { return maxStockCount; } }
		public ResaleSettings ResaleSettings { get { return resaleSettings; } }
		public ShopItemFlags Flags { get { return flags; } }
		public ContentId ContentId { get { return contentId; } }
		public long ResourceId { get { return resourceId; } }
		public bool IsConstant { get { return isConstant; } }
		public MasterCard Card { get { return card; } }
		public ShopItemOrder Order { get { return order; } }
	}
}
