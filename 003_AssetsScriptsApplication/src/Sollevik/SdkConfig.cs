/*
 * Holds app settings read from a bundled JSON text resource. The settings are loaded the first
 * time Config is read and kept in a static field until Dispose clears it; the next read after that
 * loads the resource again. ToDictionary and Clone copy the values out for other code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using JsonFx;

namespace Sollevik
{
	/// <summary>
	/// App settings read from the bundled "sollevik-sdk" JSON resource and cached statically.
	/// </summary>
	public class SdkConfig : ICloneable
	{
		public SdkConfig() {}

		public SdkConfig(string version, string appId, string store, string bridgeMode, string apiKey, string urlScheme, string gcmSenderId, string gcmApiKey, string yahooGameId) {
			Version = version;
			ApplicationId = appId;
			Store = store;
			BridgeMode = bridgeMode;
			ApiKey = apiKey;
			UrlScheme = urlScheme;
			GcmSenderId = gcmSenderId;
			GcmApiKey = gcmApiKey;
			YahooGameId = yahooGameId;
		}

		[JsonName("version")]
		public string Version { get; set; }

		[JsonName("applicationId")]
		public string ApplicationId { get; set; }

		[JsonName("store")]
		public string Store { get; set; }

		[JsonName("bridgeMode")]
		public string BridgeMode { get; set; }

		[JsonName("apiKey")]
		public string ApiKey { get; set; }

		[JsonName("urlScheme")]
		public string UrlScheme { get; set; }

		[JsonName("gcmSenderId")]
		public string GcmSenderId { get; set; }

		[JsonName("gcmApiKey")]
		public string GcmApiKey { get; set; }

		/// <summary>
		/// Unlike the other properties it carries no JsonName attribute, though ToDictionary still
		/// emits it under the key "yahooGameId".
		/// </summary>
		public string YahooGameId { get; set; }

		/// <summary>
		/// Where the bridge is served when not at the host of BridgeMode, e.g. a server on this
		/// machine.
		/// </summary>
		[JsonName("bridgeUrl")]
		public string BridgeUrl { get; set; }

		private static SdkConfig _config;

		public static SdkConfig Config {
			get {
				if (_config == null) {
					// Loading is deferred to the first read.
					_config = LoadFromFile ();
				}
				return _config;
			}
		}

		public static void Dispose() {
			_config = null; 
		}

		/// <summary>
		/// If the resource is missing, the `as` cast yields null and `.text` throws. The catch logs
		/// the message, and the method then returns an empty config whose properties are all null.
		/// </summary>
		private static SdkConfig LoadFromFile() {
			try {
				TextAsset sdkConfigSource =
					Resources.Load ("sollevik-sdk") as TextAsset;
				SdkConfig config =  JsonReader.Deserialize<SdkConfig> (sdkConfigSource.text);
				return config;
			} catch (System.Exception e) {
				Debug.LogError (e.Message);
			}

			return new SdkConfig ();
		}

		/// <summary>
		/// The keys repeat the JsonName values used for deserialization.
		/// </summary>
		public Dictionary<string, string> ToDictionary () {
			return new Dictionary<string, string> () {
				{ "version", Version },
				{ "applicationId", ApplicationId },
				{ "store", Store },
				{ "bridgeMode", BridgeMode },
				{ "apiKey", ApiKey },
				{ "urlScheme", UrlScheme },
				{ "gcmSenderId", GcmSenderId },
				{ "gcmApiKey", GcmApiKey },
				{ "yahooGameId", YahooGameId }
			};
		}

		public object Clone() {
			// BridgeUrl is not a constructor parameter, so the object initializer copies it
			// separately.
			return new SdkConfig (Version, ApplicationId, Store, BridgeMode, ApiKey, UrlScheme, GcmSenderId, GcmApiKey, YahooGameId) { BridgeUrl = BridgeUrl };
		}
	}
}
