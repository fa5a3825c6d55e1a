/*
 * Describes a purchasable product read from JSON: ids, name, type, integer payment and currency
 * amounts, purchase counts and limit, end date and price text.
 */
using System;
using JsonFx;

namespace Sollevik {
	
	public class Product{
		
		public Product () {}

		[JsonName("product_id")]
		public string ProductId { get; set; }

		/// <summary>
		/// The only property here without a JsonName attribute.
		/// </summary>
		public string YGPProductId { get; set; }

		[JsonName("name")]
		public string Name { get; set; }

		[JsonName("type")]
		public string Type { get; set; }

		[JsonName("payment")]
		public int Payment { get; set; }

		[JsonName("currency")]
		public int Currency { get; set; }

		[JsonName("purchase_type")]
		public string PurchaseType { get; set; }

		[JsonName("end_date")]
		public string EndDate { get; set; }

		[JsonName("purchase_count")]
		public int PurchaseCount { get; set; }

		[JsonName("purchase_count_max")]
		public int PurchaseCountMax { get; set; }

		/// <summary>
		/// price, priceLocale and priceMicro all stay strings, including the micro amount.
		/// </summary>
		[JsonName("price")]
		public string price { get; set; }

		[JsonName("price_locale")]
		public string priceLocale { get; set; }

		[JsonName("price_micro")]
		public string priceMicro { get; set; }
	}
	
}
