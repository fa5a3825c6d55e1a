/*
 * Keeps a fixed grid of image slots and loads, through AsyncLoadingManager, only the cells under a
 * movable viewport. SetRange sizes the grid, SetDeployData fills cells, and SetCurrentPosition or
 * MoveCurrentPosition move the viewport, all by setting a reload flag. Update must be called each
 * frame, since that is the only place the flag is acted on. There CheckLoadRequest turns the
 * fractional viewport into an integer cell window. It then clears pending requests, unloads
 * tracked slots that fell outside the window, and requests the cells inside it that are not yet
 * loaded. Every manager call passes the cache level set by SetCacheLevel.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.AsyncLoading
{
	/// <summary>
	/// 非同期読み込み画像リスト
	/// </summary>
	/// スクロールリストなどで定型でロードしたい場合に利用する用途の仕組み
	internal class AsyncImageList
	{
		/// <summary>
		/// 配置データ
		/// </summary>
		private class Slot
		{
			/// <summary>
			/// Grid coordinates are stored on the slot so CheckLoadRequest and ClearLoadedData can
			/// test a slot against the window without the array indices.
			/// </summary>
			public int positionX;
			public int positionY;
			public AsyncLoadingManager.Category category;
			public string dataPath;
			public string inDataName;
			public int loadingImageID;

			public Slot() { }

			public void Set(int a_positionX, int a_positionY, AsyncLoadingManager.Category a_category, string a_dataPath, string a_inDataName = null, int a_loadingImageID = -1)
			{
				positionX = a_positionX;
				positionY = a_positionY;
				category = a_category;
				dataPath = a_dataPath;
				inDataName = a_inDataName;
				loadingImageID = a_loadingImageID;
			}
		}


		//マッピング
		private int maxWidth;
		private int maxHeight;

		//サイズとずらし位置（オフセット）
		private int dispWidth;
		private int dispHeight;
		/// <summary>
		/// Top-left of the viewport in cell units; fractional values let a partly visible row or
		/// column be loaded.
		/// </summary>
		private Vector2 currentPosition;

		//現在配置情報の端数値
		private int dispStartX;
		/// <summary>
		/// Last computed window, start inclusive and end exclusive; -1 marks that no window has
		/// been computed yet.
		/// </summary>
		private int dispStartY;
		private int dispEndX;
		private int dispEndY;

		//配置データ
		private Slot[,] deploymentData;

		//ロードキャッシュ情報
		private int useCacheLevel;

		//配置情報はキャッシュされているか
		private LinkedList<Slot> dispList = new LinkedList<Slot>();

		//リクエストした非同期読み込みIDのキャッシュ
		private Dictionary<int, string> loadingImageID = new Dictionary<int, string>();

		//リクエスト更新リクエスト
		private bool isRequestLoad;


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AsyncImageList()
		{
			Clear();
		}

		/// <summary>
		/// 毎フレーム更新
		/// </summary>
		public void Update()
		{
			CheckLoadRequest();
		}

		/// <summary>
		/// 全てのデータをクリア
		/// </summary>
		public void ClearAll()
		{
			AsyncLoadingManager.Instance.ClearAllRequest();
			AsyncLoadingManager.Instance.ClearLoadedData(useCacheLevel);
		}

		/// <summary>
		/// 範囲を設定
		/// </summary>
		/// <param name="maxWidth">この画像リストの横幅</param>
		/// <param name="maxHeight">この画像リストの縦幅</param>
		/// <param name="dispWidth">表示する横幅</param>
		/// <param name="dispHeight">表示する縦幅</param>
		public void SetRange(int a_maxWidth, int a_maxHeight, int a_dispWidth, int a_dispHeight)
		{
			// This must run before the sizes below are overwritten, because it loops over the
			// previous maxWidth and maxHeight.
			ClearDeploymentData();

			//範囲設定
			maxWidth = a_maxWidth;
			maxHeight = a_maxHeight;
			dispWidth = a_dispWidth;
			dispHeight = a_dispHeight;

			//配置データ
			dispEndX = -1;
			// Setting dispEndX to -1 makes the next window comparison fail, so a rebuilt grid is
			// re-requested even when the window numbers come out the same.
			deploymentData = new Slot[maxWidth, maxHeight];
			for (int y = 0; y < maxHeight; y++)
			{
				for (int x = 0; x < maxWidth; x++)
				{
					deploymentData[x, y] = new Slot();
				}
			}

			//再配置
			isRequestLoad = true;
		}

		/// <summary>
		/// キャッシュ情報を設定
		/// </summary>
		/// <param name="cacheLevel">キャッシュ情報のレベル</param>
		public void SetCacheLevel(int cacheLevel)
		{
			useCacheLevel = cacheLevel;
		}

		/// <summary>
		/// 配置データを設定
		/// </summary>
		/// <param name="positionX">X位置</param>
		/// <param name="positionY">Y位置</param>
		/// <param name="category">カテゴリ</param>
		/// <param name="dataPath">カテゴリ内パス</param>
		/// <param name="inDataName">データ内名</param>
		/// <param name="loadingImageID">ロード中に表示する画像ID</param>
		public void SetDeployData(int positionX, int positionY, AsyncLoadingManager.Category category, string dataPath, string inDataName = null, int loadingImageID = -1)
		{
			//情報を入れる
			deploymentData[positionX, positionY].Set(positionX, positionY, category, dataPath, inDataName, loadingImageID);
			dispEndX = -1;

			//再配置
			isRequestLoad = true;
		}

		/// <summary>
		/// ロード中画像を設定
		/// </summary>
		/// <param name="id">識別ID</param>
		/// <param name="dataPath">カテゴリ内パス</param>
		/// <param name="inDataName">データ内名</param>
		public void SetLoadingImage(int id, string dataPath, string inDataName = null)
		{
			//管理しやすいデータキーに統一して入れておく
			loadingImageID.Add(id, AsyncLoadingManager.MakeKey(dataPath, inDataName));
		}

		/// <summary>
		/// 現在のマッピング位置を移動
		/// </summary>
		/// <param name="position"></param>
		public void MoveCurrentPosition(Vector2 move)
		{
			SetCurrentPosition(new Vector2(currentPosition.x + move.x, currentPosition.y + move.y));
		}

		/// <summary>
		/// 現在のマッピング位置を設定
		/// </summary>
		public void SetCurrentPosition(Vector2 set)
		{
			//最小値と最大値の間に収める
			currentPosition.x = Mathf.Min(Mathf.Max(set.x, 0.0f), maxWidth - dispWidth);
			currentPosition.y = Mathf.Min(Mathf.Max(set.y, 0.0f), maxHeight - dispHeight);

			//再配置
			isRequestLoad = true;
		}

		/// <summary>
		/// 配置データを取得
		/// </summary>
		/// <typeparam name="T">配置されたAssetの型</typeparam>
		/// <param name="positionX">X位置</param>
		/// <param name="positionY">Y位置</param>
		/// <remarks>デプロイメントデータ（配置データ）は初期化などで入らない場合があるため、呼び出し場所に注意して下さい</remarks>
		public T GetData<T>(int positionX, int positionY) where T : Object
		{
			if (deploymentData == null)
			{
				return null;
			}

			T data = null;
			// Slots are read only for their path and name; whether the data is actually loaded is
			// decided by AsyncLoadingManager, which may return null.
			Slot slot = deploymentData[positionX, positionY];
			if (slot != null)
			{
				data = AsyncLoadingManager.Instance.GetData<T>(slot.dataPath, slot.inDataName);
			}
			return data;
		}

		/// <summary>
		/// ロードデータをクリアー
		/// </summary>
		private void ClearLoadedData()
		{
			//ロードされている情報のうち、表示範囲外のデータをアンロードする
			LinkedListNode<Slot> find = dispList.First;
			while (find != null)
			{
				// The next node is saved before any removal, because a removed node no longer
				// links into the list.
				LinkedListNode<Slot> next = find.Next;
				Slot slot = find.Value;

				//範囲外かどうか
				if (dispStartX > slot.positionX || slot.positionX > dispEndX - 1 || dispStartY > slot.positionY || slot.positionY > dispEndY - 1)
				{
					//Unload
					AsyncLoadingManager.Instance.ClearLoadedData(useCacheLevel, slot.dataPath, slot.inDataName);

					//キャッシュから消す
					dispList.Remove(slot);
					Trace(string.Format("ClearLoadedData! ({0},{1}) {2} + {3}", slot.positionX, slot.positionY.ToString(), slot.dataPath, (slot.inDataName ?? string.Empty)));
				}

				find = next;
			}
		}

		/// <summary>
		/// 配置データをクリア
		/// </summary>
		private void ClearDeploymentData()
		{
			//配列もクリア対象にする
			if (deploymentData != null)
			{
				for (int y = 0; y < maxHeight; y++)
				{
					for (int x = 0; x < maxWidth; x++)
					{
						//全てnullを入れる
						deploymentData[x, y] = null;
					}
				}
			}

			//配置データをnull化
			deploymentData = null;
		}

		/// <summary>
		/// クリア
		/// </summary>
		private void Clear()
		{
			maxWidth = 0;
			maxHeight = 0;
			dispWidth = 0;
			dispHeight = 0;
			dispStartX = -1;
			dispStartY = -1;
			dispEndX = -1;
			dispEndY = -1;
			currentPosition.x = 0.0f;
			currentPosition.y = 0.0f;
		}

		/// <summary>
		/// 再ロードリクエスト確認
		/// </summary>
		private void CheckLoadRequest()
		{
			//リクエストが無ければ何もしない
			if (!isRequestLoad)
			{
				// The flag is lowered before any work, so a reload request raised later is handled
				// on the next Update.
				return;
			}

			//リクエストを下げる
			isRequestLoad = false;

			//現在の位置をロードしてくるべき配置データの開始終了数値 (float->int)
			int currentStartX = (int)Mathf.Max(Mathf.Floor(currentPosition.x), 0.0f);
			int currentStartY = (int)Mathf.Max(Mathf.Floor(currentPosition.y), 0.0f);
			// For example, x at 2.3 with dispWidth 4 gives start 2 and end Ceil(6.3) = 7, so
			// columns 2 to 6 load, including the partly visible column 6.
			int currentEndX = (int)Mathf.Min(Mathf.Ceil(currentPosition.x + dispWidth), maxWidth);
			int currentEndY = (int)Mathf.Min(Mathf.Ceil(currentPosition.y + dispHeight), maxHeight);

			//もし再ロード範囲がキャッシュされている範囲と同じだったら何もしない
			//（移動量が微量なため未だ再ロード範囲同じだった場合など）
			if (currentStartX == dispStartX && currentStartY == dispStartY && currentEndX == dispEndX && currentEndY == dispEndY)
			{
				return;
			}

			//再ロード範囲をキャッシュしておく
			dispStartX = currentStartX;
			dispStartY = currentStartY;
			dispEndX = currentEndX;
			dispEndY = currentEndY;

			Trace(string.Format("CheckStart! ({0},{1}) - ({2},{3})", dispStartX, dispStartY.ToString(), dispEndX.ToString(), dispEndY.ToString()));

			//ロードリクエストを破棄
			Trace("ClearAllRequest");
			// Pending requests are cleared before the new window is requested. Cells still in view
			// that were not yet loaded are requested again below, because each cell is checked
			// with IsExistLoadedData.
			AsyncLoadingManager.Instance.ClearRequest(useCacheLevel);

			//範囲外のデータをクリアー
			Trace("ClearLoadedData");
			ClearLoadedData();

			//リクエスト先
			for (int y = dispStartY; y < dispEndY; y++)
			{
				for (int x = dispStartX; x < dispEndX; x++)
				{
					Slot data = deploymentData[x, y];

					//キャッシュ上に登録されていなかったら追加する
					Slot cache = dispList.FirstOrDefault(d => d.positionX == x && d.positionY == y);
					// Searching by position keeps a slot from being added to dispList twice when
					// it stays inside consecutive windows.
					if (cache == null)
					{
						dispList.AddLast(data);
					}

					//リソースが既に読み込まれているか確認
					if (!AsyncLoadingManager.Instance.IsExistLoadedData(useCacheLevel, data.dataPath, data.inDataName))
					{
						//読み込まれていなかったら読み込みリクエストをとばす
						AsyncLoadingManager.Instance.Request(useCacheLevel, data.category, data.dataPath, data.inDataName, default(AsyncLoadingManager.Option), null, null, false);
						Trace(string.Format("Add Request! ({0},{1}) {2} + {3}", data.positionX, data.positionY.ToString(), data.dataPath, (data.inDataName ?? string.Empty)));
					}
				}
			}
		}

		/// <summary>
		/// デバッグ用出力
		/// </summary>
		/// <param name="text"></param>
		private void Trace(string text)
		{
		}
	}
}
