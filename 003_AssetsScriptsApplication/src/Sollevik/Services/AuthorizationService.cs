/*
 * Signs a device in against the server and records the resulting session on the platform service.
 * Each request first goes through GetCredentialDictionary, which reads a credential JSON from an
 * Android Java class, stores it on the platform and caches its fields in Credential. Reset relies
 * on that cache and refuses to run before it exists. SuccessBlock parses responses into a Session,
 * and FailureBlock wraps failed ones in an Error.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Sollevik.Util;

namespace Sollevik.Services
{
	public class AuthorizationService : IAuthorizationService
	{
		private Dictionary<string, string> Credential { get; set; }

		public AuthorizationService ()
		{
		}

		/// <summary>
		/// Tries the existing-device lookup first. Only a NOT_FOUND error from it leads to
		/// registration: the same body is then POSTed to the new-device endpoint, and any other
		/// error goes straight to onError.
		/// </summary>
		public void AuthorizeWithDevice (string lang, Action<Session> onSuccess, Action onCancel, Action<Error> onError)
		{
			GetCredentialDictionary ((Dictionary<string, string> body) => {
				// body is the very dictionary stored in Credential, so the "lang" added here is
				// also seen later by Reset, which removes it from its copy.
				body.Add ("lang", lang);
				HttpClient client = new HttpClient (HttpClient.HttpMethod.GET, "/authenticates/withDevice", body);
				client.Request (
					(WWW www) => SuccessBlock (www, onSuccess),
					(WWW www) => {
						Error err = new Error (www);
						if (err.Code != Error.NOT_FOUND) {
							onError (err);
							return;
						}
						HttpClient postClient = new HttpClient (HttpClient.HttpMethod.POST, "/authenticates/withNewDevice", body);
						postClient.Request (
							(WWW result) => SuccessBlock (result, onSuccess),
							(WWW result) => FailureBlock (result, onError),
							() => onError (Error.Timeout)
						);
					},
					() => onError (Error.Timeout)
				);
			}, (Error error) => onError (error));
		}
		/// <summary>
		/// Same as the full overload with isExclusive set to false.
		/// </summary>
		public void AuthorizeWithCode (string code, string password, string lang, Action<Session> onSuccess, Action onCancel, Action<Error> onError) {
			AuthorizeWithCode (code, password, false, lang, onSuccess, onCancel, onError);
		}

		public void AuthorizeWithCode (string code, string password, bool isExclusive, string lang, Action<Session> onSuccess, Action onCancel, Action<Error> onError) {
			GetCredentialDictionary ((Dictionary<string, string> body) => {
				body.Add ("lang", lang);
				body.Add ("code", code);
				body.Add ("password", password);
				// bool.ToString gives "True" or "False"; lowering yields "true" or "false" for the
				// request value.
				body.Add ("is_exclusive", isExclusive.ToString ().ToLower());
				HttpClient client = new HttpClient (HttpClient.HttpMethod.POST, "/authenticates/withCode", body);
				client.Request (
					(WWW www) => SuccessBlock (www, onSuccess),
					(WWW www) => FailureBlock (www, onError),
					() => onError (Error.Timeout)
				);
			}, (Error error) => onError (error));
		}

		public void Reset (string resetToken, Action<Session> onSuccess, Action onCancel, Action<Error> onError) {
			if (Credential == null) {
				onError (new Error(Error.INVALID_CREDENTIALS, "need to AuthWithDevice"));
				return;
			}
			// Copies the cache so the edits below leave Credential unchanged.
			Dictionary<string, string> body = Credential.ToDictionary (entry => entry.Key, entry => entry.Value);
			// The key is always present because GetCredentialDictionary adds it, though its value
			// may be null; the additional id is sent under "uiid".
			body ["uiid"] = body ["additional_uiid"];
			body.Remove ("addtional_uiid");
			body.Remove ("lang");
			body.Add ("reset_token", resetToken);
			HttpClient client = new HttpClient (HttpClient.HttpMethod.POST, "/authenticates/resetGuid", body);
			client.Request (
				(WWW www) => {
					// On success the native credential store receives the new uiid before the
					// session is applied.
					using(var service = new AndroidJavaClass("jp.sollevik.sdkcore.unity.services.CredentialService"))
					{
						service.CallStatic("updateUiid", body["additional_uiid"]);
					}
					SuccessBlock (www, onSuccess);
				},
				(WWW www) => FailureBlock (www, onError),
				() => onError (Error.Timeout)
			);
		}

		/// <summary>
		/// The platform gets the session before onSuccess runs, so the callback can already read it
		/// through IPlatform.GetSession.
		/// </summary>
		private void SuccessBlock (WWW www, Action<Session> onSuccess) {
			Session session = JsonFx.JsonReader.Deserialize<Session> (www.text);
			IPlatform platform = Service.GetService<IPlatform> ();
			platform.SetSession(session);
			onSuccess(session);
		}

		private void FailureBlock (WWW www, Action<Error> onFailure) {
			Error err = new Error (www);
			onFailure(err);
		}

		private void GetCredentialDictionary(Action<Dictionary<string, string>> onSuccess, Action<Error> onError) {
			Credential credential = null;
			string store = null;
			IPlatform platform = Service.GetService<IPlatform> ();
			// The store value is fixed here rather than taken from the platform or the config.
			store = "GooglePlay";
			using (var service = new AndroidJavaClass("jp.sollevik.sdkcore.unity.services.CredentialService"))
			{
				string receivedJson = service.CallStatic<string>("getCredential");
				credential = JsonFx.JsonReader.Deserialize<Credential>(receivedJson);
			}
			// Shared with the platform so other code can reach the raw credential.
			platform.credential = credential;

			// Replaced on every call, so Reset always works from the most recent credential read.
			Credential = new Dictionary<string, string> () {
				{ "uiid",            credential.Uiid                 },
				{ "udid",            credential.Udid                 },
				{ "udid_type",       credential.UdidType             },
				{ "device_model",    credential.DeviceModel          },
				{ "device_version",  credential.DeviceVersion        },
				{ "store",           store                           },
				{ "country",         platform.GetCountry()           },
				{ "additional_uiid", credential.AdditionalUiid       },
				{ "uaid",            credential.Uaid                 },
				{ "uaid_enabled",    credential.UaidEnabled.ToString() },
			};

			onSuccess (Credential);
		}
	}
}
