/*
 * Both calls go through Request, which sends to the user's terms endpoint and turns a response
 * into a Terms object, a failed response into an Error, and a timeout into Error.Timeout.
 */
using System;
using System.Collections.Generic;
using JsonFx;
using Sollevik.Util;

namespace Sollevik.Services {
	/// <summary>
	/// The user's consent to each legal document: read, and given for the documents flagged true.
	/// </summary>
	public class TermsService : ITermsService {

		public void GetStatus(Action<Terms> onSuccess, Action<Error> onError){
			Request(new HttpClient(HttpClient.HttpMethod.GET, "/users/{guid}/terms"), onSuccess, onError);
		}

		public void Agree(bool app, bool tradelaw, bool currency, bool privacypolicy, Action<Terms> onSuccess, Action<Error> onError){
			// Flags are sent as lower-case text, so true goes out as "true" rather than the "True"
			// that bool.ToString gives.
			var body = new Dictionary<string, string>{
				{ "app", app.ToString().ToLower() },
				{ "tradelaw", tradelaw.ToString().ToLower() },
				{ "currency", currency.ToString().ToLower() },
				{ "privacypolicy", privacypolicy.ToString().ToLower() },
			};
			Request(new HttpClient(HttpClient.HttpMethod.PUT, "/users/{guid}/terms", body), onSuccess, onError);
		}

		private void Request(HttpClient hc, Action<Terms> onSuccess, Action<Error> onError){
			hc.Request(
				www => onSuccess(JsonReader.Deserialize<Terms>(www.text)),
				www => onError(new Error(www)),
				() => onError(Error.Timeout)
			);
		}
	}
}
