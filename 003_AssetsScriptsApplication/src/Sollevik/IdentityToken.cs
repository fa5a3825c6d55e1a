/*
 * JsonFx data object extending Model; TokenDuration is kept as a string, not a number.
 */
namespace Sollevik
{
	public class IdentityToken : Model
	{
		[JsonFx.JsonName("identity_id")]
		public string Id { get; set; }
		[JsonFx.JsonName("identity_token")]
		public string Token { get; set; }
		[JsonFx.JsonName("identity_token_duration")]
		public string TokenDuration { get; set; }
	}
}
