/*
 * Base for the friend-menu screens that sends follow, unfollow and greeting requests one at a
 * time. Each FriendRequest* method wraps a FriendService call, a target uid and callbacks, then
 * hands them to FriendRequestEnqueueQueue. That method drops a request whose uid is already queued
 * or being sent, and starts the draining coroutine only when none is running. The coroutine runs
 * queued requests in order and calls success or error with the uid; a failure discards whatever is
 * still queued. EndController calls FriendRequestBreak so nothing is sent after a screen closes.
 */
using Assets.Scripts.Application.Service;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Application.Menu.Friend
{
	public class FriendControllerBase : ControllerBase
	{
		private class FriendRequest
		{
			/// <summary>
			/// The service call takes the uid, a callback told whether the server accepted it, and
			/// a bool that the coroutine always passes as false.
			/// </summary>
			public Func<long, Action<bool>, bool, IEnumerator> request;
			public long uid;
			public Action<long> success;
			public Action<long> error;
		}

		private Coroutine friendRequestCoroutine = null;
		private Queue<FriendRequest> friendRequestQueue = new Queue<FriendRequest>();
		/// <summary>
		/// The request whose response is awaited; null between requests and after a break, which
		/// the callbacks check before calling success or error.
		/// </summary>
		private FriendRequest execQueue = null;

		/// <summary>
		/// A row made from the prefab under parent, outside any list's recycling.
		/// </summary>
		protected T CreateScrollNode<T>(GameObject prefab, GameObject parent) where T : Component
		{
			var instance = Instantiate(prefab, parent.transform, false);
			instance.SetActive(true);
			return instance.GetComponent<T>();
		}

		protected void FriendRequestFollow(long uid, Action<long> success, Action<long> error = null)
		{
			FriendRequestEnqueueQueue(new FriendRequest(){
				request = FriendService.RequestFollow,
				uid = uid,
				success = success,
				error = error
			});
		}

		protected void FriendRequestUnfollow(long uid, Action<long> success, Action<long> error = null)
		{
			FriendRequestEnqueueQueue(new FriendRequest(){
				request = FriendService.RequestUnfollow,
				uid = uid,
				success = success,
				error = error
			});
		}

		protected void FriendRequestGreeting(long uid, Action<long> success, Action<long> error = null)
		{
			FriendRequestEnqueueQueue(new FriendRequest(){
				request = FriendService.RequestGreeting,
				uid = uid,
				success = success,
				error = error
			});
		}

		protected void FriendRequestReceivegreeting(long uid, Action<long> success, Action<long> error = null)
		{
			FriendRequestEnqueueQueue(new FriendRequest(){
				request = FriendService.RequestReceivegreeting,
				uid = uid,
				success = success,
				error = error
			});
		}

		/// <summary>
		/// Example: tapping follow twice on uid 5 while the first request is still sending keeps
		/// one request, because the second matches execQueue and returns here.
		/// </summary>
		private void FriendRequestEnqueueQueue(FriendRequest request)
		{
			// 同じ相手にすでに予約が入れられているのかチェック
			if (friendRequestQueue.Any(q => (q.uid == request.uid))) {
				return;
			}

			// 同じ相手にすでにリクエスト送信中かどうかチェック
			if (execQueue != null && execQueue.uid == request.uid) {
				return;
			}

			friendRequestQueue.Enqueue(request);

			// コルーチン実行中ならスキップ
			if (friendRequestCoroutine != null) {
				return;
			}

			// 実行
			friendRequestCoroutine = StartCoroutine(FriendRequestCoroutine());
		}

		private IEnumerator FriendRequestCoroutine()
		{
			while (friendRequestQueue.Count > 0) {
				execQueue = friendRequestQueue.Dequeue();
				yield return execQueue.request(execQueue.uid, isSuccess =>
				{
					// サーバーからの応答
					if (isSuccess) {
						// 成功
						if (execQueue != null && execQueue.success != null) {
							execQueue.success(execQueue.uid);
						}
					} else {
						// 失敗
						if (execQueue != null && execQueue.error != null) {
							execQueue.error(execQueue.uid);
						}

						// エラーになったら一旦リセット
						friendRequestQueue.Clear();
					}
				}, false);
				execQueue = null;
			}

			// 終わり
			friendRequestCoroutine = null;
		}

		/// <summary>
		/// Drops only pending requests; the one being sent still completes and fires its callbacks.
		/// </summary>
		protected void FriendRequestClear()
		{
			friendRequestQueue.Clear();
		}

		/// <summary>
		/// Stopping the coroutine and nulling execQueue means the in-flight request's callbacks
		/// skip success and error. Resetting friendRequestCoroutine lets the next enqueue start a
		/// fresh coroutine.
		/// </summary>
		protected void FriendRequestBreak()
		{
			friendRequestQueue.Clear();

			if (friendRequestCoroutine != null)
			{
				StopCoroutine(friendRequestCoroutine);
				friendRequestCoroutine = null;
			}

			execQueue = null;
		}

		protected override void OnInitailize()
		{
			base.OnInitailize();
		}

		public virtual void StartController()
		{
		}

		public virtual void EndController()
		{
			// これ以上通信させない
			FriendRequestBreak();
		}
	}
}
