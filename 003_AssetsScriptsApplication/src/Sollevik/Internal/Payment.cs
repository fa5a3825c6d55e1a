/*
 * Purchase record that PurchaseHandler.DidCreate parses from JSON, keeping ids, receipt,
 * signature, payload and the local-money amount all as strings.
 */
using JsonFx;

namespace Sollevik.Internal {
	
	public class Payment {

		public Payment () {}
		
		[JsonName("product_id")]
		public string productId { get; set; }

		[JsonName("order_id")]
		public string orderId { get; set; }

		[JsonName("deposit_id")]
		public string depositId	{ get; set; }

		[JsonName("receipt")]
		public string receipt { get; set; }

		[JsonName("local_money_type")]
		public string localMoneyType { get; set; }

		/// <summary>
		/// Typed as a string, unlike the integer quantities in CurrencyInfoModel.
		/// </summary>
		[JsonName("quantity_in_local_money")]
		public string quantityInLocalMoney { get; set; }

		[JsonName("signature")]
		public string signature { get; set; }

		[JsonName("payload")]
		public string payload { get; set; }

	}
	
}
