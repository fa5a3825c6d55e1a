/*
 * Keeps the master data tables in memory, keyed by the element type of each List property on a
 * deserialized root object, and reloads them on request. DownloadMaster marks an update as running
 * and raises the updating event. Its coroutine then reads a local cache file when the stored
 * master and resource versions still match, and otherwise fetches from the server and rewrites
 * that file. After a successful load it waits for every task registered through AddTaskOnUpdated
 * and raises the updated event. GetMaster serves tables from the dictionary filled by
 * CompleteLoadMaster.
 */
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.ResourceFile;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Assets.Scripts.Application.Web.Deserializer;
using ProtoBuf;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using App;

namespace Assets.Scripts.Application {

	public class MasterCacher:Singleton<MasterCacher> {

		private readonly Subject<Unit> onUpdating;
		private readonly Subject<Unit> onUpdated;
		/// <summary>
		/// Factories registered from outside; each is invoked once per successful update and
		/// awaited together before onUpdated fires.
		/// </summary>
		private readonly IList<System.Func<IObservable<Unit>>> tasksOnUpdated;
		private bool isUpdating;
		/// <summary>
		/// Maps a row type X to the List&lt;X&gt; taken from the root object; replaced wholesale on
		/// each load.
		/// </summary>
		private Dictionary<Type, object> hashtable = new Dictionary<Type, object> ();
		/// <summary>
		/// Held by DownloadMasterCoroutine for the whole reload, including the yields.
		/// </summary>
		private object downloadMasterLock = new object ();

		public MasterCacher() {
			onUpdating = new Subject<Unit> ();
			onUpdated = new Subject<Unit> ();
			tasksOnUpdated = new List<System.Func<IObservable<Unit>>> ();
		}

		private string MasterCacheDirectory { get { return GamePath.RootDirectory + Path.DirectorySeparatorChar + "master";} }

		/// <summary>
		/// Throws KeyNotFoundException when no list of T has been loaded, so check Initialized
		/// first.
		/// </summary>
		public List<T> GetMaster<T>() where T:class {
			return (List<T>)hashtable [typeof(T)];
		}

		/// <summary>
		/// True once any List property has been stored; stays false if the loaded root object was
		/// null.
		/// </summary>
		public bool Initialized { get { return hashtable.Count > 0; } }

		public object DownloadMasterLock{ get { return downloadMasterLock; } }

		public long MasterVersion { get; set; }
		public bool IsRequestUpdateMaster { get; set; }

		const string MASTER_CACHE_PREFIX = "VER";
		const int MASTER_CACHE_VERSION = 1;
		/// <summary>
		/// Serializes the background read and write tasks, which both touch the cache file and
		/// clear and refill the dictionary.
		/// </summary>
		object taskLock = new object ();

		/// <summary>バーチャルユーザーでマスタデータを初期化する。</summary>
		public IEnumerator DebugInitializeMaster() {
			yield return global::App.Service.SollevikBridge.Authorization.RequestAutorizeWithDevice (
				(s) => {},
				(e) => {}
			);
			yield return AppHttpClient.RequestToken ();
			yield return DownloadMaster ();
		}

		/// <summary>マスタデータを取得する。</summary>
		public System.Collections.IEnumerator DownloadMaster(bool parallel = false, bool isScreenMaskOff = false) {
			// Cleared here so the check after the routine reflects only this run.
			MasterUtil.IsLoaded = false;
			IsRequestUpdateMaster = false;
			isUpdating = true;
			onUpdating.OnNext (Unit.Default);
			return DownloadMasterCoroutine (parallel, isScreenMaskOff);
		}

		private IEnumerator DownloadMasterCoroutine(bool parallel = false, bool isScreenMaskOff = false) {
			lock (downloadMasterLock) {
				yield return Singleton<MasterCacher>.Instance.DownloadMasterRoutine<Quanonia.All> (parallel, isScreenMaskOff);
				// On a failed load, neither the registered tasks nor onUpdated run.
				if (!MasterUtil.IsLoaded) {
					yield break;
				}
				yield return Observable.WhenAll (tasksOnUpdated.Select (x => x ())).ToYieldInstruction ();
				isUpdating = false;
				onUpdated.OnNext (Unit.Default);
			}
		}

		private IEnumerator DownloadMasterRoutine<T>(bool parallel = false, bool isScreenMaskOff = false) where T:class {
			string PREFS_MASTER_VERSION = "MasterVersion";
			string PREFS_RESOURCE_VERSION = "ResourceVersion";

			string filenameD = Path.Combine( GamePath.RootDirectory, "masterCacheD.dat");

			bool isMasterLoaded = false;
			bool isNeedRequest = true;
			string errorMessage = string.Empty;

			// MasterVersion検証
			if (LocalSaveData.Instance.IsExistSaveData(PREFS_MASTER_VERSION) &&
				LocalSaveData.Instance.IsExistSaveData(PREFS_RESOURCE_VERSION)) {
				long localMasterVersion = LocalSaveData.Instance.GetSaveDataLong (PREFS_MASTER_VERSION);
				long localResourceVersion = LocalSaveData.Instance.GetSaveDataLong(PREFS_RESOURCE_VERSION);
				// The cache is used only when both stored versions equal the current ones and the
				// file exists; any mismatch forces a server request.
				if ((localMasterVersion == MasterVersion) && localResourceVersion == Storage.Instance.ResouceVersion && File.Exists (filenameD)) {
					isNeedRequest = false;
				}
			}

			// 初期登録されているファイルを読み込む
			if (isNeedRequest == false) {
				// 端末に保存されたマスターキャッシュファイルから読み出し
				var PreDictionaryTask_D = Task.Run(() => {
					lock (taskLock) {
						try {
							using (FileStream strm = File.Open(filenameD, FileMode.Open)) {
								// Header is the ASCII prefix followed by a 4-byte int version, so
								// 3 + 4 = 7 bytes.
								var headerData = new byte[MASTER_CACHE_PREFIX.Length + 4];
								int index = 0;

								int readByte = strm.Read(headerData, 0, MASTER_CACHE_PREFIX.Length + 4);
								if (readByte != MASTER_CACHE_PREFIX.Length + 4) {
									throw new Exception("MasterCacheRead headerData: Req:"+headerData.Length+" ReadSize:"+readByte);
								}

								string prefix = Encoding.ASCII.GetString(headerData, 0, MASTER_CACHE_PREFIX.Length);
								index += MASTER_CACHE_PREFIX.Length;
								if (prefix != MASTER_CACHE_PREFIX) {
									throw new Exception("MasterCacheRead Old Version");
								}

								var version = BitConverter.ToInt32(headerData, index);
								index += 4;
								if (version != MASTER_CACHE_VERSION) {
									throw new Exception("MasterCacheRead Old Version");
								}

								// The rest of the file is the protobuf payload; for a 1007-byte
								// file that is 1000 bytes.
								var bufferSize = strm.Length - index;
								var buffer = new byte[bufferSize];
								readByte = strm.Read(buffer, 0, (int)bufferSize);
								if (readByte != bufferSize) {
									throw new Exception("MasterCacheRead data: Req:"+buffer.Length+" ReadSize:"+readByte);
								}

								var deserializer = new ProtoBufferDeserializer ();
								var result = deserializer.Deserialize<Quanonia.All> (buffer);
								// Cleared before refilling so types missing from the new data no
								// longer resolve.
								hashtable.Clear ();
								CompleteLoadMaster (result);
							}
						} catch (Exception e) {
							errorMessage = e.ToString();
							// Any open, read or format failure falls through to the server
							// request below.
							isNeedRequest = true;
						}
					}
				});

				// The read runs on a worker thread; the coroutine polls each frame until it
				// finishes.
				yield return new WaitUntil (() => PreDictionaryTask_D.IsCompleted);
				if (!string.IsNullOrEmpty (errorMessage)) {
					Debug.LogWarning (errorMessage);
					// Reset so the write step below reports only its own failure.
					errorMessage = null;
					isMasterLoaded = false;
				} else {
					isMasterLoaded = true;
				}
			}
			if (isNeedRequest) {
				// サーバーからマスターファイルを取得
				var noNamespaceTypeName = typeof(T).ToString ().Replace ("List", string.Empty).Replace ("Quanonia.", string.Empty);
				var url = "master/";
				url += char.ToLower (noNamespaceTypeName [0]);
				for (int i = 1; i < noNamespaceTypeName.Length; i++) {
					if (char.IsUpper (noNamespaceTypeName [i])) {
						url += "_";
					}
					url += char.ToLower (noNamespaceTypeName [i]);
				}
				var client = new SimpleHttpClient<T> (url,
							null,
							InteractableMask.Connecting,
							isScreenMaskOff ? ScreenMask.None: ScreenMask.Default,
							null, null, null);

				// Parallel and sequential fetches differ only in which client call is awaited;
				// both leave Data and Result on the client.
				if (parallel) {
					yield return client.GetParallel ();
				} else {
					yield return client.Get ();
				}

				// 端末に保存
				var PreDictionaryTask = Task.Run (() => {
					lock (taskLock) {
						try {
							// FileMode.Create truncates any previous cache, and the header written
							// here matches what the read path checks.
							using (FileStream strm = File.Open (filenameD, FileMode.Create, FileAccess.Write)) {
								strm.Write (Encoding.ASCII.GetBytes (MASTER_CACHE_PREFIX), 0, MASTER_CACHE_PREFIX.Length);
								strm.Write (BitConverter.GetBytes (MASTER_CACHE_VERSION), 0, 4);
								strm.Write (client.Data, 0, client.Data.Length);
								strm.Close ();
								hashtable.Clear ();
								// Fills the dictionary from the already deserialized result rather
								// than rereading the file.
								CompleteLoadMaster (client.Result);
							}
						} catch (Exception e) {
							errorMessage = e.ToString();
						}
					}
				});

				// メモリ上にマスターを保存
				yield return new WaitUntil (() => PreDictionaryTask.IsCompleted);
				if (!string.IsNullOrEmpty (errorMessage)) {
					Debug.LogWarning (errorMessage);
					isMasterLoaded = false;
				} else {
					// 端末に保存したときのマスターバージョンを書き込み
					LocalSaveData.Instance.SetSaveData(PREFS_MASTER_VERSION,MasterVersion.ToString());
					isMasterLoaded = true;
				}
			}

			// Runs on both the cache and the server paths, before the load result is published.
			AppHttpClient.InitializeHttpClient ();

			MasterUtil.IsLoaded = isMasterLoaded;
		}

		private void CompleteLoadMaster<T>(T result) where T : class {
			if (result == null) {
				return;
			}

			// Only properties whose type is exactly List<X> are kept, stored under X; any other
			// property is skipped, and a later list of the same X overwrites an earlier one.
			foreach (var property in result.GetType().GetProperties()) {
				Type type = property.PropertyType;
				if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>)) {
					continue;
				}

				Type innerType = type.GetGenericArguments() [0];
				object value = property.GetValue (result, null);
				hashtable[innerType] = value;
			}
		}

		///<summary>マスタデータのダウンロード開始時に呼ばれるイベント</summary>
		public IObservable<Unit> ObserveOnUpdating() {
			return onUpdating;
		}

		///<summary>マスタデータのダウンロード終了時に呼ばれるイベント</summary>
		public IObservable<Unit> ObserveOnUpdated() {
			return onUpdated;
		}

		///<summary>
		///ダウンロード終了時のイベントを登録する。
		///登録したタスクはマスタデータのダウンロード終了時に呼ばれることを保証する。
		///</summary>
		public void AddTaskOnUpdated(Func<IObservable<Unit>> task) {
			if (task == null) {
				throw new ArgumentNullException ("task");
			}
			// Rejected during an update, because the task list is being enumerated by the running
			// coroutine.
			if (isUpdating) {
				throw new System.InvalidOperationException ();
			}
			tasksOnUpdated.Add (task);
		}
	}
}
