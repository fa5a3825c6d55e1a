/*
 * JsonFx data object extending Model that carries session, app and store strings plus four integer
 * revision numbers, each bound to the snake_case JSON key in its attribute.
 */
namespace Sollevik
{
	public class Session : Model
	{
		[JsonFx.JsonName("photon_app_id")]
		public string PhotonAppId { get; set; }
		[JsonFx.JsonName("session_id")]
		public string SessionId { get; set; }
		[JsonFx.JsonName("guid")]
		public string Guid { get; set; }
		[JsonFx.JsonName("app_id")]
		public string AppId { get; set; }
		[JsonFx.JsonName("platform")]
		public string Platform { get; set; }
		/// <summary>
		/// The expiry stays as the raw JSON string; nothing here parses it.
		/// </summary>
		[JsonFx.JsonName("exp_date")]
		public string ExpDate { get; set; }
		[JsonFx.JsonName("store")]
		public string Store { get; set; }
		[JsonFx.JsonName("lang")]
		public string Lang { get; set; }
		[JsonFx.JsonName("store_app_id")]
		public string StoreAppId { get; set; }
		[JsonFx.JsonName("store_key")]
		public string StoreKey { get; set; }
		[JsonFx.JsonName("country")]
		public string Country { get; set; }
		[JsonFx.JsonName("reset_token")]
		public string ResetToken { get; set; }
		/// <summary>
		/// These four revision fields are the only integers in the class; JSON values for them must
		/// be numeric.
		/// </summary>
		[JsonFx.JsonName("usepolicy_rev")]
		public int UsepolicyRev { get; set; }
		[JsonFx.JsonName("tradelaw_rev")]
		public int TradelawRev { get; set; }
		[JsonFx.JsonName("currency_rev")]
		public int CurrencyRev { get; set; }
		[JsonFx.JsonName("privacypolicy_rev")]
		public int PrivacypolicyRev { get; set; }
	}
}
