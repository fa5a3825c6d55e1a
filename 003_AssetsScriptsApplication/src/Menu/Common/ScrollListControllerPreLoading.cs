using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.UI;

namespace Assets.Scripts.Application.Menu.Common
{
	/// <summary>
	/// 表示するカードの読み込み破棄対策
	/// </summary>
	public abstract class ScrollListControllerPreLoading<T> : ScrollListController
	{
		/// <summary>
		/// 表示するカードのテクスチャ読み込み
		/// </summary>
		protected ListReourcePreLoading<T> texturePreLoading;

		/// <summary>
		/// ローカルデータで保持しているカードリスト
		/// </summary>
		protected List<T> unitCardList;

		/// <summary>
		/// ノードアップデート
		/// </summary>
		protected bool isNodeUpdate;
		
		/// <summary>
		/// ノード作成
		/// </summary>
		protected abstract RectTransform CreateNode();

		/// <summary>
		/// ノード削除
		/// </summary>
		/// <param name="node"></param>
		protected abstract void DestroyNode(RectTransform node);

		/// <summary>
		/// 投入カードから必要な情報を取得する
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		protected abstract string GetObjectFileName(T obj);

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="fileName"></param>
		protected abstract void PreLoadObject(string fileName);

		/// <summary>
		/// 開放
		/// </summary>
		/// <param name="fileName"></param>
		protected abstract void PreReleaseObject(string fileName);

		/// <summary>
		/// 表示カードリストの更新
		/// </summary>
		protected abstract void UpdatePreLoading();

		/// <summary>
		/// 領域外テクスチャ削除
		/// </summary>
		protected abstract void DeleateOutRangeTexture();

		/// <summary>
		/// 有効化
		/// </summary>
		/// <param name="list">使用リスト</param>
		public virtual void Active(List<T> list)
		{
			this.ActiveList(list);
		}

		/// <summary>
		/// 有効化
		/// </summary>
		/// <param name="list">使用リスト</param>
		/// <param name="pos">生成場所</param>
		public virtual void Active(List<T> list, Vector2 pos)
		{
			this.ActiveList(list);
			// Pass the position returned by Deacitve to reopen the list where it was left.
			scrollList.SetContentPos(pos);
			scrollList.Restart();
		}

		/// <summary>
		/// 一覧生成
		/// </summary>
		/// <param name="list">使用するリスト</param>
		protected virtual void ActiveList(List<T> list)
		{
			//リソース管理作成
			if( texturePreLoading == null )
			{
				// Created once and kept across later Active calls, so the three delegates stay
				// bound to this controller.
				texturePreLoading = new ListReourcePreLoading<T>(GetObjectFileName, PreLoadObject, PreReleaseObject);
			}

			//生成デリゲート登録
			scrollList.FuncCreateNode = CreateNode;

			//破棄デリゲート登録
			scrollList.actionDestroyNode = DestroyNode;

			// The create and destroy delegates are registered before Initialize so that every node
			// built from here on goes through the subclass.
			this.Initialize(list);
		}

		/// <summary>
		/// 格納場所指定で無効化
		/// </summary>
		public virtual Vector2 Deacitve()
		{
			//削除範囲外のテクスチャを削除
			DeleateOutRangeTexture();

			//描画座標保存
			Vector2 contentPos = scrollList.GetContentPos();

			//リストを削除
			this.RemoveAll();

			//スクロールリストの解放
			scrollList.Terminate();

			// The position is read before RemoveAll and Terminate clear the list, and out-of-range
			// textures are released before that.
			return contentPos;
		}

		/// <summary>
		/// 	ノード情報の更新
		/// </summary>
		void LateUpdate()
		{
			//ノード情報更新
			if( isNodeUpdate )
			{
				// Setting isNodeUpdate several times in one frame still causes only one
				// UpdatePreLoading call.
				UpdatePreLoading();
				isNodeUpdate = false;
			}
		}
	}
}
