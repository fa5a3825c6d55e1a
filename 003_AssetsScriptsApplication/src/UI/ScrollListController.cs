/*
 * Connects a data list to a ScrollList view that reuses a small set of node objects. Initialize
 * stores the list and wires the view's callbacks; the view then calls OnUpdateNode to fill a node
 * for each visible index and OnReleaseNode when a node is let go. Nodes register per-index
 * disposables through onAddContent into contentList; released ones wait in contentDeleteList until
 * OnFinishUpdateNode disposes them. Each method that changes the list calls SetList to refresh
 * maxIndex and the view's count before telling the view to refresh or reset. Selection and
 * pull-to-refresh from the view are passed on through the public actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.UI
{
	public class ScrollListController : MonoBehaviour
	{
		/// <summary>
		/// Receives the list index, the data item at that index and the node that was tapped, sent
		/// from OnSelectNode after the index check.
		/// </summary>
		public Action<int, object, ScrollListNode> onSelectNode = null;
		public Action<int> onMoveEnd = null;
		public Action<bool> onStartPullToRefresh = null;
		[HideInInspector]
		public bool isPullToRefresh = false;
		[SerializeField]
		protected ScrollList scrollList = null;

		private IList list;
		/// <summary>
		/// Keys are list indices; entries are disposed on ResetContentList, on RemoveAtIndex of
		/// their index, or after release via contentDeleteList.
		/// </summary>
		private Dictionary<int, IDisposable> contentList = new Dictionary<int, IDisposable>();//IDisposable型で登録する必要がある
		private List<IDisposable> contentDeleteList = new List<IDisposable>(); // 解放待ちのリスト
		/// <summary>
		/// Highest valid list index, Count - 1, so it is -1 for a null or empty list.
		/// </summary>
		private int maxIndex = 0;

		private void SetList(IList list)
		{
			var listCount = (list != null) ? list.Count : 0;
			this.list = list;
			// Example: a list of 5 items gives maxIndex 4 and a view maxCount of 5.
			this.maxIndex = listCount - 1;
			this.scrollList.maxCount = listCount;
		}

		public void Initialize(IList list)
		{
			this.SetList(list);

			this.scrollList.onUpdateNode = OnUpdateNode;
			this.scrollList.onReleaseNode = OnReleaseNode;
			this.scrollList.onPullToRefresh = OnPullToRefresh;
			this.scrollList.onFinishUpdateNode = OnFinishUpdateNode;
			// Copies the delegate held at this moment, so onMoveEnd must be assigned before
			// Initialize to reach the view.
			this.scrollList.onMoveEnd = this.onMoveEnd;
			this.scrollList.Initialize();
		}

		public void Terminate()
		{
			this.scrollList.Terminate();
		}

		/** 情報のリセット */
		public void ResetContentList()
		{
			foreach (var data in this.contentList) {
				data.Value?.Dispose();
			}
			this.contentList.Clear();
			this.OnFinishUpdateNode();
		}

		public void UpdateList(IList list)
		{
			// Returns early only when both the new and the current list are null or empty; an
			// empty new list over a non-empty one still resets the view.
			if (list == null || list.Count == 0) {
				if (this.list == null || this.list.Count == 0) {
					return;
				}
			}

			this.SetList(list);
			this.scrollList.ResetScroll();
		}

		/** 末尾に追加 / 先頭に追加 */
		public void AddList<T>(List<T> addList, bool direction)
		{
			// Adds into the current list object itself, so anyone holding it from GetList sees the
			// new items; with no list yet it starts a new one. direction true appends, false
			// inserts at the front.
			var list = (this.list != null) ? this.list as List<T> : new List<T>();
			// 直接追加する
			if (direction) {
				list.AddRange(addList);
			} else {
				list.InsertRange(0, addList);
			}

			this.SetList(list);
			this.scrollList.Refresh();
		}

		/** 全てのリスト要素の削除 */
		public void RemoveAll()
		{
			if (this.list == null) {
				return;
			}

			// Clears the caller's own list object in place rather than replacing it.
			this.list.Clear();
			this.SetList(this.list);
			this.scrollList.ResetScroll();
		}

		/** 指定のIndexのリスト要素の削除 */
		public void RemoveAtIndex(int index)
		{
			if (!this.CheckIndex(index)) {
				Debug.LogErrorFormat($"index out of range. {index}/{this.maxIndex}");
				return;
			}

			// データ削除
			this.list.RemoveAt(index);
			this.SetList(this.list);

			// contentListのデータ処理
			var removeCache = new Dictionary<int, IDisposable>();
			foreach (var data in this.contentList) {
				if (data.Key < index) {
					// Removeするインデックスより前のデータ
					removeCache.Add(data.Key, data.Value);
				}
				else if (data.Key == index) {
					// 削除の場合
					data.Value.Dispose();
				}
				else {
					// Removeするインデックスより後のデータ
					removeCache.Add(data.Key - 1, data.Value);
				}
			}
			this.contentList.Clear();
			this.scrollList.RemoveAtIndex(index);

			// 再登録
			this.contentList = removeCache.Concat(this.contentList).ToDictionary(k => k.Key, v => v.Value);
		}

		/** 初回表示のアニメーション後など加えて削除も行いたい場合に使用 */
		public void RefreshWithList(IList list, int removedCnt = 0)
		{
			// すべて消えた場合はRemoveAllを実行
			if (list.Count == 0) {
				this.UpdateList(list);
				return;
			}

			this.SetList(list);

			// Animation中は表示順番が変わらないため、Animationが終了し次第正しい順番に登録し直す
			var newListContents = new Dictionary<int, IDisposable>();
			// For each node the view moves, the content stored under the old index is moved to the
			// new index; when the animation ends, the moved entries are merged with those left in
			// contentList.
			this.scrollList.RefreshWithList(list, (before, after) => {
				// index danが変わることでIndexは正しくなるが、
				// 進行中のAnimation上でのContentはbeforeに残っているため、afterに入れる
				newListContents[after] = this.contentList[before];
				this.contentList.Remove(before);
			}, () => {
				// Animationが完了した時点でcontentListを新しくする
				this.contentList = newListContents.Concat(this.contentList).ToDictionary(k => k.Key, v => v.Value);
			}, removedCnt);
		}

		/** 指定したリスト要素の削除 */
		public bool Remove<T>(T item)
		{
			// List<T>.Remove removes only the first item equal to item and returns false when none
			// matches.
			var list = this.list as List<T>;
			if (list == null || !list.Remove(item)) {
				Debug.Log("remove faild.");
				return false;
			}

			this.SetList(this.list);
			this.scrollList.Refresh();
			return true;
		}

		public List<T> GetList<T>()
		{
			return this.list as List<T>;
		}

		public IList GetList()
		{
			return this.list;
		}

		public int GetListCount()
		{
			return (this.list != null) ? this.list.Count : 0;
		}

		/** 同じ内容のリスト化確認 */
		public bool IsSameListElements<TSource, TSelectorResult>(List<TSource> list, Func<TSource, TSelectorResult> selector)
		{
			// 両方ともnullならTrueを返す。
			if (this.list == null && list == null) {
				return true;
			}
			// 片方のみnullならFalseを返す。
			if (this.list == null || list == null) {
				return false;
			}
			// 要素数が違うならFalseを返す
			if (this.list.Count != list.Count) {
				return false;
			}

			// Example: with selectors giving a, b, c for this list and c, a, b for the other, the
			// intersection holds 3 values, equal to the count, so the result is true and order is
			// ignored.
			var cross = this.GetList<TSource>().Select(selector).Intersect(list.Select(selector));
			return cross != null && cross.ToList().Count == this.list.Count;
		}

		/** 指定したインデックスのデータを取得 */
		public T GetDataAtIndex<T>(int index) where T : class
		{
			return this.GetDataAtIndex(index) as T;
		}

		/** 指定したインデックスのデータを取得 */
		public object GetDataAtIndex(int index)
		{
			if (!this.CheckIndex(index)) {
				Debug.LogErrorFormat($"index out of range. {index}/{this.maxIndex}");
				return null;
			}
			
			return this.list[index];
		}

		/** 指定したインデックスのnodeを取得 */
		public T GetScrollListNodeAtIndex<T>(int index) where T : ScrollListNode
		{
			// Searches only the node objects the view holds now, so an index without a live node
			// returns null.
			return this.GetNodeList<T>().FirstOrDefault(n => n.Index == index);
		}

		/** nodeのリストを取得 */
		public List<T> GetNodeList<T>() where T : Component
		{
			var nodeList = new List<T>();
			// Nodes without a component of type T are skipped, so the result can be shorter than
			// NodeList.
			foreach (var node in this.scrollList.NodeList) {
				var component = node.GetComponent<T>();
				if (component != null) {
					nodeList.Add(component);
				}
			}
			return nodeList;
		}

		/** 画面を最初にリセットする */
		public void Reset()
		{
			this.scrollList.ResetScroll();
		}

		/** リストを更新 */
		public void Refresh()
		{
			this.scrollList.Refresh();
		}

		/** 端末バランスを合わせて再生成 */
		public void Restart()
		{
			this.scrollList.Restart();
		}

		/** 現在位置に合わせて位置調整 */
		public void AdjustToCurrentPosition()
		{
			this.scrollList.AdjustToCurrentNode();
		}

		/** 指定Indexに移動 */
		public void MoveToIndexPosition(int index, float moveTime = 0.2f, bool isMoveOnly = false)
		{
			if (CheckIndex(index)) {
				this.scrollList.MoveToNodeIndex(index, moveTime, isMoveOnly);
			}
			else {
				Debug.LogWarning("Index `" + index + "` is out of range. (max=" + this.maxIndex + ")");
			}
		}

		/** Contentの座標を取得 */
		public Vector2 GetContentPosition()
		{
			return this.scrollList.GetContentPos();
		}

		/** 指定座標に移動 */
		public void MoveToTargetPosition(Vector2 target, float moveTime = 0.2f)
		{
			var moveTarget = this.scrollList.MoveToTarget(target, moveTime, null);
			// Runs the move as a coroutine on this component, so deactivating this GameObject
			// stops it.
			this.StartCoroutine(moveTarget);
		}

		/** indexが範囲内確認 */
		private bool CheckIndex(int index)
		{
			if (index > this.maxIndex) {
				return false;
			}
			return true;
		}

		/** プルトゥリフレッシュを開始 */
		private void StartPullToRefresh(bool direction)
		{
			if (this.onStartPullToRefresh == null) {
				return;
			}
			// Ignores new pulls while a refresh is in progress, so onStartPullToRefresh fires only
			// once until isPullToRefresh is cleared.
			if (this.isPullToRefresh) {
				return;
			}

			this.isPullToRefresh = true;
			this.onStartPullToRefresh(direction);
		}

		private void OnUpdateNode(int index, GameObject obj)
		{
			// The view can ask for slots past the end of the data; such nodes are hidden, and
			// OnReleaseNode later skips them because they are inactive.
			if (!this.CheckIndex(index)) {
				obj.SetActive(false);
				return;
			}

			var node = obj.GetComponent<ScrollListNode>();
			if (node == null) {
				Debug.LogError("invalid list node.");
				return;
			}

			obj.SetActive(true);
			// Handlers are set again on every update because node objects are reused for different
			// indices.
			node.onSelectNode = OnSelectNode;
			node.onAddContent = OnAddContent;
			node.UpdateNode(index, this.list[index]);
		}

		private void OnSelectNode(int index, ScrollListNode node)
		{
			if (!this.CheckIndex(index)) {
				Debug.LogErrorFormat($"index out of range. {index}/{this.maxIndex}");
				return;
			}
			if (this.onSelectNode != null) {
				this.onSelectNode(index, this.list[index], node);
			}
		}

		private void OnAddContent(int index, IDisposable content)
		{
			// Dictionary.Add throws if the index already has content, so the previous content must
			// be released or reset first.
			this.contentList.Add(index, content);
		}

		private void OnReleaseNode(GameObject obj)
		{
			if (!obj.activeSelf) {
				return;
			}

			var node = obj.GetComponent<ScrollListNode>();
			if (node == null) {
				Debug.LogError("invalid list node.");
				return;
			}

			var index = node.Index;
			if (this.contentList.ContainsKey(index)) {
				// Disposal is put off to OnFinishUpdateNode, which runs once the view reports it
				// has finished updating nodes.
				this.contentDeleteList.Add(this.contentList[index]);
				this.contentList.Remove(index);
			}

			// Clears the stored data so that Equals no longer matches the item this node last
			// showed.
			node.ClearData();
		}

		private void OnFinishUpdateNode()
		{
			if (this.contentDeleteList.Count == 0) {
				return;
			}

			foreach (var content in this.contentDeleteList) {
				// データの削除
				content.Dispose();
			}

			// リセット
			this.contentDeleteList.Clear();
		}

		private void OnPullToRefresh(bool direction)
		{
			this.StartPullToRefresh(direction);
		}

		public void ActionNodeAll(Action<RectTransform> action)
		{
			this.scrollList.ActionNodeAll(action);
		}

		public Vector2 GetCellSize() {
			return scrollList.GetCellSize();
		}

	}
}
