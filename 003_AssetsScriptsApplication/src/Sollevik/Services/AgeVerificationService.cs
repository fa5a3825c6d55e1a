/*
 * Calls the age verification endpoint: Verify reads the user's status with GET, and Register posts
 * a birth month. Each passes success, error and timeout callbacks to HttpClient.Request.
 */
using UnityEngine;
using JsonFx;
using System;
using Sollevik.Util;
using System.Collections.Generic;

namespace Sollevik.Services {
	public class AgeVerificationService : IAgeVerificationService {

		public AgeVerificationService(){}
		
		public void Verify(Action<AgeVerification> onVerified, Action onNotVefiried, Action<Error> onError){
			
			HttpClient hc = new HttpClient(HttpClient.HttpMethod.GET, "/users/{guid}/ageverification");
			hc.Request(
				www =>{
					AgeVerification result = JsonReader.Deserialize<AgeVerification>(www.text);
					onVerified(result);
				},
				www =>{
					Error next = new Error(www);
					// Error code 10100 goes to onNotVefiried, not onError.
					if(next.Code == 10100){
						onNotVefiried();
						return;
					}
					onError(next);
				},
				()=>{
					onError(Error.Timeout);
				}
			);
		}

		public void Register(string birthmonth, Action<AgeVerification> onSuccess, Action<Error> onError){

			// birthmonth is sent as given; no format check happens here.
			Dictionary<string, string> postParams = new Dictionary<string, string>{
				{ "birthmonth", birthmonth }
			};

			HttpClient hc = new HttpClient(HttpClient.HttpMethod.POST, "/users/{guid}/ageverification", postParams);
			hc.Request(
				www =>{
					AgeVerification result = JsonReader.Deserialize<AgeVerification>(www.text);
					onSuccess(result);
				},
				www =>{
					onError(new Error(www));
				},
				()=>{
					onError(Error.Timeout);
				}
			);
		}
	}
}
