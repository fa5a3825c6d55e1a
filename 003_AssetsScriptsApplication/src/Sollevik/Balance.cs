/*
 * Plain JsonFx data object with three string identifiers and three integer currency amounts, each
 * bound to the JSON key in its attribute.
 */
namespace Sollevik
{
	public class Balance
	{
		[JsonFx.JsonName("guid")]
		public string Guid { get; set; }
		[JsonFx.JsonName("platform")]
		public string Platform { get; set; }
		[JsonFx.JsonName("app_id")]
		public string AppId { get; set; }
		[JsonFx.JsonName("currency")]
		public int Currency { get; set; }
		[JsonFx.JsonName("paid_currency")]
		public int PaidCurrency { get; set; }
		[JsonFx.JsonName("free_currency")]
		public int FreeCurrency { get; set; }
	}
}
