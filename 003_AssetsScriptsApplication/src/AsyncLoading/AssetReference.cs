/*
 * Reference-counts loaded assets under string keys, in two tables: one general and one for
 * resident assets, which follow identical rules. Add and AddResident register or count up, Remove
 * and RemoveResident count down, and Get and GetResident hand out an asset only while its count is
 * above zero unless told otherwise. When any count reaches exactly zero a clear request is raised.
 * The coroutine started by Initialize acts on that request only while AsyncLoadingManager reports
 * no pending requests. It unloads and unregisters every zero-count entry, then waits on
 * Resources.UnloadUnusedAssets.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.AsyncLoading
{
	/// <summary>
	/// アセット参照管理クラス
	/// </summary>
	/// シーン以外の生存期間が長いものに利用される用途の仕組み
	internal class AssetReference : SingletonBehaviour<AssetReference>
	{
		/// <summary>
		/// One registered entry; the same instance stays in the dictionary while its count and
		/// asset change in place.
		/// </summary>
		private class Data
		{
			/// <summary>
			/// アセットオブジェクト
			/// </summary>
			public Object asset;

			/// <summary>
			/// 参照カウント
			/// </summary>
			public int referenceCount;


			public Data(Object a_asset, int a_referenceCount)
			{
				asset = a_asset;
				referenceCount = a_referenceCount;
			}
		}


		//参照リスト
		private Dictionary<string, Data> list = new Dictionary<string, Data>();

		//参照リスト（リソース常駐）
		private Dictionary<string, Data> listResident = new Dictionary<string, Data>();


		//不要データ削除リクエスト
		private bool isRequestClearUnused;


		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			// The clear request raised by Remove is only acted on by this coroutine, so without
			// calling Initialize zero-count entries stay registered indefinitely.
			StartCoroutine(UpdateCoroutine());
		}

		/// <summary>
		/// データを登録
		/// </summary>
		/// <param name="dataKey">データキー（データパスとインデックス）</param>
		/// <param name="asset">アセットオブジェクト</param>
		public void Add(string a_dataKey, Object a_asset)
		{
			//管理者に登録されているか
			if (list.ContainsKey(a_dataKey))
			{
				Data data = list[a_dataKey];
				// ClearReference can leave an entry with a null asset but a kept key, so a later
				// Add refills it instead of keeping the empty slot; an entry that still holds an
				// asset keeps the old one and ignores the new argument.
				if (data.asset == null)
				{
					data.asset = a_asset;
				}
				data.referenceCount++;
			}
			else
			{
				list.Add(a_dataKey, new Data(a_asset, 1));
			}
		}

		/// <summary>
		/// データを登録（リソース常駐）
		/// </summary>
		/// <param name="dataKey">データキー（データパスとインデックス）</param>
		/// <param name="asset">アセットオブジェクト</param>
		public void AddResident(string a_dataKey, Object a_asset)
		{
			//管理者に登録されているか
			if (listResident.ContainsKey(a_dataKey))
			{
				Data data = listResident[a_dataKey];
				if (data.asset == null)
				{
					data.asset = a_asset;
				}
				data.referenceCount++;
			}
			else
			{
				listResident.Add(a_dataKey, new Data(a_asset, 1));
			}
		}

		/// <summary>
		/// 参照カウントを下げる (データキー指定)
		/// </summary>
		/// <param name="dataKey">データキー</param>
		/// <param name="subReferenceCount">参照カウント減算数</param>
		public void Remove(string dataKey, int subReferenceCount = 1)
		{
			//管理者にデータが登録されているか
			if (list.ContainsKey(dataKey))
			{
				Data data = list[dataKey];
				// Only an exact hit on 0 raises the request; for example, a count of 1 lowered by
				// 2 becomes -1, raises nothing, and is not matched by ClearUnusedData, which
				// selects only counts equal to 0.
				data.referenceCount -= subReferenceCount;
				//参照数が0になったら不要データ削除リクエストを出す
				if (data.referenceCount == 0)
				{
					isRequestClearUnused = true;
				}
			}
		}

		/// <summary>
		/// 参照カウントを下げる (データ指定)
		/// </summary>
		/// <param name="data">データ</param>
		/// <param name="subReferenceCount">参照カウント減算数</param>
		public void Remove(Object asset, int subReferenceCount = 1)
		{
			//一致するデータを持つキーを取得
			var kvp = list.FirstOrDefault(d => d.Value.asset == asset);
			// With no match FirstOrDefault yields a default KeyValuePair whose Key is null. When
			// one asset is registered under several keys, only the first key found is counted
			// down.
			if (kvp.Key != null)
			{
				//キー指定で参照カウントを下げる
				Remove(kvp.Key, subReferenceCount);
			}
		}

		/// <summary>
		/// 参照カウントを下げる (データキー指定：リソース常駐)
		/// </summary>
		/// <param name="dataKey">データキー</param>
		/// <param name="subReferenceCount">参照カウント減算数</param>
		public void RemoveResident(string dataKey, int subReferenceCount = 1)
		{
			//管理者にデータが登録されているか
			if (listResident.ContainsKey(dataKey))
			{
				Data data = listResident[dataKey];
				data.referenceCount -= subReferenceCount;
				//参照数が0になったら不要データ削除リクエストを出す
				if (data.referenceCount == 0)
				{
					isRequestClearUnused = true;
				}
			}
		}

		/// <summary>
		/// 参照カウントを下げる (データ指定：リソース常駐)
		/// </summary>
		/// <param name="data">データ</param>
		/// <param name="subReferenceCount">参照カウント減算数</param>
		public void RemoveResident(Object asset, int subReferenceCount = 1)
		{
			//一致するデータを持つキーを取得
			var kvp = listResident.FirstOrDefault(d => d.Value.asset == asset);
			if (kvp.Key != null)
			{
				//キー指定で参照カウントを下げる
				RemoveResident(kvp.Key, subReferenceCount);
			}
		}

		/// <summary>
		/// データを取得
		/// </summary>
		/// <param name="dataKey">データキー（データパスとインデックス）</param>
		/// <param name="isIgnoreReferenceCount">参照カウント1以下のデータも取得するか</param>
		/// <remarks>メソッドの返り値をキャストする場合、Asset型にキャストすると参照カウントが無視されません</remarks>
		/// <returns>データ</returns>
		public Object Get(string dataKey, bool isIgnoreReferenceCount = false)
		{
			// The result is null for an unknown key, for a count of 0 or less unless
			// isIgnoreReferenceCount is set, or for a null asset, which includes a destroyed Unity
			// object because of Unity's null comparison.
			return (list.ContainsKey(dataKey)
				&& (isIgnoreReferenceCount || list[dataKey].referenceCount > 0)
				&& list[dataKey].asset != null
				? list[dataKey].asset
				: null);
		}

		/// <summary>
		/// データを取得
		/// </summary>
		/// <typeparam name="T">キャストしたい型</typeparam>
		/// <param name="dataKey">データキー（データパスとインデックス）</param>
		/// <param name="isIgnoreReferenceCount">参照カウント1以下のデータも取得するか</param>
		/// <remarks>※返り値にキャストされているため、アセット型へのキャストがIgnoreReferenceCountを無視してしまいます。注意して取得して下さい</remarks>
		/// <returns>データ</returns>
		public T Get<T>(string dataKey, bool isIgnoreReferenceCount = false) where T : Object
		{
			// The explicit cast throws InvalidCastException when the stored asset is not a T,
			// rather than returning null.
			return (list.ContainsKey(dataKey)
				&& (isIgnoreReferenceCount || list[dataKey].referenceCount > 0)
				&& list[dataKey].asset != null
				? (T)list[dataKey].asset
				: null);
		}

		/// <summary>
		/// データを取得（リソース常駐）
		/// </summary>
		/// <param name="dataKey">データキー（データパスとインデックス）</param>
		/// <param name="isIgnoreReferenceCount">参照カウント1以下のデータも取得するか</param>
		/// <remarks>メソッドの返り値をキャストする場合、Asset型にキャストすると参照カウントが無視されません</remarks>
		/// <returns>データ</returns>
		public Object GetResident(string dataKey, bool isIgnoreReferenceCount = false)
		{
			return (listResident.ContainsKey(dataKey)
				&& (isIgnoreReferenceCount || listResident[dataKey].referenceCount > 0)
				&& listResident[dataKey].asset != null
				? listResident[dataKey].asset
				: null);
		}

		/// <summary>
		/// データを取得（リソース常駐）
		/// </summary>
		/// <typeparam name="T">キャストしたい型</typeparam>
		/// <param name="dataKey">データキー（データパスとインデックス）</param>
		/// <param name="isIgnoreReferenceCount">参照カウント1以下のデータも取得するか</param>
		/// <remarks>※返り値にキャストされているため、アセット型へのキャストがIgnoreReferenceCountを無視してしまいます。注意して取得して下さい</remarks>
		/// <returns>データ</returns>
		public T GetResident<T>(string dataKey, bool isIgnoreReferenceCount = false) where T : Object
		{
			return (listResident.ContainsKey(dataKey)
				&& (isIgnoreReferenceCount || listResident[dataKey].referenceCount > 0)
				&& listResident[dataKey].asset != null
				? (T)listResident[dataKey].asset
				: null);
		}

		/// <summary>
		/// 参照カウントを取得する
		/// </summary>
		/// <param name="dataKey">データキー</param>
		public int GetReferenceCount(string dataKey)
		{
			return (list.ContainsKey(dataKey) ? list[dataKey].referenceCount : 0);
		}

		/// <summary>
		/// 参照カウントを取得する（リソース常駐）
		/// </summary>
		/// <param name="dataKey">データキー</param>
		public int GetResidentReferenceCount(string dataKey)
		{
			return (listResident.ContainsKey(dataKey) ? listResident[dataKey].referenceCount : 0);
		}

		/// <summary>
		/// 参照カウントが0のデータのアセットオブジェクトをクリアする
		/// </summary>
		/// <remarks>※コールバックでアセットオブジェクトをクリアすると正しく参照カウントを参照できないためこのメソッドは安易に呼ばないこと</remarks>
		public void ClearReference()
		{
			//参照カウントが0のデータのアセットオブジェクトをクリアする
			foreach (KeyValuePair<string, Data> data in list)
			{
				// Only the asset link is dropped here; the key and its count stay, so Add can
				// refill the entry and GetReferenceCount still reports 0 for it.
				if (data.Value.referenceCount == 0)
				{
					data.Value.asset = null;
				}
			}

			//参照カウントが0のデータのアセットオブジェクトをクリアする（リソース常駐）
			foreach (KeyValuePair<string, Data> data in listResident)
			{
				if (data.Value.referenceCount == 0)
				{
					data.Value.asset = null;
				}
			}
		}

		/// <summary>
		/// 未使用のデータをクリアする
		/// </summary>
		public void ClearUnusedData()
		{
			//未使用データ抽出
			List<KeyValuePair<string, Data>> unusedDataList = list.Where(data => data.Value.referenceCount == 0).ToList();

			//未使用データを削除
			foreach (KeyValuePair<string, Data> pair in unusedDataList)
			{
				//アセットオブジェクトをアンロード
				if (pair.Value.asset != null)
				{
					//GameObjectクラスでない場合はアセットのアンロード
					if (pair.Value.asset.GetType() != typeof(GameObject))
					{
						Resources.UnloadAsset(pair.Value.asset);
					}

					//アセットのnull化
					pair.Value.asset = null;
				}

				//管理者からデータを登録抹消する
				list.Remove(pair.Key);
			}

			//未使用データ抽出（リソース常駐）
			List<KeyValuePair<string, Data>> unusedDataListResident = listResident.Where(data => data.Value.referenceCount == 0).ToList();

			//未使用データを削除（リソース常駐）
			foreach (KeyValuePair<string, Data> pair in unusedDataListResident)
			{
				//アセットオブジェクトをアンロード
				if (pair.Value.asset != null)
				{
					//GameObjectクラスでない場合はアセットのアンロード
					if (pair.Value.asset.GetType() != typeof(GameObject))
					{
						Resources.UnloadAsset(pair.Value.asset);
					}

					//アセットのnull化
					pair.Value.asset = null;
				}

				//管理者からデータを登録抹消する
				listResident.Remove(pair.Key);
			}

			//不要データ削除リクエストを解除
			isRequestClearUnused = false;
		}


		/// <summary>
		/// 更新コルーチン
		/// </summary>
		/// <returns></returns>
		private IEnumerator UpdateCoroutine()
		{
			while (true)
			{
				//非同期リソースロード中は動かさない
				if (AsyncLoadingManager.Instance.GetRequestListNum() == 0)
				{
					// While loads are pending the flag stays set, and the sweep simply runs on the
					// first frame the request count is zero.
					if (isRequestClearUnused)
					{
						ClearUnusedData();
						// Yielding the AsyncOperation suspends the loop until the engine-wide
						// unload finishes, so sweeps never overlap.
						yield return Resources.UnloadUnusedAssets();
					}
				}
				yield return null;
			}
		}

		/// <summary>
		/// デバッグ用出力
		/// </summary>
		/// <param name="text"></param>
		[System.Diagnostics.Conditional("ENABLE_ASSET_REFERENCE_TRACE")]
		private void Trace(string text)
		{
			// Because of the Conditional attribute, every call to this method is removed at
			// compile time unless ENABLE_ASSET_REFERENCE_TRACE is defined.
			Debug.Log("[AssetReference]" + text);
		}
	}
}
