/*
 * Holds a currency response read from JSON: an operation string, currency and payment amounts
 * split into paid and free quantities, and a Balance. JsonName maps each snake_case key onto its
 * property.
 */
using UnityEngine;
using JsonFx;


namespace Sollevik {
	public class CurrencyInfo {

		public CurrencyInfo () {}

		[JsonName("operation")]
		public string Operation { get; set; }

		[JsonName("currency")]
		public CurrencyInfoModel.Currency Currency{ get; set; }

		[JsonName("payment")]
		public CurrencyInfoModel.Payment Payment { get; set; }

		[JsonName("balance")]
		public Balance Balance { get; set; }
	}
	
}

namespace Sollevik.CurrencyInfoModel {

	public class Currency {
		
		public Currency () {}

		[JsonName("paid_quantity")]
		public int PaidQuantity { get; set; }

		[JsonName("free_quantity")]
		public int FreeQuantity { get; set; }
	}
	
	/// <summary>
	/// Same shape as Currency, and a different type from Sollevik.Internal.Payment.
	/// </summary>
	public class Payment {
		
		public Payment () {}
		
		[JsonName("paid_quantity")]
		public int PaidQuantity { get; set; }
		
		[JsonName("free_quantity")]
		public int FreeQuantity { get; set; }
	}

}
