/*
 * Caches completed UnityWebRequests keyed by the client's GetMethodUrl, each paired with an expiry
 * time read from a response header and compared with AppTimeUtil.Now. Requests handed out by
 * GetCache or stored by SetCache are tracked as in use. DisposeCache defers disposal of in-use
 * requests into a pending set. ReturnToCache, called from HttpClient.Request's finally block,
 * releases a request and disposes it if it is pending, so a shared request is never disposed while
 * a client still reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Scripts.Application.Web {
	/// <summary>
	/// XSollevikExpireDateとキャッシュ機構
	/// 
	/// 主なキャッシュの仕様
	/// 1. X-SOLLEVIK-ExpireDateをResponseが持っているかで、キャッシュ対応如何を判定にする
	/// 3. 他タブで新規データが来てもキャッシュモードの場合は保持データを返せばよい
	/// 5. キャッシュを返却したが、有効期限内の場合、最終キャッシュ時刻から有効期限までキャッシュを使用して良い。
	/// 17. キャッシュのdispose地獄 → これを回避するキャッシュを行う
	/// </summary>
	public class HttpClientCache {

		/// <summary>
		/// The header value is read as seconds since the Unix epoch.
		/// </summary>
		public const string XSollevikExpiredate = "X-Sollevik-Expiredate";

		// キャッシュ 有効期限切れ時刻と data
		private Dictionary<string, Tuple<DateTime, UnityWebRequest>> Cache { get; set; }
		// 使用中で返却されていないinstance
		private ICollection<UnityWebRequest> InUseCaches { get; set; }
		// 破棄対象だが使用中のため返却待ちのキャッシュ
		private HashSet<UnityWebRequest> DisposalCaches { get; set; }

		public HttpClientCache() {
			Cache = new Dictionary<string, Tuple<DateTime, UnityWebRequest>>();
			InUseCaches = new LinkedList<UnityWebRequest>();
			DisposalCaches = new HashSet<UnityWebRequest>();
		}

		/// <summary>
		/// キャッシュを取得する。なければnull
		/// </summary>
		public UnityWebRequest GetCache(HttpClient client) {
			var key = MakeKey(client);
			// A null client or empty URL yields no key, so nothing is cached or found.
			if (string.IsNullOrEmpty(key)) {
				return null;
			}

			Tuple<DateTime, UnityWebRequest> cache;
			if (!Cache.TryGetValue(key, out cache)) {
				return null;
			}

			var now = AppTimeUtil.Now; // 時間合わせのため現在の時刻を取得し、このメソッド内では固定させる

			// An entry is expired only when its expiry is strictly before now; an expiry equal to
			// now is still served.
			if (cache.Item1.CompareTo(now) < 0) {
				// 期限切れなら破棄する
				DisposeCache(cache.Item2);
				Cache.Remove(key);
				return null;
			}

			// キャッシュに存在したと使用したものを覚えておく
			InUseCaches.Add(cache.Item2);

			return cache.Item2;
		}

		/// <summary>
		/// キャッシュする
		/// </summary>
		public bool SetCache(HttpClient client, UnityWebRequest request) {
			var key = MakeKey(client);
			if (string.IsNullOrEmpty(key)) {
				return false;
			}

			DateTime dateTime;
			// Without the expiry header the response is not cached, and the caller keeps ownership
			// and disposes it.
			if (!TryGetExpireDate(request, out dateTime)) {
				return false;
			}

			Tuple<DateTime, UnityWebRequest> cache;
			// The replaced request is disposed now, or deferred until returned if a client still
			// uses it.
			if (Cache.TryGetValue(key, out cache)) {
				// Dispose地獄にならないようにDispose処理は委譲してあげる
				DisposeCache(cache.Item2);
			}
			Cache[key] = new Tuple<DateTime, UnityWebRequest>(dateTime, request);
			// Marked in use because the Request call that produced it still holds it and will
			// return it in its finally block.
			InUseCaches.Add(request);
			return true;
		}

		/// <summary>
		/// キャッシュを削除する
		/// </summary>
		public bool RemoveCache(HttpClient client) {
			var key = MakeKey(client);
			if (string.IsNullOrEmpty(key)) {
				return false;
			}

			Tuple<DateTime, UnityWebRequest> cache;
			if (!Cache.TryGetValue(key, out cache)) {
				return false;
			}

			DisposeCache(cache.Item2);
			Cache.Remove(key);
			return true;
		}

		/// <summary>
		/// 部分一致するURLをキャッシュから削除する
		/// </summary>
		/// <param name="containsInUrl">url（部分一致を許可）</param>
		public bool RemoveCache(string containsInUrl) {
			// A substring match, so "user" removes every key containing it. ToList snapshots the
			// entries because removing from a dictionary while enumerating it throws.
			var deletableKeyValues = Cache.Where(c => c.Key.Contains(containsInUrl)).ToList();
			
			if (!deletableKeyValues.Any()) {
				return false;
			}

			foreach(var kv in deletableKeyValues)
			{
				DisposeCache(kv.Value.Item2);
				Cache.Remove(kv.Key);
			}
			return true;
		}

		/// <summary>
		/// X-SOLLEVIK-ExpireDate を見て現時点で切れているものを削除
		/// </summary>
		public void CheckExpired() {
			if (!Cache.Any()) {
				return;
			}

			var now = AppTimeUtil.Now; // 時間合わせのため現在の時刻を取得し、このメソッド内では固定させる

			var expired = Cache
				.Where(c => c.Value.Item1.CompareTo(now) < 0)
				.ToList();
			foreach (var e in expired) {
				DisposeCache(e.Value.Item2);
				Cache.Remove(e.Key);
			}
		}

		/// <summary>
		/// キャッシュを強制的に全て削除
		/// </summary>
		public void Clear() {
			// Requests still in use are only queued here and disposed when returned.
			foreach (var c in Cache) {
				DisposeCache(c.Value.Item2);
			}
			Cache.Clear();
		}

		/// <summary>
		/// HttpClient.Requestから返却されたUnityWebRequestを返却させる
		/// </summary>
		/// <param name="request"></param>
		public void ReturnToCache(UnityWebRequest request) {
			if (request == null) {
				return;
			}
			InUseCaches.Remove(request);
			// Disposes only requests that were evicted while in use; a request still cached stays
			// alive.
			if (DisposalCaches.Contains(request)) {
				// 返却タイミングでDisposeするのを忘れていると破棄できないままになってしまうので、一応返却タイミングでDisposeさせる
				DisposeCache(request);
			}
		}

		// キャッシュされているものはDispose（cacheキーを一応removeする必要がある。）
		private void DisposeCache(UnityWebRequest request) {
			if (request == null) return;

			// Contains finds any remaining hand-out, so disposal waits until the last one is
			// returned.
			if (InUseCaches.Contains(request)) {
				// 使用中のため返却時にDisposeする
				DisposalCaches.Add(request);
				return;
			}
			request.Dispose();
			DisposalCaches.Remove(request);
		}

		private static string MakeKey(HttpClient client) {
			if (client == null) return null;
			return client.GetMethodUrl;
		}

		private static bool TryGetExpireDate(UnityWebRequest request, out DateTime dateTime) {
			dateTime = DateTime.MaxValue;

			if (request == null) {
				return false;
			}

			var xSollevikExpireDateString = request.GetResponseHeader(XSollevikExpiredate);
			if (string.IsNullOrEmpty(xSollevikExpireDateString)) {
				return false;
			}

			dateTime = (AppTimeUtil.UnixTimeEpoch).AddSeconds(Convert.ToDouble(xSollevikExpireDateString));

			return true;
		}
	}
}
