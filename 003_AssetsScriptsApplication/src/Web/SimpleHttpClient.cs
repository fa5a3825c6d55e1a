/*
 * HTTP client that decodes a response body into T, by default as protobuf, and turns failures into
 * a Pcommon.Error with a retry and recovery loop. Get and Post queue the request through
 * Sequence.Instance, while the Parallel variants run it directly; both go through DoRequest, which
 * raises the screen masks, runs the base request and, when ErrorResponse is set, hands it to error
 * sequences chosen by its level until it clears. OnRequest resets state per attempt, OnSucceed
 * parses and sets IsCompleted, and OnError builds ErrorResponse. Wait, WaitAsync, GetAsync and
 * PostAsync finish only once a parse has succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web.Deserializer;
using Assets.Scripts.Application.Web.ErrorSequence;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Web
{
	public class SimpleHttpClient<T> : HttpClient, IHttpClientErrorBreak
	{
		public readonly IScheduler ParseScheduler;
		public readonly InteractableMask OnConnectingMask;
		public readonly ScreenMask OnScreenMask;
		private readonly RequestEndErrorHandler OnRequestEndError;
		private readonly Action<Pcommon.Error> onError;
		private readonly Action onRecoverFromError;

		public IDeserializer Deserializer;

		public Pcommon.Error ErrorResponse;

		public SimpleHttpClient(HttpClientConfig config, string endpoint,
			IScheduler parseScheduler = null,
			InteractableMask mask = InteractableMask.Connecting,
			ScreenMask IsDrawScreenMask = ScreenMask.Connecting,
			RequestEndErrorHandler onRequestEndError = null,
			Action<Pcommon.Error> onError = null,
			Action onRecoverFromError = null
		) : base(config, endpoint)
		{
			// With the default immediate scheduler, parsing runs directly on the worker thread
			// started in OnSucceed.
			ParseScheduler = parseScheduler ?? Scheduler.Immediate;
			OnConnectingMask = mask;
			OnScreenMask = IsDrawScreenMask;
			OnRequestEndError = onRequestEndError;
			this.onError = onError;
			this.onRecoverFromError = onRecoverFromError;
		}

		public SimpleHttpClient(string endpoint, IScheduler parseScheduler = null, InteractableMask mask = InteractableMask.Connecting, ScreenMask IsDrawScreenMask = ScreenMask.Connecting, RequestEndErrorHandler onRequestEndError = null, Action<Pcommon.Error> onError = null, Action onRecoverFromError = null) : this(HttpClient.DefaultHttpConfig, endpoint, parseScheduler, mask, IsDrawScreenMask, onRequestEndError, onError, onRecoverFromError) {
		}

		public T Result {
			get;
			protected set;
		}

		public bool IsCompleted {
			get;
			private set;
		}

		protected override void OnRequest(UnityWebRequest request, CancelEventArgs cancelEvent) {
			base.OnRequest(request, cancelEvent);

			// Cleared at the start of each attempt so a previous attempt's result or error does
			// not carry over.
			Result = default(T);
			ErrorResponse = null;
			IsCompleted = false;
		}

		protected override IEnumerator OnSucceed(UnityWebRequest request) {
			/// OnSucceedの処理が重いからスレッドでやろう！の仕組み
			yield return base.OnSucceed(request);

			var handler = request.downloadHandler;
			var data = handler.data;
			var parseCompletion = new TaskCompletionSource<bool>();
			// Parsing runs off the coroutine; the TaskCompletionSource carries success or the
			// exception back to the loop below, which polls it once per frame.
			Task.Run(() =>
			{
				ParseScheduler.Schedule(() =>
					{
						try
						{
							Deserializer = Deserializer ?? new ProtoBufferDeserializer();
							Result = Deserializer.Deserialize<T>(data);
							// Cached responses skip the user-data check here and below.
							if (!IsCache)
							{
								UserService.CheckResponse(Result);
							}
							parseCompletion.SetResult(true);
						}
						catch (Exception e)
						{
							parseCompletion.SetException(e);
						}
					}
				);
			});
			var task = parseCompletion.Task;
			while (!task.IsCompleted)
			{
				yield return null;
			}
			if (task.IsFaulted)
			{
				// GetBaseException unwraps the AggregateException so the original parse error
				// surfaces from the coroutine.
				throw task.Exception.GetBaseException();
			}
			if (object.Equals(Result, default(T)))
			{
				Debug.LogWarningFormat("result type {0} is default. {1}?{2}.", typeof(T), Path, ParametersString);
			}

			if (!IsCache)
			{
				UserService.CheckResponseSubject();
			}

			// Set only on this success path; an error leaves it false, so Wait keeps waiting.
			IsCompleted = true;

			var headers = request.GetResponseHeaders();
			if (headers != null)
			{
				var headerKey = "X-Sollevik-App-Version-Master";
				if (headers.ContainsKey(headerKey))
				{
					long version;
					var isRead = long.TryParse(headers[headerKey], out version);
					if (isRead)
					{
						// A parseable header value that differs from the cached master version is
						// stored and flags a master update; missing or unparseable values are
						// ignored.
						if (MasterCacher.Instance.MasterVersion != version)
						{
							MasterCacher.Instance.MasterVersion = version;
							MasterCacher.Instance.IsRequestUpdateMaster = true;
						}
					}
				}
			}
		}

		protected override void OnError(UnityWebRequest request) {
			base.OnError(request);
			var responseHeaders = request.GetResponseHeaders();
			// Checked in order: a download progress of -1 gives level 8, a network error gives
			// level 9 with the status code, a missing or HTML Content-Type keeps the body as
			// payload, and anything else is decoded as a Pcommon.Error body.
			if (Mathf.Approximately(request.downloadProgress, -1f))
			{
				ErrorResponse = new Pcommon.Error
				{
					code = 0L,
					level = 8L,
					detail = "Internet not reachable."
				};
			}
			else if (request.isNetworkError)
			{
				ErrorResponse = new Pcommon.Error
				{
					code = request.responseCode,
					level = 9L,
					detail = request.error
				};
				//	サーバが落ちているとき.
			}
			else if (responseHeaders != null && (!responseHeaders.ContainsKey("Content-Type") || responseHeaders["Content-Type"] == "text/html"))
			{
				//	パースエラー
				ErrorResponse = new Pcommon.Error
				{
					msg = "Unfortunately, Server has stopped.",
					detail = "Response Code:" + request.responseCode,
					payload = request.downloadHandler.text,
				};
			}
			else
			{
				//	想定されたエラー
				Deserializer = Deserializer ?? new ProtoBufferDeserializer();
				ErrorResponse = Deserializer.Deserialize<Pcommon.Error>(request.downloadHandler.data);
			}

			Debug.LogWarning(string.Format(request.url + " hasError \n[Code]:{0} {1}\n{2}\n{3}",
				ErrorResponse.code,
				ErrorResponse.msg,
				ErrorResponse.detail,
				ErrorResponse.payload
			));

			if (onError != null)
			{
				onError(ErrorResponse);
			}
		}


		public IEnumerator Wait() {
			yield return new WaitUntil(() => IsCompleted);
		}

		public IObservable<Unit> WaitAsync() {
			return Observable.FromCoroutine(Wait);
		}

		private ErrorSequence.Base GetErrorSequence() {
			// Levels without a case map to Panic.
			switch ((ErrorConstant.Level)ErrorResponse.level)
			{
				case ErrorConstant.Level.NotReachable:
					return new NotReachable(ErrorResponse);
				case ErrorConstant.Level.Network:
					return new ErrorSequence.Network(ErrorResponse);
				case ErrorConstant.Level.ClientUpdate:
					return new ClientUpdate(ErrorResponse);
				case ErrorConstant.Level.Maintenance:
					return new Maintenance(ErrorResponse);
				case ErrorConstant.Level.BackToAuth:
					return new BackToAuth(ErrorResponse);
				case ErrorConstant.Level.ReloadUser:
					return new ReloadUserData(ErrorResponse);
				case ErrorConstant.Level.NotifyOnly:
					return new NotifyErrorOnly(ErrorResponse);
				case ErrorConstant.Level.DialogOnly:
					return new DialogOnly(ErrorResponse);
				case ErrorConstant.Level.MasterUpdate:
					return new MasterUpdate(ErrorResponse);
				default:
					return new Panic(ErrorResponse);
			}
		}

		private void DisableApiDebugMenu() {
		}

		public override IEnumerator Post() {
			yield return Sequence.Instance
				.EnqueueHttpRequet(DoRequest(base.Post), Path)
				.ToYieldInstruction();
		}

		public override IEnumerator Get() {
			yield return Sequence.Instance
				.EnqueueHttpRequet(DoRequest(base.Get), Path)
				.ToYieldInstruction();
		}

		public IEnumerator PostParallel() {
			yield return DoRequest(base.Post);
		}

		public IEnumerator GetParallel() {
			yield return DoRequest(base.Get);
		}

		IEnumerator DoRequest(Func<IEnumerator> requestfunc) {
			try
			{
				// Raised inside try so the finally lowers them even if the enumerator is disposed
				// early.
				SharedInteractableMask.MaskOn(OnConnectingMask);
				ObjectScreenMask.LoadingObjectOn(OnScreenMask);

				yield return requestfunc();

				//	エラーの処理も請け負います
				if (ErrorResponse != null)
				{
					// エラー処理をする際のmask設定を記憶しておく
					bool isSimpleLoading = MenuResourceManager.IsActiveBlindScreen();
					ScreenMask isTransitionLoading = ObjectScreenMask.GetMask();

					SharedInteractableMask.MaskOn(InteractableMask.ErrorResponse);
					MenuResourceManager.SetActiveBlindScreen(false);

					ObjectScreenMask.LoadingObjecClear();
					TutorialManager.Close();
					DisableApiDebugMenu();

					// Each pass picks a sequence for the current level and gives it a fresh
					// request coroutine; the loop ends when ErrorResponse is cleared or the
					// sequence sets IsErrorBreak, which leaves the error in place.
					while (ErrorResponse != null)
					{
						var seq = GetErrorSequence();
						yield return seq.update(requestfunc(), this);
						if (seq.IsErrorBreak)
						{
							break;
						}
					}

					// Only a cleared error counts as recovery; a break leaves ErrorResponse set
					// for the wait below.
					if (ErrorResponse == null)
					{
						TutorialManager.Reopen();
						if (onRecoverFromError != null)
						{
							onRecoverFromError();
						}
					}

					// エラー発生前のマスク設定に確実に戻す。なぜなら、UnityのMaskで解除と設定タイミングがかぶると混乱して強制解除してしまうおそれがあるため。
					SharedInteractableMask.MaskOff(InteractableMask.ErrorResponse);
					MenuResourceManager.SetActiveBlindScreen(isSimpleLoading);
					ObjectScreenMask.LoadingObjectOn(isTransitionLoading);
				}
			}
			finally
			{
				SharedInteractableMask.MaskOff(OnConnectingMask);
				ObjectScreenMask.LoadingObjectOff(OnScreenMask);
			}

			// Level 6 errors end here; others register with Sequence and wait a frame at a time
			// until OnRequestEndError returns true or ErrorBreak clears the error, with first true
			// only on the first check.
			if (ErrorResponse != null && ErrorResponse.level != 6)
			{
				Sequence.Instance.AddHttpErrorClient(this);
				bool first = true;
				while (ErrorResponse != null)
				{
					if (OnRequestEndError != null && OnRequestEndError(first, ErrorResponse))
					{
						break;
					}
					first = false;
					Debug.LogFormat("wait. path:{0}", Path);
					yield return YieldCache.WaitForEndOfFrame;
				}
			}
		}

		public override IObservable<Unit> GetAsync() {
			// WhenAll ends only when both the request coroutine and the IsCompleted wait have
			// finished.
			return Observable.WhenAll(
				Observable.FromCoroutine(Get),
				WaitAsync()
			);
		}

		public override IObservable<Unit> PostAsync() {
			return Observable.WhenAll(
				Observable.FromCoroutine(Post),
				WaitAsync()
			);
		}

		public void ErrorBreak() {
			Debug.LogFormat("error break. path:{0}", Path);
			// Clearing the error ends the wait loop in DoRequest and the retry loop at its next
			// check.
			ErrorResponse = null;
		}
	}
}
