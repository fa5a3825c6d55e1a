/*
 * Turns failures from the server or the transport into one numeric code, a message and an optional
 * payload table. The JSON-reading constructors expect a top-level object whose "error" member
 * holds code, message and payload, and they read it through the private InnerError wrapper. When
 * that parse fails, each falls back to UNKNOWN_ERROR with whatever text is at hand. The WWW form
 * also tries to take a three-digit status from the start of the transport error string.
 */
using System;
using System.Net;
using System.IO;
using System.Collections;
using UnityEngine;
using JsonFx;

namespace Sollevik {
	public class Error {
		public const int INVALID_PARAMETERS = 10000;
		public const int INVALID_CREDENTIALS = 10001;
		public const int INVALID_SESSION = 10002;
		public const int INVALID_ACCOUNT_RECOVERY_TOKEN = 10003;
		public const int INVALID_EMAIL_VALIDATION_TOKEN = 10004;
		public const int INVALID_SNS_CREDENTIAL = 10005;

		public const int NOT_FOUND = 10100; 
		public const int NOT_LOADED_YET = 10101;
		public const int NOT_AUTHENTICATED = 10102;
		public const int NOT_AUTHORIZED = 10103;

		public const int MISSING_APP_ID_OR_PLATFORM = 10200;
		public const int MISSING_SESSION_ID = 10201;
		public const int MISSING_DEVICE_TOKEN = 10202;

		public const int NOTHING_TO_UPDATE = 10300;
		public const int ALREADY_EXISTS = 10301;
		public const int DUPLICATE_ENTRY = 23000;

		public const int INVALID_RECEIPT = 10401;
		public const int INVALID_PRODUCT = 10402;
		public const int ALREADY_PROCESSED_TRANSACTION = 10403;

		public const int SERVICE_NOT_FOUND = 20000;
		public const int METHOD_NOT_FOUND = 20001;
		public const int INVALID_MODEL = 20003;

		public const int UNKNOWN_ERROR = 99999;

		/// <summary>
		/// Negative so it cannot clash with the positive server codes; the Timeout property below
		/// builds errors with it.
		/// </summary>
		public const int TIMEOUT = -1001;

		public Error() {}

		/// <summary>
		/// Payload is not set here, so it stays null, whereas the (code, message) constructor gives
		/// an empty table.
		/// </summary>
		public Error(System.Exception e){
			Code = UNKNOWN_ERROR;
			Message = e.Message;
		}

		public Error(int code, string message) {
			Code = code;
			Message = message;
			Payload = new Hashtable ();
		}

		public Error(int code, string message, Hashtable payload) {
			Code = code;
			Message = message;
			Payload = payload;
		}

		public Error(string err) {
			try{
				// A body without an "error" member leaves error.err null, so the next line throws
				// and control lands in the catch.
				InnerError error = (InnerError)JsonReader.Deserialize<InnerError>(err);
				Code = error.err.Code;
				Message = error.err.Message;
				Payload = error.err.Payload;
			} catch (System.Exception){
				Code = UNKNOWN_ERROR;
				// The raw input becomes the message, so text that is not the expected JSON still
				// reaches the caller; Payload stays null on this path.
				Message = err;
			}
		}

		public Error(WWW www) {
			try{
				InnerError error = (InnerError)JsonReader.Deserialize<InnerError>(www.text);
				Code = error.err.Code;
				Message = error.err.Message;
				Payload = error.err.Payload;
			} catch (System.Exception){
				Code = UNKNOWN_ERROR;
				Message = www.error;
				// Example: a transport error "404 Not Found" is longer than five characters, "404"
				// parses to Code 404 and Substring(4) gives "Not Found"; text of five characters
				// or fewer keeps UNKNOWN_ERROR and a null payload.
				if (www.error != null && 5 < www.error.Length) {
					int code;
					bool isNumeric = int.TryParse (www.error.Substring (0, 3), out code);
					if (isNumeric) {
						Code = code;
						Message = www.error.Substring (4).TrimEnd ();
					}
					Payload = new Hashtable ();
				}
			}
		}

		public Error(WebException e) {
			try{
				// Any failure while reading or parsing, including a missing response or a body
				// that is not the expected JSON, drops to the catch below.
				using (Stream stream = e.Response.GetResponseStream()) {
					using (StreamReader reader = new StreamReader(stream)) {
						string data = reader.ReadToEnd ();
						InnerError error = (InnerError)JsonReader.Deserialize<InnerError>(data);
						Code = error.err.Code;
						Message = error.err.Message;
						Payload = error.err.Payload;
					}
				}
			} catch (System.Exception e2){
				Code = UNKNOWN_ERROR;
				// The message is that of the exception raised while reading or parsing.
				Message = e2.Message;
			}
		}

		//---------------------------------------------------------------- 
		/// <summary>Code.</summary>
		[JsonName ("code")]
		public int Code { get; set; }

		//---------------------------------------------------------------- 
		/// <summary>message.</summary>
		[JsonName ("message")]
		public string Message { get; set; }

		//---------------------------------------------------------------- 
		/// <summary>payload.</summary>
		[JsonName ("payload")]
		public Hashtable Payload { get; set; }

		/// <summary>
		/// Matches the outer {"error": {...}} shape; the public parameterless constructor lets
		/// JsonReader create it.
		/// </summary>
		private class InnerError {
			[JsonName ("error")]
			public Error err;

			public InnerError() {
			}
		}

		//---------------------------------------------------------------- 
		/// <summary>Request timeout.</summary>
		public static Error Timeout {
			// Each read builds a new instance, so a caller that changes it does not affect other
			// callers.
			get { return new Error (TIMEOUT, "request time out"); }
		}
	}
}
