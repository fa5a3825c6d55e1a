/*
 * Four values that JsonFx maps to the snake_case keys in each JsonName attribute; only
 * MonthlyTotalPayment is numeric.
 */
namespace Sollevik
{
	public class AgeVerification
	{
		[JsonFx.JsonName("platform")]
		public string Platform { get; set; }
		[JsonFx.JsonName("app_id")]
		public string AppId { get; set; }
		[JsonFx.JsonName("birthmonth")]
		public string Birthmonth { get; set; }
		[JsonFx.JsonName("monthly_total_payment")]
		public int MonthlyTotalPayment { get; set; }
	}
}
