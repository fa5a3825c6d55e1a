using System.Collections.Generic;

namespace Assets.Scripts.Application.Web
{
	/// <summary>
	/// Where requests go and what every request carries.
	/// </summary>
	public class HttpClientConfig
	{
		public string BaseUrl;
		public Dictionary<string, string> CommonHeaders;
		public Dictionary<string, string> CommonParameters;
	}
}
