/*
 * Fetches agreement texts: each public getter passes a fixed type name to GetAgreement, which
 * issues a GET and parses the body into an Agreement.
 */
using UnityEngine;
using JsonFx;
using System;
using Sollevik.Util;

namespace Sollevik.Services {
	public class AgreementService: IAgreementService{
		
		public void GetUsePolicy(Action<Agreement> onSuccess, Action<Error> onError){
			GetAgreement("usepolicy", onSuccess, onError);
		}
		
		public void GetTradeLaw(Action<Agreement> onSuccess, Action<Error> onError){
			GetAgreement("tradelaw", onSuccess, onError);
		}
		
		public void GetPrivacyPolicy(Action<Agreement> onSuccess, Action<Error> onError){
			GetAgreement("privacypolicy", onSuccess, onError);
		}
		
		public void GetCurrency(Action<Agreement> onSuccess, Action<Error> onError){
			GetAgreement("currency", onSuccess, onError);
		}
		
		private void GetAgreement(string type, Action<Agreement> onSuccess, Action<Error> onError){
			
			// For example, GetTradeLaw requests /agreement/tradelaw; these type names match the
			// keys used in Terms.
			HttpClient hc = new HttpClient(HttpClient.HttpMethod.GET, "/agreement/"+ type);
			hc.Request(
				www =>{
				
					var result = JsonReader.Deserialize<Agreement>(www.text);
					onSuccess(result);
				},
				www =>{
					onError(new Error(www));
				},
				()=>{
					// A timeout reports the shared Error.Timeout value, with no response data.
					onError(Error.Timeout);
				}
			);
		}
	}
	
}
