/*
 * Relays purchase events from JSON strings to static delegates set beforehand: product ids, a
 * created Payment, errors and a resume signal. Unlike PermissionHandler.DidCheck, none of these
 * delegates is cleared after it fires.
 */
using UnityEngine;
using JsonFx;
using System;
using Sollevik.Internal;
using System.Collections.Generic;

namespace Sollevik {
	
	public class PurchaseHandler : MonoBehaviour {
		
		public static Action<string[]> didGetProductList;
		public static Action<Payment>	didCreate;
		public static Action<Error>	didFail;
		public static Action didResumeComplete;
		
		public void DidCreate(string json){
			
			if(null == didCreate){
				Debug.Log("didCreate not set : "+ json);
				return;
			}
			try{
				// Payment resolves to Sollevik.Internal.Payment because of the using directive.
				Payment pay = JsonReader.Deserialize<Payment>(json);
				didCreate (pay);
			}catch(Exception e){
				// A failure in parsing or in didCreate is reported through didFail as an Error
				// built from the exception.
				didFail(new Error(e));
			}
		}
		
		public void DidGetProductList(string json){
			
			if(null == didGetProductList){
				return;
			}
			try{
				ModelList<string> result = JsonReader.Deserialize<ModelList<string>>(json);
				// Only the id array is passed on; TotalCount is dropped.
				didGetProductList(result.List);
			}catch(Exception e){
				didFail(new Error(e));
			}
		}
				
		public void DidFail(string json){
			
			if(null == didFail){
				Debug.Log("DidFail not set : "+ json);
				return;
			}
			
			Debug.Log("DidFail : "+ json);
			try{
				Error error = JsonReader.Deserialize<Error>(json);
				didFail(error);
			}catch(Exception e){
				// If the error JSON itself fails to parse, the parse exception is reported
				// instead.
				didFail(new Error(e));
			}
		}
		
		public void DidResumeComplete(){
			
			if(null == didResumeComplete){
				return;
			}
			didResumeComplete();
		}
	}
	
}
