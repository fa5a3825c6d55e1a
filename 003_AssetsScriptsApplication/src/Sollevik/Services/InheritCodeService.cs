/*
 * Creates and updates inherit codes: CreateWithPassword POSTs a password, and UpdatePassword PUTs
 * a new one for a given code. Both parse the reply into an InheritCode.
 */
using UnityEngine;
using JsonFx;
using System;
using Sollevik.Util;
using System.Collections.Generic;

namespace Sollevik.Services {
	public class InheritCodeService : IInheritCodeService {
		
		public InheritCodeService(){}
		
		public void CreateWithPassword(string password, Action<InheritCode> onSuccess, Action<Error> onError){

			var postParams = new Dictionary<string, string>{
				{ "password", password }
			};

			// The {guid} token stays literal in this path; this class does no substitution.
			HttpClient hc = new HttpClient(HttpClient.HttpMethod.POST, "/users/{guid}/inheritcodes", postParams);
			hc.Request(
				www =>{
					InheritCode result = JsonReader.Deserialize<InheritCode>(www.text);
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

		public void UpdatePassword(string inhertCode, string password, Action<InheritCode> onSuccess, Action<Error> onError){
			
			var postParams = new Dictionary<string, string>{
				{ "password", password }
			};
			
			// The code is appended unchanged: code ABC gives PUT /users/{guid}/inheritcodes/ABC,
			// with the password in the parameters.
			HttpClient hc = new HttpClient(HttpClient.HttpMethod.PUT, "/users/{guid}/inheritcodes/"+ inhertCode, postParams);
			hc.Request(
				www =>{
					InheritCode result = JsonReader.Deserialize<InheritCode>(www.text);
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
