using System.Text.RegularExpressions;

namespace Assets.Scripts.Application
{
	/// <summary>
	/// The store's price of a product as the shop shows it: the amount from its micro units, and
	/// the store's price text with the amount left as a place to fill ({0}).
	/// </summary>
	public static class CurrencyUnitUtil
	{
		private const float MicrosPerUnit = 1000000f;

		private static readonly Regex Amount = new Regex("[0-9][0-9,]*(\\.[0-9]+)?");

		/// <summary>
		/// "120000000" micro units are 120; without them, the bridge's own payment.
		/// </summary>
		public static float GetPayment(Sollevik.Product product)
		{
			long micros;
			return long.TryParse(product.priceMicro, out micros) ? micros / MicrosPerUnit : product.Payment;
		}

		/// <summary>
		/// "¥1,200" gives "¥{0:#,0.##}"; with no price text the amount stands alone.
		/// </summary>
		public static string GetStrFromat(Sollevik.Product product)
		{
			return string.IsNullOrEmpty(product.price) ? "{0}" : Amount.Replace(product.price.Replace("{", "{{").Replace("}", "}}"), "{0:#,0.##}", 1);
		}
	}
}
