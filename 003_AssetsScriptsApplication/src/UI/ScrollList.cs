/*
 * Recycling scroll list: a fixed pool of instantateNodeCount node RectTransforms is laid out
 * inside a ScrollRect content sized for maxCount data items. As the content scrolls, nodes leaving
 * one end are moved to the other end and rebound through onReleaseNode and onUpdateNode.
 * Initialize builds the pool and sizes the content, then UpdateNodePosition runs every frame,
 * comparing ContentPosition with diffPreFramePosition to advance or rewind NodeNo, while
 * FinishUpdateNode reports frames on which the position did not move. ResetScroll, Refresh,
 * RefreshWithList and RemoveAtIndex rebind the pool after data changes, stopping the coroutines
 * before rearranging nodeList and restarting them afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    [ExecuteInEditMode]
    public class ScrollList : MonoBehaviour, IEndDragHandler
    {
        /// <summary>
        /// Optional factories: when null, Initialize instantiates nodePrefab and Terminate destroys
        /// the node's GameObject.
        /// </summary>
        public Func<RectTransform> FuncCreateNode;
        public Action<RectTransform> actionDestroyNode;

        /// <summary>
        /// onUpdateNode receives the data index a node now shows, and onReleaseNode runs before a
        /// node is rebound; these two and onFinishUpdateNode are invoked without null checks,
        /// unlike onMoveEnd and onPullToRefresh.
        /// </summary>
        public Action<int, GameObject> onUpdateNode;
        public Action onFinishUpdateNode;
        public Action<GameObject> onReleaseNode;
        public Action<int> onMoveEnd;
        public Action<bool> onPullToRefresh;

        enum Direction
        {
            Vertical,
            Horizontal,
        }

        [SerializeField]
        private ScrollRect scrollRect;
        [SerializeField]
        private RectTransform viewPort;
        [SerializeField]
        private RectTransform content;

        [SerializeField]
        private Direction direction;

        /// <summary>
        /// Chooses the layout in CalcNodePositionByIndex; None lays nodes in a single line along
        /// direction.
        /// </summary>
        private enum Grid
        {
            None,
            Column,
            Row,
        }
        [SerializeField]
        private Grid grid;

        /// <summary>
        /// Normalized scroll range counted as an ordinary drag end; a release outside it,
        /// overscrolled past either end by more than the 0.0001 slack, raises onPullToRefresh.
        /// </summary>
        [SerializeField]
        private Vector2 skipRangeOfPTR = new Vector2(0.0f - 0.0001f, 1.0f + 0.0001f);

        [SerializeField]
        private Vector2 cellSize;
        [SerializeField]
        private Vector2 padding;
        [SerializeField]
        private Vector2 margin;

        /// <summary>
        /// How many node lengths ContentPosition must run ahead of diffPreFramePosition before a
        /// row is recycled from the front to the back.
        /// </summary>
        [SerializeField]
        private int updateNodeScaleNum = 2;

        /// <summary>
        /// Set only in Awake for Column or Row grids and zero otherwise, which NodeOffset treats as
        /// one node per step.
        /// </summary>
        private int columnCount;
        private int rowCount;

        /// <summary>
        /// Pool size and data count, both set by callers; the recycling coroutines run only while
        /// maxCount exceeds the pool size.
        /// </summary>
        public int instantateNodeCount;
        public int maxCount;
        /// <summary>
        /// Scroll distance already accounted for by recycling, kept in steps of NodeScale;
        /// ContentPosition minus this decides the next advance or rewind.
        /// </summary>
        private float diffPreFramePosition;

        [SerializeField]
        private RectTransform nodePrefab;
        private List<RectTransform> nodeList = new List<RectTransform>();
        public List<RectTransform> NodeList
        {
            get { return nodeList; }
        }
        /// <summary>
        /// Number of recycle steps the pool window has advanced from the start of the data.
        /// </summary>
        public int NodeNo { get; private set; }

        /// <summary>
        /// Non-null means running; the start and stop helpers use this to avoid duplicates.
        /// </summary>
        protected Coroutine updateNodePositionCoroutine;
        protected Coroutine finishUpdateNodePositionCoroutine;

        /// <summary>
        /// contentPositionのY座標
        /// </summary>
        /// <value>The content position.</value>
        private float ContentPosition
        {
            // Grows as the list moves forward: the content moves up for Vertical and left for
            // Horizontal, hence the sign flip on x.
            get { return direction == Direction.Vertical ? (content.anchoredPosition.y - padding.y) : (-content.anchoredPosition.x + padding.x); }
        }

        private float NodeScale
        {
            get { return direction == Direction.Vertical ? cellSize.y : cellSize.x; }
        }

        /// <summary>
        /// Nodes moved per recycle step: columnCount when Vertical, rowCount when Horizontal, and
        /// at least 1.
        /// </summary>
        public int NodeOffset
        {
            get
            {
                int num = direction == Direction.Vertical ? columnCount : rowCount;
                return Mathf.Max(1, num);
            }
        }

        /// <summary>
        /// Counts the cells that fit across the viewport after padding. Example: viewport width
        /// 500, padding.x 20 and cellSize.x 100 give floor(480 / 100) = 4 columns; a viewport
        /// narrower than one cell still gets 1.
        /// </summary>
        void Awake()
        {
            switch (grid)
            {
                case Grid.Row:
                    if (Mathf.Approximately(cellSize.y, 0f) == false)
                    {
                        rowCount = Mathf.Max(1, Mathf.FloorToInt((viewPort.rect.height - padding.y) / cellSize.y));
                    }
                    else
                    {
                        Debug.LogError("divide by zero.");
                    }
                    break;
                case Grid.Column:
                    if (Mathf.Approximately(cellSize.x, 0f) == false)
                    {
                        columnCount = Mathf.Max(1, Mathf.FloorToInt((viewPort.rect.width - padding.x) / cellSize.x));
                    }
                    else
                    {
                        Debug.LogError("divide by zero.");
                    }
                    break;

            }
        }

        public void Initialize()
        {
            // Nodes start inactive and are named Node0, Node1 and so on; ResetScroll later sorts
            // nodeList by these names.
            var funcCreateNode = FuncCreateNode ?? (() => Instantiate(nodePrefab.gameObject).GetComponent<RectTransform>());
            Transform parent = content.transform;
            for (int i = 0; i < instantateNodeCount; i++)
            {
                RectTransform node = null;

                node = funcCreateNode();
                node.gameObject.SetActive(false);
                node.SetParent(parent, false);

                node.name = string.Format("Node{0}", i);
                SetNodePosition(node, i);

                nodeList.Add(node);

                // Each pool slot is bound to the data index equal to its position, so indices 0 up
                // to instantateNodeCount - 1 show first.
                onUpdateNode(i, node.gameObject);
            }
            SetScrollArea();
            StartUpdateNodePositionCorutine();
        }

        /// <summary>
        /// Empties the pool and zeroes the scroll state; columnCount and rowCount from Awake are
        /// kept, and Initialize builds a new pool afterwards.
        /// </summary>
        public void Terminate()
        {
            StopUpdateNodePositionCorutine();
            NodeNo = 0;
            diffPreFramePosition = 0;
            maxCount = 0;

            content.anchoredPosition = new Vector2(0f, 0f);

            var destroyNode = actionDestroyNode ?? new Action<RectTransform>(rect =>
            {
                UnityEngine.Object.Destroy(rect.gameObject);
            });
            foreach (var node in nodeList)
            {

                destroyNode(node);

            }
            nodeList.Clear();
        }

        public void ResetScroll()
        {
            StopUpdateNodePositionCorutine();
            NodeNo = 0;
            diffPreFramePosition = 0;

            // Sorting by name puts nodes back in creation order before they are rebound to indices
            // counting from 0.
            nodeList.Sort((a, b) => string.Compare(a.name, b.name));
            int nodeNumber = 0;
            foreach (var node in nodeList)
            {
                // Every node is released, and onFinishUpdateNode is called once, before any node
                // is rebound.
                onReleaseNode(node.gameObject);
            }
            onFinishUpdateNode();
            foreach (var node in nodeList)
            {
                SetNodePosition(node, nodeNumber);
                onUpdateNode(nodeNumber, node.gameObject);
                nodeNumber++;
            }

            content.anchoredPosition = new Vector2(0f, 0f);

            SetScrollArea();
            StartUpdateNodePositionCorutine();
        }

        public void Refresh()
        {
            int num = 0;
            // Rebinds nodes in pool order to data indices starting at NodeNo, stopping after
            // instantateNodeCount nodes; only contents change, not positions.
            for (int i = NodeNo; i <= Mathf.Min((NodeNo + instantateNodeCount), maxCount); i++)
            {
                onReleaseNode(nodeList[num].gameObject);
                onUpdateNode(i, nodeList[num].gameObject);
                ++num;
                if (instantateNodeCount <= num)
                    break;
            }
            SetScrollArea();
            // Stopping and starting restarts FinishUpdateNode with a fresh last position.
            StopUpdateNodePositionCorutine();
            StartUpdateNodePositionCorutine();
        }

        /// <summary>
        /// dataのリストそのものが変化した場合のリセット
        /// </summary>
        public void RefreshWithList(System.Collections.IList list, Action<int, int> contentsAction, Action afterReuse, int removedCnt = 0)
        {
            StopUpdateNodePositionCorutine();

            Dictionary<int, RectTransform> dic = new Dictionary<int, RectTransform>();
            List<int> emptyNodeArray = new List<int>();

            //末尾が削除された場合
            if (removedCnt > 0)
            {
                // When removedCnt items were removed from the end, the window and the content step
                // back by that many node lengths, each clamped at zero. Example: NodeNo 5 and
                // removedCnt 2 give NodeNo 3.
                NodeNo -= removedCnt;
                NodeNo = Mathf.Max(NodeNo, 0);
                float cp = ContentPosition - (removedCnt) * NodeScale;

                cp = Mathf.Max(cp, 0f);

                content.anchoredPosition = new Vector2(content.anchoredPosition.x, cp);

                diffPreFramePosition -= (removedCnt) * NodeScale;
                diffPreFramePosition = Mathf.Max(diffPreFramePosition, 0f);
            }

            int activeCount = nodeList.Count;
            // First pass: for each window index whose data item already matches a node, that node
            // keeps its contents, is told its old and new index through contentsAction, and moves
            // to index i; indices with no data or no matching node are queued in emptyNodeArray.
            for (int i = NodeNo; i < (NodeNo + instantateNodeCount); ++i)
            {
                //データが無い場合は空だったら使うpoolへ
                if (i >= list.Count)
                {
                    emptyNodeArray.Add(i);
                    continue;
                }
                //データはあるがノードが作られていない場合
                int hasIndex = HasNodeIndex(list[i]);
                if (hasIndex < 0)
                {
                    emptyNodeArray.Add(i);
                    continue;
                }

                RectTransform node = nodeList[hasIndex];
                ScrollListNode scrollListNode = node.GetComponent<ScrollListNode>();
                contentsAction(scrollListNode.Index, i);

                // Removing matched nodes leaves only unmatched ones in nodeList for the second
                // pass.
                nodeList.RemoveAt(hasIndex);
                dic.Add(i, node);

                SetNodePosition(node, i);
                onUpdateNode(i, node.gameObject);
            }

            // Second pass: leftover nodes fill the queued indices in order, with
            // onFinishUpdateNode called after each release; once nodes run out, the remaining
            // indices stay unbound.
            foreach (var key in emptyNodeArray)
            {
                if (nodeList.Count == 0)
                {
                    break;
                }
                RectTransform node = nodeList[0];
                nodeList.RemoveAt(0);
                onReleaseNode(node.gameObject);
                onFinishUpdateNode();

                dic.Add(key, node);

                SetNodePosition(node, key);
                onUpdateNode(key, node.gameObject);
            }

            afterReuse();

            // nodeList is rebuilt from dic ordered by index, so pool order matches on-screen order
            // again, as the recycling coroutine expects.
            nodeList.Clear();
            foreach (var pair in from p in dic orderby p.Key select p)
            {
                nodeList.Add(pair.Value);
            }

            SetScrollArea();
            StartUpdateNodePositionCorutine();
        }

        /// <summary>
        /// Returns the position in nodeList of the first node whose ScrollListNode equals data, or
        /// -1.
        /// </summary>
        private int HasNodeIndex(object data)
        {
            int index = 0;
            foreach (var node in nodeList)
            {
                ScrollListNode scrollListNode = node.GetComponent<ScrollListNode>();
                if (scrollListNode == null)
                {
                    continue;
                }
                if (scrollListNode.Equals(data))
                {
                    return index;
                }
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Both coroutines start again only if maxCount exceeds the pool size.
        /// </summary>
        public void Restart()
        {
            StopUpdateNodePositionCorutine();
            StartUpdateNodePositionCorutine();
        }

        /// <summary>
        /// 現在位置から最も近いNodeの位置にスクロールを合わせる
        /// </summary>
        public void AdjustToCurrentNode()
        {
            // Rounds the scroll distance to the nearest node index, clamps it to 0 through
            // maxCount - 1 and jumps there without animation. Example: ContentPosition 260 with
            // NodeScale 100 gives index 3.
            int move = 0;
            if (maxCount > 0)
            {
                int index = Mathf.RoundToInt(ContentPosition / NodeScale);

                move = Mathf.Clamp(index, 0, maxCount - 1);
            }

            MoveToNodeIndex(move, 0f, false);
        }

        /// <summary>
        /// Turns a node's layout position into the content offset that brings that node to the
        /// padded start, keeping the cross axis as it is. Example: Vertical, no grid, cell height
        /// 100, index 3: node y is -300 - padding.y, so the content y becomes 300.
        /// </summary>
        public void MoveToNodeIndex(int index, float moveTime, bool isMoveOnly)
        {
            if (maxCount == 0)
            {
                return;
            }
            // Indices past the data end are logged and ignored; an empty list returns silently.
            if (index >= maxCount)
            {
                Debug.LogErrorFormat("index out of range. {0}/{1}.", index, (maxCount - 1));
                return;
            }

            Vector2 target = CalcNodePositionByIndex(index);
            switch (direction)
            {
                case Direction.Vertical:
                    target.x = content.anchoredPosition.x;
                    target.y += padding.y;
                    target.y *= -1;
                    break;
                case Direction.Horizontal:
                    target.x -= padding.x;
                    target.x *= -1;
                    target.y = content.anchoredPosition.y;
                    break;
            }

            // onMoveEnd fires after the move unless isMoveOnly is set, and also fires when the
            // content is already at the target.
            IEnumerator move = MoveToTarget(target, moveTime, () =>
            {

                if (isMoveOnly == false && onMoveEnd != null)
                {
                    onMoveEnd(index);
                }
            }
            );

            StartCoroutine(move);
        }

        public void SetContentPos(Vector2 pos)
        {
            content.anchoredPosition = pos;
        }

        public Vector2 GetContentPos()
        {
            return content.anchoredPosition;
        }

        public IEnumerator MoveToTarget(Vector2 target, float moveTime, Action onFinish = null)
        {
            Vector2 now = content.anchoredPosition;
            if (now != target)
            {
                // An instant jump first places the content one pool length short of the target and
                // steps NodeNo and diffPreFramePosition to that point without rebinding; once the
                // content sits at target, the restarted UpdateNodePosition, if it runs, rebinds
                // nodes over the remaining distance on later frames.
                if (moveTime <= 0f)
                {
                    StopUpdateNodePositionCorutine();

                    Vector2 nowTarget = target;
                    switch (direction)
                    {
                        case Direction.Vertical:
                            nowTarget.y -= Mathf.Min(NodeScale * (instantateNodeCount));
                            break;
                        case Direction.Horizontal:
                            nowTarget.x += Mathf.Min(NodeScale * (instantateNodeCount));
                            break;
                    }
                    content.anchoredPosition = nowTarget;

                    while ((ContentPosition - diffPreFramePosition) > NodeScale * updateNodeScaleNum)
                    {
                        diffPreFramePosition += NodeScale;
                        NodeNo++;
                    }
                    while ((NodeNo > 0) && (ContentPosition - diffPreFramePosition < 0))
                    {
                        diffPreFramePosition -= NodeScale;
                        NodeNo--;
                    }

                    StartUpdateNodePositionCorutine();
                }

                // Otherwise the content is lerped from its start to target over moveTime, one step
                // per end of frame, and snapped to target at the end.
                float time = 0f;
                while (time < moveTime)
                {
                    time += Time.deltaTime;

                    content.anchoredPosition = Vector2.Lerp(now, target, time / moveTime);
                    yield return YieldCache.WaitForEndOfFrame;
                }

                content.anchoredPosition = target;
            }

            if (onFinish != null)
            {
                onFinish();
            }
        }

        /// <summary>
        /// Contentのサイズ変更
        /// </summary>
        private void SetScrollArea()
        {
            switch (direction)
            {
                case Direction.Vertical:
                    float height = (columnCount != 0) ? (cellSize.y * Mathf.CeilToInt((float)maxCount / (float)columnCount)) : (cellSize.y * maxCount);

                    content.sizeDelta = new Vector2(viewPort.rect.width, height + padding.y + margin.y);
                    break;
                case Direction.Horizontal:
                    float width = (rowCount != 0) ? (cellSize.x * Mathf.CeilToInt((float)maxCount / (float)rowCount)) : (cellSize.x * maxCount);

                    content.sizeDelta = new Vector2(width + padding.x + margin.x, viewPort.rect.height);
                    break;
            }
        }

        /// <summary>
        /// node位置へ移動
        /// </summary>
        /// <param name="node">ｒectTransform.</param>
        /// <param name="index">Index.</param>
        private void SetNodePosition(RectTransform node, int index)
        {
            node.anchoredPosition = CalcNodePositionByIndex(index);
        }

        /// <summary>
        /// Column grids fill across, then down: with 4 columns, index 5 lands in column 1 of row 1.
        /// Row grids fill down, then across. y is negative because nodes are placed downward from
        /// the content's top.
        /// </summary>
        private Vector2 CalcNodePositionByIndex(int index)
        {
            switch (grid)
            {
                case Grid.Column:
                    return new Vector2((cellSize.x * (index % columnCount)) + padding.x, -(cellSize.y * (index / columnCount)) - padding.y);
                case Grid.Row:
                    return new Vector2((cellSize.x * (index / rowCount)) + padding.x, -(cellSize.y * (index % rowCount)) - padding.y);
                default:
                    if (direction == Direction.Vertical)
                        return new Vector2(padding.x, -(cellSize.y * index) - padding.y);
                    else
                        return new Vector2((cellSize.x * index) + padding.x, -padding.y);
            }
        }

        /// <summary>
        /// NodeのPositionを更新するコルーチンスタート
        /// </summary>
        protected virtual void StartUpdateNodePositionCorutine()
        {
            // Both coroutines start together and only when there are more items than nodes; the
            // null check keeps a repeated call from starting duplicates.
            if (updateNodePositionCoroutine == null && (maxCount > instantateNodeCount))
            {
                updateNodePositionCoroutine = StartCoroutine(UpdateNodePosition());
                finishUpdateNodePositionCoroutine = StartCoroutine(FinishUpdateNode());
            }
        }

        protected virtual void StopUpdateNodePositionCorutine()
        {
            if (updateNodePositionCoroutine != null)
            {
                StopCoroutine(updateNodePositionCoroutine);
                updateNodePositionCoroutine = null;
            }
            if (finishUpdateNodePositionCoroutine != null)
            {
                StopCoroutine(finishUpdateNodePositionCoroutine);
                finishUpdateNodePositionCoroutine = null;
            }
        }

        /// <summary>
        /// Rebinds the pool after the data item at index is removed. Nodes after it drop one index,
        /// and the node that showed it is reused at the end of the window or, if the window already
        /// reaches the data end, at the front, with the content moved back one node so visible rows
        /// stay in place.
        /// </summary>
        public void RemoveAtIndex(int index)
        {
            StopUpdateNodePositionCorutine();

            RectTransform released = null;
            ScrollListNode firstNode = nodeList[0].GetComponent<ScrollListNode>();
            if (firstNode == null)
            {
                return;
            }
            int minIndex = firstNode.Index;

            int id = firstNode.Index;
            List<RectTransform> newNodeList = new List<RectTransform>();
            foreach (var node in nodeList)
            {
                //非表示のNodeはそのまま前に出す
                if (node.gameObject.activeSelf == false)
                {
                    // When the data exactly fills the pool, hidden nodes take indices just before
                    // the window and NodeNo steps back; otherwise they follow the running id.
                    if (maxCount == instantateNodeCount && minIndex >= 0)
                    {
                        minIndex--;
                        if (NodeNo > 0)
                        {
                            NodeNo--;
                        }
                        newNodeList.Insert(0, node);
                        SetNodePosition(node, minIndex);
                        onUpdateNode(minIndex, node.gameObject);
                    }
                    else
                    {
                        newNodeList.Add(node);
                        SetNodePosition(node, id);
                        onUpdateNode(id, node.gameObject);
                        ++id;
                    }
                    continue;
                }

                //可視Nodeの後ろにつめる
                ScrollListNode scrollListNode = node.GetComponent<ScrollListNode>();
                if (scrollListNode == null)
                {
                    return;
                }

                id = Mathf.Max(scrollListNode.Index, id);   //非表示の途中にnullができる為、監視しておく
                // The node showing the removed item is held back as released and rebound after the
                // loop.
                if (id == index)
                {
                    released = node;
                    onReleaseNode(node.gameObject);
                    continue;
                }
                else if (id > index)
                {
                    // Example: removing index 4 from nodes 3, 4, 5, 6 leaves 3, 4, 5 on the
                    // shifted nodes while id keeps the original 6, which released takes unless id
                    // has reached maxCount.
                    scrollListNode.Index--;
                }

                SetNodePosition(node, scrollListNode.Index);
                newNodeList.Add(node);
            }
            nodeList = newNodeList;

            if (maxCount < instantateNodeCount || id < maxCount)
            {
                nodeList.Add(released);
            }
            else
            {
                id = minIndex - 1;
                nodeList.Insert(0, released);
                // Moving the content and diffPreFramePosition back by the same NodeScale keeps
                // their difference, so the coroutine does not recycle in response.
                diffPreFramePosition -= NodeScale;

                Vector2 contentPos = content.anchoredPosition;
                switch (direction)
                {
                    case Direction.Vertical:
                        contentPos.y -= NodeScale;
                        break;
                    case Direction.Horizontal:
                        contentPos.x += NodeScale;
                        break;
                }
                content.anchoredPosition = contentPos;
                if (NodeNo > 0)
                {
                    NodeNo--;
                }
            }
            SetNodePosition(released, id);
            onUpdateNode(id, released.gameObject);

            SetScrollArea();
            StartUpdateNodePositionCorutine();
        }

        /// <summary>
        /// nodeの位置を修正
        /// </summary>
        /// <returns>The node position.</returns>
        protected IEnumerator UpdateNodePosition()
        {
            while (true)
            {
                // Forward: while the content runs more than updateNodeScaleNum node lengths past
                // diffPreFramePosition, the first NodeOffset nodes move to the back and are
                // rebound to the indices just past the pool. Example: pool 10, offset 1 and NodeNo
                // 0 rebind nodes[0] to index 10, and NodeNo becomes 1.
                while ((ContentPosition - diffPreFramePosition) > NodeScale * updateNodeScaleNum)
                {
                    diffPreFramePosition += NodeScale;

                    int offset = NodeOffset;
                    int start = instantateNodeCount + (NodeNo * offset);
                    for (int i = start; i < (start + offset); ++i)
                    {
                        RectTransform pre = nodeList[0];
                        onReleaseNode(pre.gameObject);

                        nodeList.RemoveAt(0);

                        nodeList.Add(pre);

                        SetNodePosition(pre, i);
                        onUpdateNode(i, pre.gameObject);
                    }
                    NodeNo++;
                }


                // Backward: while scrolled before diffPreFramePosition, NodeNo steps back and the
                // last NodeOffset nodes move to the front, rebound from the highest index of that
                // step down to NodeNo times the offset, so nodeList stays in index order.
                while ((NodeNo > 0) && ((ContentPosition - diffPreFramePosition) < 0))
                {
                    diffPreFramePosition -= NodeScale;

                    NodeNo--;
                    int nodePos = nodeList.Count - 1;

                    int offset = NodeOffset;
                    int start = (NodeNo * offset) + (offset - 1);
                    for (int i = start; i >= (NodeNo * offset); --i)
                    {
                        RectTransform last = nodeList[nodePos];
                        onReleaseNode(last.gameObject);

                        nodeList.RemoveAt(nodePos);
                        nodeList.Insert(0, last);

                        SetNodePosition(last, i);
                        onUpdateNode(i, last.gameObject);
                    }
                }

                // The loops run once per frame, so a fast fling can recycle several steps in one
                // frame.
                yield return YieldCache.WaitForEndOfFrame;
            }
        }

        /// <summary>
        /// Calls onFinishUpdateNode on every frame whose scroll distance matches the previous
        /// frame's, so it repeats each frame while the list is still rather than once.
        /// </summary>
        protected IEnumerator FinishUpdateNode()
        {
            float lastPosition = ContentPosition;

            while (true)
            {
                if (Mathf.Approximately(lastPosition, ContentPosition))
                {
                    onFinishUpdateNode();
                }
                lastPosition = ContentPosition;

                yield return YieldCache.WaitForEndOfFrame;
            }
        }

        public void ActionNodeAll(System.Action<RectTransform> action)
        {
            foreach (var node in nodeList)
            {
                action(node);
            }
        }

        /// <summary>
        /// 単体のセルサイズを取得する
        /// </summary>
        public Vector2 GetCellSize()
        {
            return cellSize;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (onPullToRefresh == null)
            {
                return;
            }
            // Reads the horizontal position if the ScrollRect scrolls horizontally, else the
            // vertical one; elastic overscroll pushes the value outside 0 to 1.
            float normalized = scrollRect.horizontal
                ? scrollRect.horizontalNormalizedPosition
                : scrollRect.verticalNormalizedPosition;

            var skipRange = skipRangeOfPTR;
            var from = skipRange.x;
            var to = skipRange.y;

            if (from <= normalized && normalized <= to)
            {
                return;
            }

            // True when pulled past the right end horizontally or past the bottom vertically,
            // where the vertical value runs from 1 at the top to 0 at the bottom. Example: a
            // vertical release at -0.05 gives true, and one at 1.05 gives false.
            bool isInvert = scrollRect.horizontal
                ? normalized > 1.0f
                : normalized < 0.0f;
            onPullToRefresh(isInvert);
        }
    }
}
