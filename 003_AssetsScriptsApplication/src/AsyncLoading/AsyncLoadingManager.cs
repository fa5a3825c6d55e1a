/*
 * Queues load requests for Resources assets and asset bundles, works through them one at a time in
 * a coroutine, and keeps reference-counted records of what is loaded in three tiers: resident,
 * current scene and next scene. Initialize starts UpdateCoroutine. Request appends a Slot to
 * requestData, and the coroutine takes the head of that queue. It checks the AssetReference and
 * AssetBundleReference caches, downloads or reads the bundle if needed, and loads the asset.
 * Failures lead to retries or an error dialog. CompleteRequest registers results in AssetReference
 * and in a tier dictionary keyed first by cache level and then by MakeKey. Resolve releases the
 * current tier and moves the next-scene tier into it, and the Clear and Delete methods release
 * references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;


using UnityEngine;

using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.UI;
using UniRx;

namespace Assets.Scripts.Application.AsyncLoading
{
	using Debug = UnityEngine.Debug;
	using Assets.Scripts.Application.Dialog;
	using Assets.Scripts.Application.Interactions;
	using Assets.Scripts.Application.Menu.Common;

	/// <summary>
	/// ロード管理クラス.
	/// </summary>
	public class AsyncLoadingManager : SingletonBehaviour<AsyncLoadingManager>
	{
		/// <summary>
		/// キャッシュレベル.
		/// </summary>
		/// <remarks>
		/// キャッシュレベルはResidentやシーン毎のキャッシュ切り替わりの制御に使われる。
		/// ユーザーはこの値のみを知ればキャッシュされているかわかる。
		/// 内部的には細かくデータが管理され、1つのキャッシュレベルはいくつものデータからなる。
		/// </remarks>
		public enum CacheLevel
		{
			/// <summary>
			/// システム(予約値).
			/// </summary>
			System = int.MinValue,
		}

		/// <summary>
		/// 読み込みデータのカテゴリー.
		/// </summary>
		public enum Category
		{
			/// <summary>
			/// Resource slots are read through UnityEngine.Resources (LoadAll or LoadAsync).
			/// AssetBundle slots are downloaded or read from StreamingAssets, opened as a bundle,
			/// and then optionally have one named asset loaded from it.
			/// </summary>
			Resource,
			AssetBundle,
		}

		/// <summary>
		/// 読み込みのオプション.
		/// </summary>
		[Flags]
		public enum Option
		{
			/// <summary>
			/// Flags are combined with bitwise or. Request, ClearRequest, IsExistRequest and
			/// GetRequestProgress compare whole option values for equality, so a lookup only
			/// matches a slot queued with exactly the same combination.
			/// </summary>
			None = 0,
			/// <summary>
			/// 常駐化.
			/// </summary>
			Resident = 1 << 0,
			/// <summary>
			/// 次のシーン.
			/// </summary>
			NextScene = 1 << 1,
			/// <summary>
			/// サーバーから取得のみ.
			/// </summary>
			OnlyGetServer = 1 << 2,
			/// <summary>
			/// StreamingAssetsから読み込む.
			/// </summary>
			FromStreamingAssets = 1 << 3,
			/// <summary>
			/// 全て読み込む(現在はResourcesのみ).
			/// </summary>
			AllRead = 1 << 4,
			/// <summary>
			/// 全てのSubアセットを読み込む(現在はアセットバンドルのみ).
			/// 同じ名前のファイルがあった場合はアセットバンドル内で最後に登録されたものに置き換わることに注意
			/// </summary>
			AllSubAssets = 1 << 5,
			/// <summary>
			/// 共有フォルダーから読み込む.
			/// </summary>
			ReadFromShareFolder	= 1 << 6,
			/// <summary>
			/// DLインジケーター
			/// </summary>
			AddDLIndicator		= 1 << 7,
			/// <summary>
			/// 非同期読みこみ.
			/// </summary>
			Async = 1 << 8,
		}

		/// <summary>
		/// 内部ステータス.
		/// </summary>
		public enum State
		{
			/// <summary>
			/// 何も無し.
			/// </summary>
			None,

			/// <summary>
			/// 読み込みリクエスト.
			/// </summary>
			LoadRequest,

			/// <summary>
			/// 読み込み中.
			/// </summary>
			Loading,

			/// <summary>
			/// 読み込み完了.
			/// </summary>
			Loaded,
		}

		/// <summary>
		/// Cache levels of requests made apart from a scene: preloads by path name share one, so
		/// that they can be cleared together.
		/// </summary>
		public static class RequestId
		{
			public const int Preload_PathName = 0x9000000;
		}

		/// <summary>
		/// スロット.
		/// </summary>
		public class Slot
		{
			/// <summary>
			/// キャッシュレベル.
			/// </summary>
			public int cacheLevel;

			/// <summary>
			/// 型.
			/// </summary>
			public Type type;

			/// <summary>
			/// カテゴリー.
			/// </summary>
			public Category category;

			/// <summary>
			/// データパス.
			/// </summary>
			public string dataPath;

			/// <summary>
			/// アセットバンドル内データ名.
			/// </summary>
			public string inDataName;

			/// <summary>
			/// アセットバンドル内ファイル名.
			/// </summary>
			public List<string> files;

			/// <summary>
			/// ステータス.
			/// </summary>
			public State state;

			/// <summary>
			/// リクエスト削除⇒読み込んだらすぐ削除にする.
			/// </summary>
			public bool isDeleteRequest;

			/// <summary>
			/// 参照カウント数.
			/// </summary>
			public int referenceCount;

			/// <summary>
			/// オプション.
			/// </summary>
			public Option option;

			/// <summary>
			/// 同期読み込みか.
			/// </summary>
			public bool isSync;

			/// <summary>
			/// 完了時のコールバック.
			/// </summary>
			public Action<Slot> complete;

			/// <summary>
			/// 再読み込み回数.
			/// </summary>
			public uint retryCount;

			/// <summary>
			/// 存在しないファイルのリクエスト.
			/// </summary>
			public bool isNotExistFile;

			/// <summary>
			/// 初期化.
			/// </summary>
			public Slot(int a_cacheLevel, Type a_type, Category a_category, string a_dataPath, string a_inDataName = null, Option a_option = 0, Action<Slot> a_complete = null)
			{
				// Every slot starts in State.None with referenceCount 0. Only CompleteRequest
				// raises the count, and DeleteLoadedData lowers it.
				cacheLevel			= a_cacheLevel;
				type				= a_type;
				category			= a_category;
				dataPath			= a_dataPath;
				inDataName			= a_inDataName;
				// CompleteRequest fills this with the names of sub-assets it registered under
				// their own keys, and DeleteLoadedData walks it to release those keys when the
				// count reaches zero.
				files				= new List<string>();
				state				= State.None;
				isDeleteRequest		= false;
				referenceCount		= 0;
				option				= a_option;
				complete			= a_complete;
				retryCount			= 0;
				isNotExistFile		= false;
			}
			
			/// <summary>
			/// 完了の度にもつコールバック関数を実行する.
			/// </summary>
			public void CompleteExecution()
			{
				// The callback is cleared after it runs, so it fires at most once per slot even if
				// this is called again.
				if (complete != null)
				{
					complete(this);
					complete = null;
				}
			}

			/// <summary>
			/// 指定したオプションが設定されているかを返す.
			/// </summary>
			public bool IsOption(Option bit)
			{
				// True only when every bit of the argument is set. For example, with option
				// Resident|Async, IsOption(Resident) is true and IsOption(Resident|NextScene) is
				// false. Passing None always returns true.
				return (option & bit) == bit;
			}
		}

		/// <summary>
		/// リクエストログ.
		/// </summary>
		private class RequestLog
		{
			/// <summary>
			/// ハッシュ値.
			/// </summary>
			public string hash;
			/// <summary>
			/// ダウンロード時間(ms).
			/// </summary>
			public double downloadTime;
			/// <summary>
			/// デコード時間(ms).
			/// </summary>
			public double decodeTime;
			/// <summary>
			/// ロード時間(ms).
			/// </summary>
			public double loadTime;
			/// <summary>
			/// プログレス.
			/// </summary>
			public float progress;

			/// <summary>
			/// コンストラクタ.
			/// </summary>
			public RequestLog()
			{
				// The log object is reused for every request and is cleared by UpdateCoroutine
				// only when a request starts its first attempt.
				Clear();
			}

			/// <summary>
			/// クリア.
			/// </summary>
			public void Clear()
			{
				// AddLoadedHistory copies these values into a History entry when a request
				// completes.
				hash			= string.Empty;
				downloadTime	= 0.0;
				decodeTime		= 0.0;
				loadTime		= 0.0;
				progress		= 0;
			}
		}
		
		/// <summary>
		/// プログレスステップ.
		/// 全体ステップの中での刻み方を管理するクラス.
		/// </summary>
		private class ProgressStep
		{
			/// <summary>
			/// 全体ステップ数.
			/// </summary>
			private int allStepNum;

			/// <summary>
			/// 確定プログレス.
			/// </summary>
			private float fixProgress;

			/// <summary>
			/// 現在ステップのプログレス.
			/// </summary>
			private float currentStepProgress;
			
			/// <summary>
			/// 現在のステップ.
			/// </summary>
			private int currentStep;

			/// <summary>
			/// コンストラクタ.
			/// </summary>
			public ProgressStep()
			{
			}

			/// <summary>
			/// セットアップ.
			/// </summary>
			public void Setup(int a_allStepNum)
			{
				// currentStep starts at 1, so the first NextStep fixes progress at 1/allStepNum.
				// For allStepNum 3, successive NextStep calls give about 0.33, 0.67 and 1.0.
				allStepNum			= a_allStepNum;
				fixProgress			= 0;
				currentStepProgress	= 0;
				currentStep			= 1;
			}
			
			/// <summary>
			/// 現在のプログレスを取得.
			/// </summary>
			public float Get()
			{
				// The clamp matters because a request can call NextStep more times than it has
				// steps. A StreamingAssets bundle has 2 steps but calls NextStep three times
				// (after the file stage, after the bundle, and in CompleteRequest), giving 0.5,
				// 1.0 and then 1.5, which is clamped to 1.
				return Mathf.Min(fixProgress + currentStepProgress, 1.0f);
			}

			/// <summary>
			/// 次のステップに進む.
			/// </summary>
			public float NextStep()
			{
				currentStepProgress	= 0;
				// The fixed part is recomputed from the count of finished steps rather than
				// accumulated, and the partial progress of the step just finished is dropped.
				fixProgress			= (float)currentStep / (float)allStepNum;
				currentStep++;

				return Get();
			}
			
			/// <summary>
			/// 現在のステップのプログレスをセット.
			/// </summary>
			public float SetCurrentStepProgress(float progress)
			{
				// Maps 0..1 progress within the current step onto that step's share of the whole.
				// For example, with 4 steps and progress 0.5 this adds 0.125 on top of
				// fixProgress.
				currentStepProgress = 1.0f / allStepNum * progress;
				
				return Get();
			}
		}

		/// <summary>
		/// ロード履歴.
		/// </summary>
		public class History
		{
			/// <summary>
			/// カテゴリー.
			/// </summary>
			public Category category;

			/// <summary>
			/// データパス.
			/// </summary>
			public string dataPath;

			/// <summary>
			/// アセットバンドル内データ名.
			/// </summary>
			public string inDataName;
			
			/// <summary>
			/// ハッシュ値.
			/// </summary>
			public string hash;
			/// <summary>
			/// ダウンロード時間(ms).
			/// </summary>
			public double downloadTime;
			/// <summary>
			/// デコード時間(ms).
			/// </summary>
			public double decodeTime;
			/// <summary>
			/// ロード時間(ms).
			/// </summary>
			public double loadTime;
			
			/// <summary>
			/// コンストラクター.
			/// </summary>
			public History(Category a_category, string a_dataPath, string a_inDataName, string a_hash, double a_downloadTime, double a_decodeTime, double a_loadTime)
			{
				// A snapshot taken from the slot and the shared RequestLog at completion time;
				// later changes to either do not alter it.
				category		= a_category;
				dataPath		= a_dataPath;
				inDataName		= a_inDataName;
				hash			= a_hash;
				downloadTime	= a_downloadTime;
				decodeTime		= a_decodeTime;
				loadTime		= a_loadTime;
			}
		}
		/// <summary>
		/// ロード進捗.
		/// </summary>
		private ProgressStep progressStep = new ProgressStep();

		/// <summary>
		/// ロード時間測定ストップウォッチ.
		/// </summary>
		private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
		
		/// <summary>
		/// リクエストデータ.
		/// </summary>
		private LinkedList<Slot> requestData = new LinkedList<Slot>();
		
		/// <summary>
		/// 現在のリクエスト.
		/// </summary>
		private Slot currentRequest;

		/// <summary>
		/// 現在のリクエストログ.
		/// </summary>
		private RequestLog requestLog = new RequestLog();

		/// <summary>
		/// 常駐ロード済みデータリスト.
		/// </summary>
		private FastDictionary<int, FastDictionary<string, Slot>> residentLoadedDataList = new FastDictionary<int, FastDictionary<string, Slot>>();

		/// <summary>
		/// ロード済みデータリスト.
		/// </summary>
		private FastDictionary<int, FastDictionary<string, Slot>> loadedDataList = new FastDictionary<int, FastDictionary<string, Slot>>();
		
		/// <summary>
		/// 次の場面のロード済みデータリスト.
		/// </summary>
		private FastDictionary<int, FastDictionary<string, Slot>> nextSceneLoadedDataList = new FastDictionary<int, FastDictionary<string, Slot>>();

		/// <summary>
		/// ロード履歴を残しておく最大数.
		/// </summary>
		private const int LoadedHistoryMaxNum = 100;

		/// <summary>
		/// ロード履歴.
		/// </summary>
		private LinkedList<History> loadedHistory = new LinkedList<History>();
		/// <summary>
		/// Returns the live list, at most LoadedHistoryMaxNum entries, oldest first.
		/// AddLoadedHistory drops the oldest entry when a new one goes past the cap.
		/// </summary>
		public LinkedList<History> LoadedHistory
		{
			get
			{
				return loadedHistory;
			}
		}

		/// <summary>
		/// リクエスト数が増えたら真.
		/// リクエスト処理時に利用していないアセットの削除に使用する.
		/// </summary>
		private bool isAddRequest;

		/// <summary>
		/// 常駐ロード済みデータリスト取得.
		/// </summary>
		public List<string> GetResidentList ()
		{
			return GetListCore (residentLoadedDataList);
		}

		/// <summary>
		/// 現在のシーンのロード済みデータリスト取得.
		/// </summary>
		public List<string> GetCurrentList ()
		{
			return GetListCore (loadedDataList);
		}

		/// <summary>
		/// 次のシーンのロード済みデータリスト取得.
		/// </summary>
		public List<string> GetNextList ()
		{
			return GetListCore (nextSceneLoadedDataList);
		}

		/// <summary>
		/// リスト取得.
		/// </summary>
		private List<string> GetListCore (IDictionary<int, FastDictionary<string, Slot>> dic)
		{
			// Each entry is formatted as "key ref : count". The cache level is not included, so a
			// key stored under two levels appears twice.
			var assets = new List<string> ();

			foreach (FastDictionary<string, Slot> list in dic.Values) {
				foreach (var key in list.Keys) {
					assets.Add (key + " ref : " + list [key].referenceCount);
				}
			}

			return assets;
		}

		/// <summary>
		/// エラー通知のストリーム.
		/// </summary>
		private readonly Subject<Unit> errorSubject = new Subject<Unit>();

		/// <summary>
		/// エラー通知.
		/// </summary>
		/// <returns></returns>
		public IObservable<Unit> OnErrorAsObservable()
		{
			// UpdateErrorDialog publishes to this stream each time it shows the download or
			// loading error dialog.
			return errorSubject.AsObservable();
		}

		/// <summary>
		/// 初期化メソッド.
		/// </summary>
		public void Initialize()
		{
			// GamePath is set up first because UpdateCoroutine builds file paths from
			// GamePath.RootDirectory. Requests queued before this call wait until the coroutine
			// starts, and each call starts another coroutine over the same queue.
			GamePath.Initialize();
			StartCoroutine(UpdateCoroutine());
		}

		/// <summary>
		/// データ取得.
		/// </summary>
		public T GetData<T>(string dataPath, string inDataName = null)
			where T : UnityEngine.Object
		{
			// Only reads what AssetReference already holds under MakeKey(dataPath, inDataName);
			// nothing is loaded here. The explicit cast throws if the stored object is not a T.
			return ((T)SingletonBehaviour<AssetReference>.Instance.Get(MakeKey(dataPath, inDataName), false));
		}

		/// <summary>
		/// 常駐したデータ取得.
		/// </summary>
		public T GetDataResident<T>(string dataPath, string inDataName = null)
			where T : UnityEngine.Object
		{
			// Same lookup as GetData but in AssetReference's resident store, which is where
			// Resident requests register their assets.
			return ((T)SingletonBehaviour<AssetReference>.Instance.GetResident(MakeKey(dataPath, inDataName), false));
		}
		
		/// <summary>
		/// ロードリクエスト.
		/// </summary>
		/// <param name="cacheLevel">キャッシュレベル</param>
		/// <param name="category">カテゴリー</param>
		/// <param name="dataPath">データパス.</param>
		/// <param name="inDataName">バンドル内アセット名.</param>
		/// <param name="option">オプション.</param>
		/// <param name="complete">完了時に実行するコールバック.</param>
		/// <param name="type"></param>
		/// <param name="isCheckDuplication">リクエスト済みの重複チェック.</param>
		public void Request(int cacheLevel, Category category, string dataPath,
			string inDataName = null, Option option = 0, Action<Slot> complete = null, Type type = null, bool isCheckDuplication = false)
		{
			// A duplicate must match cacheLevel, dataPath, inDataName and option exactly. It
			// short-circuits only when that slot is flagged for deletion: the flag is cleared so
			// the existing slot is revived, and its original callback is kept while the new one is
			// ignored. A live duplicate falls through, and a second slot is queued.
			if (isCheckDuplication)
			{
				var req = requestData.FirstOrDefault(d => d.cacheLevel == cacheLevel && d.dataPath == dataPath && d.inDataName == inDataName && d.option == option);
				if (req != null && req.isDeleteRequest)
				{
					req.isDeleteRequest = false;
					return;
				}
			}

			var slot = new Slot(cacheLevel, type, category, dataPath, inDataName, option, complete);

			if (!slot.IsOption(Option.FromStreamingAssets))
			{
				// Files from StreamingAssets skip the check against Storage's resource list. Any
				// other path missing from that list is logged and flagged, but still queued.
				if (!Singleton<Storage>.Instance.IsExistResourceList(dataPath))
				{
					// ファイルが存在しない.
					string errorLog = "存在しないファイル" + dataPath + "がリクエストされました。";
					if(inDataName != null ) {
						errorLog += "(inDataName:" + inDataName + ")";
					}
					Debug.LogError(errorLog);
					Singleton<DebugNotify>.Instance.Add(errorLog, DebugNotify.Color.Red);
					// UpdateCoroutine never loads a flagged slot. While it is at the head of the
					// queue, the coroutine only waits a frame each pass, so requests behind it
					// wait until a ClearRequest or ClearAllRequest call removes it.
					slot.isNotExistFile = true;
				}
			}

			// Loading is synchronous by default. Only the Async flag makes the loaders receive
			// true for their asynchronous argument, which is passed as !isSync.
			if (!slot.IsOption(Option.Async))
			{
				slot.isSync = true;
			}

			requestData.AddLast(slot);
			// This tells the coroutine to run AssetReference.ClearUnusedData once before it takes
			// the next head.
			isAddRequest = true;
		}

		/// <summary>
		/// リクエストをクリア.
		/// </summary>
		public void ClearRequest(string dataPath, string inDataName = null, Option option = 0)
		{
			// Only the first matching slot is handled. The break also keeps the foreach from
			// continuing after Remove has changed the list. A slot that is already loading is only
			// flagged, and the coroutine discards it at its next isDeleteRequest check.
			foreach (var request in requestData)
			{
				if (request.dataPath == dataPath && request.inDataName == inDataName && request.option == option)
				{
					if (request.state == State.LoadRequest)
					{
						// ロード前なら削除.
						requestData.Remove(request);
						break;
					}
					else
					{
						request.isDeleteRequest = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// 指定したキャッシュレベルのリクエストを全てキャンセル.
		/// </summary>
		public void ClearRequest(int cacheLevel)
		{
			// The next node is captured before any removal, so removing the current node does not
			// end the walk. Every slot at this level is handled, unlike the path overload, which
			// stops at the first match.
			for (var node = requestData.First; node != null; /* Do Nothing */)
			{
				var next = node.Next;

				var request = node.Value;
				if (request.cacheLevel == cacheLevel)
				{
					if (request.state == State.LoadRequest)
					{
						// ロード前なら削除.
						requestData.Remove(request);
					}
					else
					{
						request.isDeleteRequest = true;
					}
				}

				node = next;
			}
		}

		/// <summary>
		/// されているリクエストを全てキャンセル.
		/// </summary>
		public void ClearAllRequest()
		{
			if (requestData.Count == 0)
			{
				return;
			}

			// The coroutine sets the head to Loading before its first yield, so this keeps the
			// slot the coroutine is still holding. Putting it back, flagged, at the front lets the
			// coroutine's own Remove and isDeleteRequest checks find it; all other slots are
			// dropped without their callbacks.
			Slot running = requestData.First().state == State.Loading ? requestData.First() : null;

			requestData.Clear();

			if (running != null)
			{
				running.isDeleteRequest = true;
				requestData.AddFirst(running);
			}
		}

		/// <summary>
		/// ロード済みデータクリア.
		/// </summary>
		public void ClearLoadedData(int cacheLevel, string dataPath, string inDataName = null)
		{
			// Only the current-scene tier is searched, and one reference is released. The entry is
			// removed only when its count reaches zero.
			if (!loadedDataList.ContainsKey(cacheLevel))
			{
				return;
			}

			var cacheLevelDatas = loadedDataList[cacheLevel];
			
			string key = MakeKey(dataPath, inDataName);

			if (cacheLevelDatas.ContainsKey(key))
			{
				DeleteLoadedData(cacheLevelDatas, cacheLevelDatas[key]);
			}
		}

		/// <summary>
		/// ロード済みデータをクリア.
		/// </summary>
		public void ClearLoadedData(int cacheLevel)
		{
			if (!loadedDataList.ContainsKey(cacheLevel))
			{
				return;
			}

			var cacheLevelDatas = loadedDataList[cacheLevel];

			// The keys are copied and each count is read before releasing, because
			// DeleteLoadedData removes a key once it reaches zero. For example, a count of 3 leads
			// to three single releases, and the third removes the entry. The inner dictionary for
			// the level stays, now empty.
			var keys = cacheLevelDatas.Keys.ToList();

			foreach (var key in keys)
			{
				var data = cacheLevelDatas[key];
				var refNum = data.referenceCount;

				for (int i = 0; i < refNum; ++i)
				{
					DeleteLoadedData(cacheLevelDatas, cacheLevelDatas[key]);
				}
			}
		}

		/// <summary>
		/// 常駐したロード済みデータを指定したものだけクリア.
		/// </summary>
		public void ClearLoadedDataResident(string dataPath, string inDataName = null)
		{
			// Resident data is searched only under int.MinValue (CacheLevel.System). Resident
			// loads requested with any other cache level are not reached by this method.
			if (!residentLoadedDataList.ContainsKey(int.MinValue))
			{
				return;
			}
			
			var residentSystemDatas = residentLoadedDataList[int.MinValue];

			string key = MakeKey(dataPath, inDataName);

			if (residentSystemDatas.ContainsKey(key))
			{
				DeleteLoadedData(residentSystemDatas, residentSystemDatas[key], true);
			}
		}
		
		/// <summary>
		/// 指定データがリクエスト済みか.
		/// </summary>
		public bool IsExistRequest(string dataPath, string inDataName = null, Option option = 0)
		{
			// The cache level is ignored, and slots flagged for deletion do not count as
			// requested.
			if (requestData.Count <= 0)
			{
				return false;
			}

			for (var node = requestData.First; node != null; node = node.Next)
			{
				var value = node.Value;

				if (value.dataPath == dataPath && value.inDataName == inDataName && value.option == option)
				{
					if (!value.isDeleteRequest)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 指定データがロード済みか.
		/// </summary>
		public bool IsExistLoadedData(int cacheLevel, string dataPath, string inDataName = null)
		{
			return IsExistLoadedDataCommon(loadedDataList, cacheLevel, dataPath, inDataName);
		}

		/// <summary>
		/// 常駐データからロード済みかを探す.
		/// </summary>
		public bool IsExistResidentLoadedData(string dataPath, string inDataName = null)
		{
			return IsExistLoadedDataCommon(residentLoadedDataList, int.MinValue, dataPath, inDataName);
		}
		
		/// <summary>
		/// 次のシーンからロード済みかを探す.
		/// </summary>
		public bool IsExistNextSceneLoadedData(int cacheLevel, string dataPath, string inDataName = null)
		{
			return IsExistLoadedDataCommon(nextSceneLoadedDataList, cacheLevel, dataPath, inDataName);
		}
		
		/// <summary>
		/// ロード済みかをチェックする.
		/// </summary>
		private bool IsExistLoadedDataCommon(IDictionary<int, FastDictionary<string, Slot>> dic, int cacheLevel, string dataPath, string inDataName = null)
		{
			if (!dic.ContainsKey(cacheLevel))
			{
				return false;
			}

			var cacheLevelDatas = dic[cacheLevel];

			string key = MakeKey(dataPath, inDataName);

			// An entry whose count has dropped to zero or below reads as not loaded.
			return cacheLevelDatas.ContainsKey(key) && cacheLevelDatas[key].referenceCount > 0;
		}

		/// <summary>
		/// リクエスト数取得.
		/// </summary>
		public int GetRequestListNum()
		{
			return requestData.Count;
		}

		/// <summary>
		/// リクエスト中のアセット名一覧取得.
		/// </summary>
		public IEnumerable<string> GetRequestedAssetNames()
		{
			// Each name is formatted "dataPath:inDataName"; when inDataName is null, nothing
			// follows the colon.
			return requestData.Select(x => x.dataPath + ":" + x.inDataName);
		}

		/// <summary>
		/// 現在のリクエスト取得.
		/// </summary>
		public Slot GetCurrentRequest()
		{
			if (GetRequestListNum() > 0)
			{
				// Returns a fresh copy of the head with no callback, State.None and a count of 0,
				// so changes to it do not reach the queue. The head may still be waiting rather
				// than loading.
				var c = requestData.First();

				var slot = new Slot(c.cacheLevel, c.type, c.category,
					c.dataPath, c.inDataName, c.option);

				return slot;
			}

			return null;
		}

		/// <summary>
		/// リクエスト取得.
		/// DLインジケーター
		/// </summary>
		/// <returns>リクエスト一覧.</returns>
		public List<Slot> GetRequestListAddDLIndicator()
		{
			List<Slot> result = new List<Slot>();

			foreach (var c in requestData)
			{
				// Only slots flagged AddDLIndicator whose dataPath Storage does not yet report as
				// downloaded are listed, each as a detached copy like in GetCurrentRequest.
				if (c.IsOption(Option.AddDLIndicator) && !Singleton<Storage>.Instance.IsDownloaded(c.dataPath))
				{
					var slot = new Slot(c.cacheLevel, c.type, c.category,
						c.dataPath, c.inDataName, c.option);

					result.Add(slot);
				}
			}

			return result;
		}

		/// <summary>
		/// ロード済み数を取得する(キャッシュレベル毎に管理).
		/// </summary>
		public int GetLoadedListNum(int cacheLevel)
		{
			// Counts distinct keys at the level, not references. An entry loaded three times
			// counts once.
			return loadedDataList.ContainsKey(cacheLevel) ? loadedDataList[cacheLevel].Count : 0;
		}

		/// <summary>
		/// ロード済み(常駐データ)数を取得する(キャッシュレベル毎に管理).
		/// </summary>
		public int GetResidentLoadedListNum(int cacheLevel)
		{
			return residentLoadedDataList.ContainsKey(cacheLevel) ? residentLoadedDataList[cacheLevel].Count : 0;
		}
		
		/// <summary>
		/// 次のシーン向けにロードしたデータ数を取得する(キャッシュレベル毎に管理).
		/// </summary>
		public int GetNextSceneLoadedDataList(int cacheLevel)
		{
			return nextSceneLoadedDataList.ContainsKey(cacheLevel) ? nextSceneLoadedDataList[cacheLevel].Count : 0;
		}
		
		/// <summary>
		/// 全てのロード済み数を取得する.
		/// </summary>
		public int GetLoadedNum()
		{
			int num = loadedDataList.Values.Sum(r => r.Count);
			int residentNum = residentLoadedDataList.Values.Sum(r => r.Count);
			int nextSceneNum = nextSceneLoadedDataList.Values.Sum(r => r.Count);
			
			return num + residentNum + nextSceneNum;
		}

		/// <summary>
		/// 全てのロード済みファイル数を取得する.
		/// </summary>
		public int GetLoadedFileNum()
		{
			int num = GetLoadedFileNum(loadedDataList);
			int residentNum = GetLoadedFileNum(residentLoadedDataList);
			int nextSceneNum = GetLoadedFileNum(nextSceneLoadedDataList);

			return num + residentNum + nextSceneNum;
		}
		
		/// <summary>
		/// ロード済みデータ内のファイル数を取得する.
		/// </summary>
		private static int GetLoadedFileNum(FastDictionary<int, FastDictionary<string, Slot>> dictionary)
		{
			// Counts only sub-asset names kept in each slot's files list, not the main assets. The
			// cast is there to reach the Values of each inner dictionary.
			return dictionary.Values.Sum(x => ((IDictionary<string, Slot>)x).Values.Sum(y => y.files.Count));
		}

		/// <summary>
		/// 現在のリクエストのプログレス取得.
		/// </summary>
		/// <returns></returns>
		public float GetCurrentRequestProgress()
		{
			// This is the value UpdateCoroutine last wrote for the slot it is processing, or for
			// the one it most recently finished.
			return requestLog.progress;
		}

		/// <summary>
		/// プログレスの取得.
		/// </summary>
		/// <remarks>
		/// 指定のdataPathがロード済みならば、1fを返す。
		/// それ以外は現在進んでいるリクエストのデータなら、プログレスを返す。
		/// ⇒現在進んでいるのが無ければ、1fで完了になる。
		/// ⇒未ロードならば、0fで未達になる。
		/// </remarks>
		public float GetRequestProgress(int cacheLevel, string dataPath, string inDataName, Option option = 0)
		{
			// The result is 1 if the data is in the current-scene tier, or if the queue is empty,
			// even if the data was never requested. It is the live progress if the data matches
			// the head of the queue, and 0 if it is still waiting behind another request.
			float progress = 0;

			if (IsExistLoadedData(cacheLevel, dataPath, inDataName))
			{
				progress = 1f;
			}
			else
			{
				var request = GetCurrentRequest();
				if (request == null)
				{
					return 1f;
				}

				if (request.cacheLevel == cacheLevel && request.dataPath == dataPath &&
				    request.inDataName == inDataName && request.option == option)
				{
					progress = GetCurrentRequestProgress();
				}
			}

			return progress;
		}

		/// <summary>
		/// リクエストが終了するまで待つ.
		/// </summary>
		public IEnumerator IsFinishLoading()
		{
			// The do-while always waits at least one frame. It ends once the queue is empty,
			// whether requests completed, failed or were cleared.
			do
			{
				yield return null;
			}
			while (GetRequestListNum() != 0);
		}

		/// <summary>
		/// Gives the lookup key used by AssetReference and the tier dictionaries. For example,
		/// ("ui/a.bundle", "icon") gives "ui/a.bundle/icon", and a null inDataName gives
		/// "ui/a.bundle". Sub-assets use inDataName + "." + name, such as
		/// "ui/a.bundle/icon.frame1".
		/// </summary>
		public static string MakeKey(string dataPath, string inDataName = null)
		{
			return inDataName == null ? dataPath : dataPath + "/" + inDataName;
		}

		/// <summary>
		/// 次のシーンのアセットを破棄する.
		/// </summary>
		public void DeleteNextSceneAsset()
		{
			DeleteLoadedDataList(nextSceneLoadedDataList);
		}

		/// <summary>
		/// 次のシーンでロードしたデータを確定.
		/// </summary>
		/// <remarks>
		/// 今のシーンで利用しているデータを破棄して、
		/// 次のシーンで読み込んだデータを現在のロードデータに確定させる.
		/// </remarks>
		public void Resolve()
		{
			// The current tier is fully released first. Each next-scene level's inner dictionary
			// is then moved across whole, so its entries keep their counts and are not released.
			// Emptying the next-scene tier afterwards leaves each entry in one tier only.
			DeleteLoadedDataList(loadedDataList);

			foreach (var data in nextSceneLoadedDataList)
			{
				loadedDataList[data.Key] = data.Value;
			}
			nextSceneLoadedDataList.Clear();
		}

		#region Private Methods

		/// <summary>
		/// データを破棄.
		/// </summary>
		/// <param name="dataList">データリスト.</param>
		/// <param name="data">対象データ.</param>
		/// <param name="isResident">常駐データか.</param>
		/// <param name="subReferenceCount">減算する参照カウント数.</param>
		private void DeleteLoadedData(IDictionary<string, Slot> dataList, Slot data, bool isResident = false, int subReferenceCount = 1)
		{
			// subReferenceCount is taken from both the slot and AssetReference, in its resident or
			// normal store according to isResident. Only bundle-only slots (inDataName null) also
			// release the bundle, because requests for an asset inside a bundle drop their bundle
			// reference in UpdateCoroutine right after the asset is extracted.
			data.referenceCount -= subReferenceCount;

			string key = MakeKey(data.dataPath, data.inDataName);

			if (isResident)
			{
				SingletonBehaviour<AssetReference>.Instance.RemoveResident(key, subReferenceCount);
			}
			else
			{
				SingletonBehaviour<AssetReference>.Instance.Remove(key, subReferenceCount);
			}

			if (data.category == Category.AssetBundle && data.inDataName == null)
			{
				// バンドル自体も破棄.
				SingletonBehaviour<AssetBundleReference>.Instance.Remove(data.dataPath, subReferenceCount);
			}

			// At zero, each sub-asset key is released once, matching the single Add that
			// CompleteRequest made for it. A file whose name equals inDataName is skipped.
			if (data.referenceCount == 0)
			{
				// 破棄する.
				if (data.files.Count > 0)
				{
					foreach (var file in data.files)
					{
						if (file != data.inDataName)
						{
							string fileKey = MakeKey(data.dataPath, data.inDataName + "." + file);
							if (isResident)
							{
								SingletonBehaviour<AssetReference>.Instance.RemoveResident(fileKey, 1);
							}
							else
							{
								SingletonBehaviour<AssetReference>.Instance.Remove(fileKey, 1);
							}
						}
					}
				}

				// The entry leaves the tier dictionary only at zero. A partial release keeps it
				// with a lower count.
				dataList.Remove(key);
			}

			// Clearing the flag lets a slot that was marked during loading be counted as a normal
			// entry again.
			data.isDeleteRequest = false;
		}
		
		/// <summary>
		/// データを破棄.
		/// </summary>
		/// <param name="list">リスト.</param>
		private void DeleteLoadedDataList(IDictionary<int, FastDictionary<string, Slot>> list)
		{
			// ロード済みデータ削除.
			var keys = new List<int>(list.Keys);
			// The keys are copied before the loop. Nothing is removed from the outer dictionary
			// until list.Clear, so list.Keys.Count stays equal to keys.Count. Each entry is
			// released by its whole count, so it reaches zero and is removed.
			for (int i = 0; i < list.Keys.Count; ++i)
			{
				var cacheLevelDatas = list[keys[i]];

				List<string> loadedDataKeys = new List<string>(cacheLevelDatas.Keys);

				for (int j = 0; j < loadedDataKeys.Count; ++j)
				{
					var data = cacheLevelDatas[loadedDataKeys[j]];

					DeleteLoadedData(cacheLevelDatas, data, false, data.referenceCount);
				}
			}

			list.Clear();

			// Once every count is released, both reference holders are asked to drop what is no
			// longer used.
			SingletonBehaviour<AssetBundleReference>.Instance.ClearUnusedData();
			SingletonBehaviour<AssetReference>.Instance.ClearReference();
		}

		/// <summary>
		/// リクエストのステップ回数.
		/// </summary>
		private int GetRequestStepNum(Slot request)
		{
			// Counts the NextStep calls a request makes. A downloaded bundle with AllSubAssets
			// counts 1+2+1 = 4; a StreamingAssets bundle counts 2; an OnlyGetServer download
			// counts 1.
			int num = 0;

			// [1]ファイルの存在チェック
			if (!request.IsOption(Option.FromStreamingAssets))
			{
				++num;
			}

			if (request.IsOption(Option.OnlyGetServer))
			{
				// サーバーからファイルを取得して終了.
				return num;
			}

			// [2]読み込みファイルの準備.
			num += 2;

			if (request.IsOption(Option.AllSubAssets))
			{
				// [3]全てのSubAssetを読み込み.
				num += 1;
			}

			return num;
		}

		/// <summary>
		/// リトライリクエスト.
		/// </summary>
		private void RetryRequest()
		{
			// Only the counter changes. The slot stays at the head, so the coroutine's continue
			// restarts the whole load for it, with the stopwatch left running.
			currentRequest.retryCount++;
		}

		/// <summary>
		/// タイムアウトするまでの秒数を取得.
		/// </summary>
		private float GetTimeoutSecond()
		{
			// Once the master cache is initialized, the timeout comes from the "loading_timeout"
			// constant, and float.Parse throws if it is not numeric. Before that, 30 seconds is
			// used.
			if (Singleton<MasterCacher>.Instance.Initialized)
			{
				return float.Parse(MasterUtil.GetConstantValue("loading_timeout"));
			}
			return 30.0f;
		}

		/// <summary>
		/// 最低リトライ数を取得.
		/// </summary>
		private int GetMinimumRetryNum()
		{
			if (Singleton<MasterCacher>.Instance.Initialized)
			{
				// Like the timeout, this comes from "minimum_retry_num" once master data is
				// available, and defaults to 10 before that.
				return int.Parse(MasterUtil.GetConstantValue("minimum_retry_num"));
			}
			return 10;
		}

		/// <summary>
		/// タイムアウトしたか.
		/// </summary>
		public bool IsTimeout()
		{
			// Both limits must be reached. The stopwatch runs from the first attempt and is not
			// reset on retries. With the defaults, 12 retries in 20 s is false and 10 retries at
			// 31 s is true. This reads currentRequest, which is null until the coroutine has taken
			// its first request.
			return ((double)stopwatch.ElapsedMilliseconds / 1000) >= GetTimeoutSecond() &&
			       (currentRequest.retryCount >= GetMinimumRetryNum());
		}

		/// <summary>
		/// 再試行.
		/// </summary>
		private IEnumerator UpdateRetry(string labelTitle, string labelMessage, string errorDetails)
		{
			// The failure is logged only on the first attempt, so repeated retries do not flood
			// the log.
			if (currentRequest.retryCount == 0)
			{
				UnityEngine.Debug.LogWarning(errorDetails);
			}

			// Before the timeout, the request is simply retried after a one-second pause. Once
			// both limits are reached, the error dialog runs instead, and the counter is still
			// bumped afterwards on the slot that dialog has flagged for deletion.
			if (IsTimeout())
			{
				yield return UpdateErrorDialog(labelTitle, labelMessage, errorDetails);
			}
			else
			{
				yield return YieldCache.WaitForSeconds(1.0f);
			}

			RetryRequest();
		}

		/// <summary>
		/// エラーダイアログを表示.
		/// </summary>
		private IEnumerator UpdateErrorDialog(string labelTitle, string labelMessage, string errorDetails)
		{
			string errorDetailsMessage = string.Empty;

			// DialogManagerのインスタンスが存在しない場合はエラーログを出し、例外を回避し切断画面に戻す.
			if (DialogManager.Instance == null) {
				Debug.LogError ("Required resources not loaded in the DialogManager." + errorDetailsMessage);
				Sequence.Instance.SoftReset ();
			} else {
				// Input is masked and the current loading mask is saved before it is cleared. The
				// same mask is restored after the dialog closes, so the loading screen comes back
				// as it was. The dialog's OK button runs SoftReset.
				SharedInteractableMask.MaskOn(InteractableMask.ErrorResponse);
				ScreenMask isTransitionLoading = ObjectScreenMask.GetMask();
				ObjectScreenMask.LoadingObjecClear();

				ConfirmationDialog dialog = DialogManager.CreateOkDialog(labelTitle, labelMessage, "Label_Error_BackToAuth",
					Sequence.Instance.SoftReset, isEnableLocalize: true, interactableMask: InteractableMask.ErrorDialog);
				dialog.AddTextAreaDetailInfo (errorDetailsMessage);

				// エラーダイアログ表示中はバックキーを受け付けない
				BackKeyEvent.AsInterface().RedirectToOkayButton(dialog);

				// Subscribers to OnErrorAsObservable are told while the dialog is showing, before
				// the wait begins.
				errorSubject.OnNext(Unit.Default);

				do
				{
					yield return null;
				}
				while (!dialog.IsFinish);

				SharedInteractableMask.MaskOff(InteractableMask.ErrorResponse);
				ObjectScreenMask.LoadingObjectOn(isTransitionLoading);
			}
			// ClearAllRequest keeps only the loading head, flagged for deletion, so the coroutine
			// discards it on its next pass instead of resuming it.
			ClearAllRequest();
			UnityEngine.Debug.LogWarning("ALM SoftReset : " + errorDetails);
		}

		/// <summary>
		/// ファイルのロードを常時失敗させるか（デバッグ用）.
		/// 
		/// ※true を返している間は絶対先に進めない.
		/// </summary>
		private bool IsDebugFileLoadingAlwaysFails()
		{
			// Always returns false, so every branch that tests it fires only on a real loader
			// error.
			return false;
		}

		/// <summary>
		/// Runs forever on the manager's GameObject. Each pass it takes the head of requestData and
		/// tries the asset cache, then the bundle cache, then a download or file read, then asset
		/// extraction. Every branch ends with CompleteRequest, a removal, a retry or the error
		/// dialog, and then continues from the top. A slot stays at the head until one of those
		/// removes it.
		/// </summary>
		private IEnumerator UpdateCoroutine()
		{
			while (true)
			{
				if (requestData.Count == 0)
				{
					// With nothing queued, the coroutine waits one frame and checks again.
					yield return null;
					continue;
				}

				if (isAddRequest)
				{
					// リクエスト済みの可能性が出てきたから先にチェック.
					SingletonBehaviour<AssetReference>.Instance.ClearUnusedData();
					isAddRequest = false;
				}

				// リクエストを１つ処理.
				currentRequest = requestData.First();

				// Deleted slots are removed without yielding, so several can be discarded in the
				// same frame.
				if (currentRequest.isDeleteRequest)
				{
					requestData.Remove(currentRequest);
					continue;
				}

				if (currentRequest.isNotExistFile)
				{
					yield return null;
					continue;
				}

				// ロード開始.
				currentRequest.state = State.Loading;

				// Timing and the log reset only on a first attempt. This is what lets IsTimeout
				// measure across all retries of one request.
				if (currentRequest.retryCount == 0)
				{
					stopwatch.Reset();
					stopwatch.Start();

					requestLog.Clear();
				}
				
				// The step count is recomputed on every attempt, so progress starts again from 0
				// after a retry.
				progressStep.Setup(GetRequestStepNum(currentRequest));

				// 全て読み込む場合はキャッシュを参照しない.
				UnityEngine.Object asset = null;
				// AllRead skips the cache so LoadAll always runs. Otherwise a cache hit completes
				// at once and adds another reference to the existing entry.
				if (!currentRequest.IsOption(Option.AllRead))
				{
					asset = currentRequest.IsOption(Option.Resident) ?
						SingletonBehaviour<AssetReference>.Instance.GetResident(MakeKey(currentRequest.dataPath, currentRequest.inDataName), true) :
						SingletonBehaviour<AssetReference>.Instance.Get(MakeKey(currentRequest.dataPath, currentRequest.inDataName), true);
				}

				if (asset != null)
				{
					if (currentRequest.isDeleteRequest)
					{
						requestData.Remove(currentRequest);
						continue;
					}

					CompleteRequest(currentRequest, asset);
					continue;
				}

				if (currentRequest.category == Category.AssetBundle)
				{
					// If the bundle is already held, the download and file stages are skipped and
					// processing goes straight to the asset stage.
					AssetBundle assetBundle = SingletonBehaviour<AssetBundleReference>.Instance.Get(currentRequest.dataPath, true);

					if (assetBundle != null)
					{
						if (currentRequest.isDeleteRequest)
						{
							requestData.Remove(currentRequest);
							continue;
						}
					}
					else
					{
						if (!currentRequest.IsOption(Option.FromStreamingAssets))
						{
							// ダウンロード.
							Downloader downloader = currentRequest.IsOption(Option.ReadFromShareFolder)
								? new ShareDownloader(currentRequest.dataPath)
								: new Downloader(currentRequest.dataPath);

							// LoadExecution runs only when LoadPreparation returns true. Otherwise
							// the download stage is skipped and the file in storage is used.
							bool isNextDownloader = downloader.LoadPreparation();
							if (isNextDownloader)
							{
								yield return downloader.LoadExecution((prg) =>
								{
									requestLog.progress = progressStep.SetCurrentStepProgress(prg);
								}, GetTimeoutSecond(), GetMinimumRetryNum());

								// A download failure goes straight to the error dialog with no
								// retries. The continue then finds the head flagged by
								// ClearAllRequest and removes it.
								if (downloader.isTimeout || !string.IsNullOrEmpty(downloader.errorMessage) ||
									IsDebugFileLoadingAlwaysFails())
								{
									yield return UpdateErrorDialog("Label_Error_DL_Title", "Label_Error_DL_Message", downloader.errorMessage);
									continue;
								}
							}

							if (currentRequest.IsOption(Option.OnlyGetServer))
							{
								// Server-only requests run their callback and leave the queue.
								// They are never registered in a tier, get no history entry, and
								// CompleteRequest does not run for them.
								currentRequest.CompleteExecution();
								requestData.Remove(currentRequest);
								continue;
							}

							if (currentRequest.isDeleteRequest)
							{
								requestData.Remove(currentRequest);
								continue;
							}

							// These download figures are recorded only for downloaded files;
							// StreamingAssets loads keep the cleared values.
							requestLog.hash = downloader.hash;
							requestLog.downloadTime = downloader.downloadTime;
							requestLog.decodeTime = downloader.decodeTime;
						}

						requestLog.progress = progressStep.NextStep();

						// ファイルパス.
						string path;
						if (!currentRequest.IsOption(Option.FromStreamingAssets))
						{
							// Downloaded files live under GamePath.RootDirectory at the location
							// Storage maps dataPath to. StreamingAssets files are addressed by
							// dataPath directly.
							path = GamePath.RootDirectory + Path.DirectorySeparatorChar + Singleton<Storage>.Instance.Get(currentRequest.dataPath);
						}
						else
						{
							path = UnityEngine.Application.streamingAssetsPath + Path.DirectorySeparatorChar + currentRequest.dataPath;
						}

						{
							FileLoader fileLoaderAssetBundle;
							if (currentRequest.IsOption(Option.FromStreamingAssets))
							{
								// StreamingAssets files are first read into memory with
								// WWWFileLoader, and the bundle is then built from those bytes.
								// Other files are opened by path.
								FileLoader fileLoaderWWW = new WWWFileLoader(path);

								while (true)
								{
									requestLog.progress = progressStep.SetCurrentStepProgress(fileLoaderWWW.Progress());

									if (fileLoaderWWW.IsDone())
									{
										break;
									}

									yield return null;
								}

								if (fileLoaderWWW.IsError() || IsDebugFileLoadingAlwaysFails())
								{
									string errorMessage = string.Format("Faild WWW Load AssetBundle! AssetBundle:{0} Retry:{1}",
										currentRequest.dataPath, currentRequest.retryCount.ToString());

									yield return UpdateRetry("Label_Error_Loading_Title", "Label_Error_Loading_Message", errorMessage);
									continue;
								}
								fileLoaderAssetBundle = new AssetBundleFileLoader(fileLoaderWWW.GetData(), !currentRequest.isSync);
							}
							else
							{
								fileLoaderAssetBundle = new AssetBundleFileLoader(path, !currentRequest.isSync);
							}

							while (true)
							{
								if (fileLoaderAssetBundle.IsDone())
								{
									break;
								}
								yield return null;
							}

							if (fileLoaderAssetBundle.IsError() || IsDebugFileLoadingAlwaysFails())
							{
								// This branch only applies when the bundle actually loaded. Adding
								// it and then removing the single reference hands it to
								// AssetBundleReference so it can be released.
								if (!fileLoaderAssetBundle.IsError() && IsDebugFileLoadingAlwaysFails())
								{
									// このケースはロードには不要なため、unloadのみすればいい.
									SingletonBehaviour<AssetBundleReference>.Instance.Add(
										currentRequest.dataPath, fileLoaderAssetBundle.GetAssetBundle());
									SingletonBehaviour<AssetBundleReference>.Instance.Remove(
										fileLoaderAssetBundle.GetAssetBundle(), 1);
								}

								string errorMessage = string.Format("Faild Load AssetBundle! AssetBundle:{0} Retry:{1}",
									currentRequest.dataPath, currentRequest.retryCount.ToString());
								yield return UpdateRetry("Label_Error_Loading_Title", "Label_Error_Loading_Message", errorMessage);
								continue;
							}

							if (currentRequest.isDeleteRequest)
							{
								// A request canceled while its bundle was loading still registers
								// and releases the bundle, so the bundle can be released rather
								// than dropped unreferenced.
								SingletonBehaviour<AssetBundleReference>.Instance.Add(
									currentRequest.dataPath, fileLoaderAssetBundle.GetAssetBundle());
								SingletonBehaviour<AssetBundleReference>.Instance.Remove(
									fileLoaderAssetBundle.GetAssetBundle(), 1);

								requestData.Remove(currentRequest);
								continue;
							}

							// アセットバンドル.
							assetBundle = fileLoaderAssetBundle.GetAssetBundle();
						}
					}

					// This step is reached both from a bundle cache hit and from a fresh load.
					requestLog.progress = progressStep.NextStep();

					// Each request takes one bundle reference here. A bundle-only request keeps it
					// until DeleteLoadedData. An asset request gives it back right after
					// extraction.
					SingletonBehaviour<AssetBundleReference>.Instance.Add(currentRequest.dataPath, assetBundle);

					if (currentRequest.inDataName == null)
					{
						CompleteRequest(currentRequest, null);
						continue;
					}

					// アセットバンドルからファイルを取得.
					FileLoader fileLoaderAsset;

					// AllSubAssets loads the named asset together with its sub-assets. Otherwise
					// only the named asset is loaded, filtered by the slot's type.
					if (currentRequest.IsOption(Option.AllSubAssets))
					{
						// 全てのアセットを取得(SubAssetsを使用する).
						fileLoaderAsset = new AssetBundleAssetWithSubAssetsFileLoader(assetBundle, 
							currentRequest.inDataName, !currentRequest.isSync);
					}
					else
					{
						// アセットバンドル内の指定のアセットをロード.
						fileLoaderAsset = new AssetBundleAssetFileLoader(assetBundle,
							currentRequest.inDataName, !currentRequest.isSync, currentRequest.type);
					}

					while (true)
					{
						requestLog.progress = progressStep.SetCurrentStepProgress(fileLoaderAsset.Progress());

						if (fileLoaderAsset.IsDone())
						{
							break;
						}

						yield return null;
					}

					if (fileLoaderAsset.IsError() || IsDebugFileLoadingAlwaysFails())
					{
						string errorMessage = string.Format("Faild Load AssetBundle in File! AssetBundle:{0} inFile:{1}  Retry:{2}",
							currentRequest.dataPath, currentRequest.inDataName, currentRequest.retryCount.ToString());
						yield return UpdateRetry("Label_Error_Loading_Title", "Label_Error_Loading_Message", errorMessage);
						continue;
					}

					if (currentRequest.isDeleteRequest)
					{
						// Assets loaded for a canceled request are unloaded. Resources.UnloadAsset
						// is not applied to a GameObject, which it does not accept, and the bundle
						// reference taken above is returned.
						if (currentRequest.IsOption(Option.AllSubAssets))
						{
							foreach (var a in fileLoaderAsset.GetAllAssets())
							{
								Resources.UnloadAsset(a);
							}
						}
						else
						{
							if (fileLoaderAsset.GetAsset().GetType() != typeof(GameObject) )
							{
								Resources.UnloadAsset(fileLoaderAsset.GetAsset());
							}
						}
						
						SingletonBehaviour<AssetBundleReference>.Instance.Remove(assetBundle, 1);
						requestData.Remove(currentRequest);
						continue;
					}
					
					asset = fileLoaderAsset.GetAsset();
					
					UnityEngine.Object[] assetsList = null;
					
					if (currentRequest.IsOption(Option.AllSubAssets))
					{
						assetsList = fileLoaderAsset.GetAllAssets();
					}

					// The asset has been extracted, so this request's bundle reference is released
					// and the asset alone is registered by CompleteRequest.
					SingletonBehaviour<AssetBundleReference>.Instance.Remove(assetBundle, 1);

					CompleteRequest(currentRequest, asset, assetsList);
					continue;
				}
				else if (currentRequest.category == Category.Resource)
				{
					if (currentRequest.IsOption(Option.AllRead))
					{
						// LoadAll returns everything under the path. If nothing is found, the
						// request is logged and dropped, and its callback never runs.
						var assets = Resources.LoadAll(currentRequest.dataPath);
						if (assets == null || assets.Length == 0)
						{
							Debug.LogErrorFormat("Faild AllLoad Resources! Resources:{0}", currentRequest.dataPath);
							requestData.Remove(currentRequest);
							continue;
						}

						CompleteRequest(currentRequest, null, assets);
						continue;
					}
					else
					{
						var request = Resources.LoadAsync(currentRequest.dataPath);

						yield return request.isDone;

						// A missing Resources asset is logged and the request dropped without its
						// callback, just like an empty LoadAll.
						if (request.asset == null)
						{
							Debug.LogErrorFormat("Faild Load Resources! Resources:{0}", currentRequest.dataPath);
							requestData.Remove(currentRequest);
							continue;
						}

						if (currentRequest.isDeleteRequest)
						{
							// A canceled Resources load unloads the asset it produced instead of
							// registering it.
							Resources.UnloadAsset(request.asset);
							requestData.Remove(currentRequest);
							continue;
						}

						asset = request.asset;
					}

					CompleteRequest(currentRequest, asset);
					continue;
				}

				// A category outside Resource and AssetBundle only waits a frame, and the same
				// head is taken again on the next pass.
				yield return null;
			}
		}
		
		/// <summary>
		/// リクエスト完了処理.
		/// </summary>
		private void CompleteRequest(Slot request, UnityEngine.Object asset, UnityEngine.Object[] assetList = null)
		{
			// Stopping here makes loadTime cover every attempt since the first start, including
			// any download.
			request.state = State.Loaded;

			// ロード時間(ms).
			stopwatch.Stop();
			requestLog.loadTime = stopwatch.Elapsed.TotalMilliseconds;

			// The slot leaves the queue before registration, so the callback sees a queue without
			// it.
			requestData.Remove(request);

			string key = MakeKey(request.dataPath, request.inDataName);

			if (asset != null)
			{
				AddAssetReference(key, asset, request.IsOption(Option.Resident));
			}

			if (assetList != null)
			{
				foreach (var assets in assetList)
				{
					// まったく同じ名かをチェック（１つはfileLoader.GetAsset()が登録しているので）
					if (asset == null || asset.name != assets.name)
					{
						string fileKey = MakeKey(request.dataPath, request.inDataName + "." + assets.name);

						request.files.Add(assets.name);
						AddAssetReference(fileKey, assets, request.IsOption(Option.Resident));
					}
				}
			}

			IDictionary<int, FastDictionary<string, Slot>> loadedDataList;
			// Resident takes precedence when both Resident and NextScene are set. Otherwise the
			// slot goes to the next-scene tier or the current one.
			if (request.IsOption(Option.Resident))
			{
				loadedDataList = residentLoadedDataList;
			}
			else if (request.IsOption(Option.NextScene))
			{
				loadedDataList = nextSceneLoadedDataList;
			}
			else
			{
				loadedDataList = this.loadedDataList;
			}

			FastDictionary<string, Slot> cacheLevelDatas;
			
			if (loadedDataList.ContainsKey(request.cacheLevel))
			{
				cacheLevelDatas = loadedDataList[request.cacheLevel];
			}
			else
			{
				cacheLevelDatas = new FastDictionary<string, Slot>();
				loadedDataList[request.cacheLevel] = cacheLevelDatas;
			}

			// For a repeat key, the stored slot's count goes up and the new slot is not stored;
			// its files list is discarded. For example, two requests for the same key leave one
			// entry with count 2 while AssetReference received two Adds. The new slot's callback
			// still runs below.
			if (cacheLevelDatas.ContainsKey(key))
			{
				cacheLevelDatas[key].referenceCount++;
			}
			else
			{
				cacheLevelDatas[key] = request;
				request.referenceCount++;
			}

			// The callback runs after registration, so GetData and the IsExist checks already see
			// the data inside it.
			request.CompleteExecution();

			// This final step brings progress to 1, after the earlier steps or with the clamp.
			requestLog.progress = progressStep.NextStep();

			AddLoadedHistory(request);
		}

		/// <summary>
		/// アセットの参照を追加.
		/// </summary>
		private void AddAssetReference(string key, UnityEngine.Object asset, bool isResident)
		{
			if (isResident)
			{
				SingletonBehaviour<AssetReference>.Instance.AddResident(key, asset);
			}
			else
			{
				SingletonBehaviour<AssetReference>.Instance.Add(key, asset);
			}
		}
		
		/// <summary>
		/// ログを記録.
		/// </summary>
		private void AddLoadedHistory(Slot request)
		{
			// Timings come from the shared RequestLog. A cache hit therefore records a cleared
			// hash and zero download and decode times.
			loadedHistory.AddLast(new History(
				request.category, request.dataPath, request.inDataName,
				requestLog.hash, requestLog.downloadTime, requestLog.decodeTime, requestLog.loadTime)
			);

			if (loadedHistory.Count > LoadedHistoryMaxNum)
			{
				loadedHistory.RemoveFirst();
			}
		}

		/// <summary>
		/// ログを出力.
		/// </summary>
		[System.Diagnostics.Conditional("ENABLE_ASYNCLOADING_TRACE")]
		private void Trace(string text)
		{
			// Compiled in only when ENABLE_ASYNCLOADING_TRACE is defined; otherwise calls to Trace
			// are removed entirely.
			Debug.Log("[AsyncLoadingManager]" + text);
		}
		#endregion
	}
}
