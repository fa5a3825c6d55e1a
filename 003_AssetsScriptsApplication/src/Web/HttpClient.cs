/*
 * Builds GET or POST UnityWebRequests from a config base URL, a path, and per-instance plus common
 * parameters and headers, and runs them as coroutines through Request. Request lets the OnRequest
 * hook cancel the call and refuses to send when offline. It records server time from GET
 * responses, hands successful responses to the shared HttpClientCache, and raises static Success
 * or Error events before the overridable hooks. Its finally block either disposes the request or
 * returns a cached one. The generic subclass adds a per-type in-memory result cache, keyed by
 * GetMethodUrl, that serves unexpired results by cancelling the request.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UniRx;
using Pcommon;
using Assets.Scripts.Application.Web.ErrorSequence;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;


namespace Assets.Scripts.Application.Web {
	/// <summary>
	/// <code>
	/// var client = new HttpClient("v1/coin/select");
	/// client.Parameters.Add("CoinID", "1");
	/// client.Headers.Add("X-Connection", "close");
	/// StartCoroutine(client.Get());
	/// </code>
	/// </summary>
	public class HttpClient<T> : SimpleHttpClient<T> where T : ICacheable {

		/// <summary>
		/// A static constructor runs once per closed generic type, so each T gets its own result
		/// dictionary, shared by every client of that T.
		/// </summary>
		static HttpClient() {
			InternalCache = new Dictionary<string, T>();
		}

		public HttpClient(HttpClientConfig config, string path, IScheduler parseScheduler = null, InteractableMask onConnectingMask = InteractableMask.Connecting)
			:base(config
				, path
				, parseScheduler
				, onConnectingMask
				, ScreenMask.Connecting) {
		}

		public HttpClient(string path, IScheduler parseScheduler = null, InteractableMask onConnectingMask = InteractableMask.Connecting)
			:base(path
				, parseScheduler
				, onConnectingMask
				, ScreenMask.Connecting) {
		}

		private static Dictionary<string, T> InternalCache { get; set; }

		/// <summary>
		/// Looks up the full GET URL; an unexpired hit becomes Result and cancels, so Request
		/// returns before any network work. Expired entries stay until OnSucceed overwrites them.
		/// </summary>
		protected override void OnRequest(UnityWebRequest request, CancelEventArgs cancelEvent) {
			base.OnRequest(request, cancelEvent);
			T cachedResult;
			if (!InternalCache.TryGetValue(GetMethodUrl, out cachedResult)) {
				return;
			}
			if (cachedResult.IsExpired) {
				return;
			}

			Result = cachedResult;
			cancelEvent.Cancel = true;
		}

		protected override IEnumerator OnSucceed(UnityWebRequest request) {
			yield return base.OnSucceed(request);
			// The key includes the query string, so "v1/coin/select?CoinID=1" and "?CoinID=2" are
			// cached separately.
			InternalCache[GetMethodUrl] = Result;
		}

	}
	public class HttpClient {

		public readonly static HttpClientCache HttpCache = new HttpClientCache();

		/// <summary>
		/// Must be assigned before the path-only constructor is used; otherwise the constructor
		/// throws NullReferenceException.
		/// </summary>
		public static HttpClientConfig DefaultHttpConfig;

		public HttpClientConfig _config;

		/// <summary>
		/// パラメータ
		/// </summary>
		private Dictionary<string, string> parameters;

		/// <summary>
		/// ヘッダー
		/// </summary>
		private Dictionary<string, string> headers;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="path">PATH</param>
		public HttpClient(HttpClientConfig config, string path) {
			if (config == null)
			{
				throw new NullReferenceException("configがnullです");
			}
			Config = config;
			Path = path;
		}

		public HttpClient(string path) : this(DefaultHttpConfig, path) {
		}

		public HttpClientConfig Config {
			get { return _config; }
			private set { _config = value; }
		}

		public string Path { get; private set; }

		/// <summary>
		/// 結合済みURL
		/// </summary>
		public string Url {
			get {
				// A null or empty Path leaves BaseUrl unchanged; otherwise a slash is inserted,
				// e.g. BaseUrl "api" plus Path "user/load" gives "api/user/load".
				return Config.BaseUrl + (!string.IsNullOrEmpty(Path) ? "/" + Path : Path);
			}
		}

		public string GetMethodUrl {
			get {
				string methodPath = Url;
				string prmSting = string.Empty;
				if (!string.IsNullOrEmpty(ParametersString)) {
					// Uses "&" when Url already carries a query, so "a?x=1" with CoinID=1 becomes
					// "a?x=1&CoinID=1".
					prmSting = (methodPath.Contains("?") ? "&" : "?") + ParametersString;
				}

				return methodPath + prmSting;
			}
		}

		/// <summary>
		/// f(key1=value1&key2=value2)
		/// </summary>
		protected string ParametersString {
			get {
				return string.Join("&", GetParameters().Select(kv => kv.Key + "=" + kv.Value).ToArray());
			}
		}

		public byte[] Data { get; private set; }

		public IDictionary<string, string> Parameters {
			get {
				if (parameters == null) {
					parameters = new Dictionary<string, string>();
				}
				return parameters;
			}
		}

		public IDictionary<string, string> Headers {
			get {
				if (headers == null) {
					headers = new Dictionary<string, string>();
				}
				return headers;
			}
		}

		public bool IsCache { get; private set; }

		public static event Action<HttpClient> Success;
		public static event Action<HttpClient, HttpClientErrorException> Error;

		public void SetConfig(HttpClientConfig config) {
			Config = config;
		}

		/// <summary>
		/// Instance parameters come before the config's common ones; a key in both appears twice in
		/// the query string.
		/// </summary>
		private IEnumerable<KeyValuePair<string, string>> GetParameters() {
			var enumerable = Enumerable.Empty<KeyValuePair<string, string>>();
			if (parameters != null) {
				enumerable = enumerable.Concat(parameters);
			}
			if (Config.CommonParameters != null) {
				enumerable = enumerable.Concat(Config.CommonParameters);
			}
			return enumerable;
		}
		private IEnumerable<KeyValuePair<string, string>> GetHeaders() {
			var enumerable = Enumerable.Empty<KeyValuePair<string, string>>();
			if (headers != null) {
				enumerable = enumerable.Concat(headers);
			}
			if (Config.CommonHeaders != null) {
				enumerable = enumerable.Concat(Config.CommonHeaders);
			}
			return enumerable;
		}

		/// <summary>
		/// Returns the shared cached request for this GetMethodUrl when HttpCache has one and sets
		/// IsCache, so Request skips sending it.
		/// </summary>
		public UnityWebRequest GetRequest() {
			var cache = HttpCache.GetCache(this);
			if (cache != null) {
				IsCache = true;
				return cache;
			}

			return UnityWebRequest.Get(GetMethodUrl);
		}

		public virtual IEnumerator Get() {
			yield return Request(GetRequest());
		}

		/// <summary>
		/// RxのObservableを使用したGet
		/// </summary>
		public virtual IObservable<Unit> GetAsync() {
			return Observable.FromCoroutine(Get);
		}

		public UnityWebRequest PostRequest() {
			var cache = HttpCache.GetCache(this);
			if (cache != null) {
				IsCache = true;
				return cache;
			}

			// POST is cached under GetMethodUrl even though the parameters travel in the body. A
			// key in both instance and common parameters makes ToDictionary throw.
			return UnityWebRequest.Post(Url, GetParameters().ToDictionary(kv => kv.Key, kv => kv.Value));
		}

		public virtual IEnumerator Post() {
			yield return Request(PostRequest());
		}

		/// <summary>
		/// RxのObservableを使用したPOST
		/// </summary>
		public virtual IObservable<Unit> PostAsync() {
			return Observable.FromCoroutine(Post);
		}

		protected virtual void OnRequest(UnityWebRequest request, CancelEventArgs cancelEvent) {
			
		}

		protected virtual IEnumerator OnSucceed(UnityWebRequest request) {
			yield return null;
		}

		protected virtual void OnError(UnityWebRequest request) {
			
		}

		protected IEnumerator Request(UnityWebRequest request) {
			// A local copy is needed because it can turn true after SetCache, and the finally
			// block uses it to choose between disposing and returning.
			var isCache = IsCache;
			try {
				// Cancelを外部でできるようにする
				var cancel = new CancelEventArgs();
				// A cancelled request still passes through the finally block, so it is disposed or
				// returned.
				OnRequest(request, cancel);
				if (cancel.Cancel) {
					yield break;
				}

				// Cached requests already hold a completed response, so reachability, headers and
				// sending are skipped.
				if (!isCache) {
					if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable) {
						// When offline, only OnError runs; the Error event is not raised.
						OnError(request);
						yield break;
					}



					foreach (var h in GetHeaders()) {
						request.SetRequestHeader(h.Key, h.Value);
					}

					yield return request.Send();

					// GETの場合は現在時刻をRequest結果から取得するため、サーバ側現時刻と端末の起動からの経過時間の記録
					if (string.Equals(request.method, UnityWebRequest.kHttpVerbGET))
					{
						// The header holds seconds since the Unix epoch, e.g. "1000" gives epoch
						// plus 1000 s. realtimeSinceStartup is stored alongside so elapsed device
						// time can be added later.
						var responseHeader = request.GetResponseHeader("X-Sollevik-Date");
						if (responseHeader != null)
						{
							AppTimeUtil.ServerTime = AppTimeUtil.UnixTimeEpoch.AddSeconds(Convert.ToDouble(responseHeader));
							AppTimeUtil.StartTime = Time.realtimeSinceStartup;
						}
					}
				}

				// Success means no network error and a status below 300; cached requests go
				// through the same check and have their data read again.
				if (!request.isNetworkError && request.responseCode < 300) {
					if (!isCache) {
						// キャッシュ
						isCache = HttpCache.SetCache(this, request);
					}
					Data = request.downloadHandler.data;

					if (Success != null) {
						Success(this);
					}
					// Success listeners run before OnSucceed, so subclasses set Result after the
					// event.
					yield return OnSucceed(request);
				} else {
					var e = new HttpClientErrorException(request, request.error);
					if (Error != null) {
						Error(this, e);
					}
					OnError(request);
				}
			} finally {
				// Runs when the iterator completes or leaves through yield break, keeping each
				// request either disposed or returned to the cache.
				if (!isCache) {
					request.Dispose();
				} else {
					// キャッシュにあるものは返却処理を呼び出す
					HttpCache.ReturnToCache(request);
				}
			}
		}
	}
}
