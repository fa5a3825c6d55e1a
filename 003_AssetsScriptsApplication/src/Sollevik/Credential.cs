/*
 * Plain JsonFx data object of device and identifier strings; each property is serialized under the
 * snake_case key in its JsonName attribute, not under its C# name.
 */
namespace Sollevik
{
	public class Credential
	{
		[JsonFx.JsonName("uiid")]
		public string Uiid { get; set; }
		[JsonFx.JsonName("udid")]
		public string Udid { get; set; }
		[JsonFx.JsonName("device_model")]
		public string DeviceModel { get; set; }
		[JsonFx.JsonName("device_version")]
		public string DeviceVersion { get; set; }
		[JsonFx.JsonName("country")]
		public string Country { get; set; }
		[JsonFx.JsonName("udid_type")]
		public string UdidType { get; set; }
		[JsonFx.JsonName("additional_uiid")]
		public string AdditionalUiid { get; set; }
		[JsonFx.JsonName("uaid")]
		public string Uaid { get; set; }
		/// <summary>
		/// The only non-string field; its JSON key uaid_enable differs from the property name.
		/// </summary>
		[JsonFx.JsonName("uaid_enable")]
		public bool UaidEnabled { get; set; }
	}
}
