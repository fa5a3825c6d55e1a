/*
 * Parses JSON permission results and passes them to static delegates, which callers set before the
 * JSON arrives; DidCheck clears its delegate after use, DidRequest does not.
 */
using UnityEngine;
using System;
using JsonFx;

namespace Sollevik {
	public class PermissionHandler : MonoBehaviour {
		
		public static Action<PermissionRequest[]> didCheck;
		public static Action<PermissionRequest> didRequest;
		
		public void DidCheck (string json) {
			
			if (null == didCheck) {
				Debug.Log ("No delegate for didCheck");
				return;
			}
			
			try {
				PermissionRequest[] result = JsonReader.Deserialize<PermissionRequest[]> (json);
				didCheck(result);
			}catch(JsonFx.JsonDeserializationException e){
				Debug.Log("Json parse failed : "+ e.Message+"\n"+json);
			}
			
			// This runs after the callback, so didCheck fires once per assignment, and a handler
			// assigned from inside the callback is cleared too.
			didCheck = null;
		}
		
		public void DidRequest (string json) {
			
			if (null == didRequest) {
				Debug.Log ("No delegate for didRequest");
				return;
			}
			
			// Every exception here, from parsing or from the callback, is dropped without logging.
			try {
				PermissionRequest result = JsonReader.Deserialize<PermissionRequest> (json);
				didRequest (result);
			}
			catch {
			}
		}
		
		public static void clearDelegate(){
			didRequest = null;
			didCheck = null;
		}
	}
	
}
