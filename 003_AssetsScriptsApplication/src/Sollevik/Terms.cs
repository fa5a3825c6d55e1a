/*
 * Holds terms state from JSON: a flag for app, tradelaw, currency and privacypolicy, and a
 * revision number for the usepolicy, tradelaw, currency and privacypolicy texts.
 */
using JsonFx;

namespace Sollevik {
	public class Terms{
		
		public Terms () {}

		[JsonName("app")]
		public bool App{ get; set; }

		[JsonName("tradelaw")]
		public bool Tradelaw{ get; set; }

		[JsonName("currency")]
		public bool Currency{ get; set; }

		[JsonName("privacypolicy")]
		public bool Privacypolicy{ get; set; }

		[JsonName("usepolicy_rev")]
		public int UsepolicyRev{ get; set; }

		[JsonName("tradelaw_rev")]
		public int TradelawRev{ get; set; }

		[JsonName("currency_rev")]
		public int CurrencyRev{ get; set; }

		[JsonName("privacypolicy_rev")]
		public int PrivacypolicyRev{ get; set; }
	}
}
