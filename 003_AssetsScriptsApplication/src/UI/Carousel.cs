/*
 * Runs a horizontally swiping carousel that shows many logical items with a small, fixed pool of
 * node views, moving the views from one end to the other as the content scrolls. A logical
 * position, shift, is an integer that grows without bound when looping and is mapped to an item
 * index by modulo. Buttons, the auto timer and drags all end in MoveTo, which starts a tween of
 * the content's x position. During the tween, UpdateShift advances shift and recycles nodes each
 * time a node boundary is crossed. An ICarouselController found on controllerObj is told which
 * item each recycled node must show, and when moves start and end. Setup must run before the
 * carousel reacts to input, because Awake leaves it blocked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Util;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Application.UI
{
    /// <summary>
    /// Drag input arrives through the three event-handler interfaces, and only one pointer is
    /// followed per drag.
    /// </summary>
    public class Carousel
        : MonoBehaviour
            , IBeginDragHandler
            , IDragHandler
            , IEndDragHandler
    {
        [SerializeField] private List<Indicator> indicators = new List<Indicator>();
        [SerializeField] private GameObject controllerObj;
        [SerializeField] private RectTransform content;
        /// <summary>
        /// Pool of node views; their count sets how many neighbours can be laid out around the
        /// centered one.
        /// </summary>
        [SerializeField] private List<GameObject> nodes;
        [SerializeField] private Vector2 spacing;
        [SerializeField] private UIButton button;
        [SerializeField] private CarouselAnim carouselAnim;
        /// <summary>
        /// Scale at one content step from the center (x) and at the center (y); the default (1,1)
        /// turns scaling off.
        /// </summary>
        [SerializeField] private Vector2 scaleRange = Vector2.one;
        /// <summary>
        /// Position in nodes of the view that sits at the center when Setup is given index 0.
        /// </summary>
        [SerializeField] private int startNodeIndex;
        [SerializeField] private UIButton leftButton;
        [SerializeField] private UIButton rightButton;
        /// <summary>
        /// Minimum last-frame horizontal delta, in pixels, for a drag end to count as a swipe.
        /// </summary>
        [SerializeField] private float swipeDelta = 10f;
        [SerializeField] private float swipeAngle = 90f;
        /// <summary>
        /// Average drag speed, in pixels per second, above which a drag counts as a swipe even with
        /// a small final delta.
        /// </summary>
        [SerializeField] private float swipeSpeed = 500f;
        /// <summary>
        /// Each multiple of this speed skips one more item on a swipe, up to three.
        /// </summary>
        [SerializeField] private float swipeMulSpeed = 6000f;
        [SerializeField] private float duration = 0.5f;
        /// <summary>
        /// Seconds of idle time before auto mode advances one item.
        /// </summary>
        [SerializeField] private float autoInterval = 5f;
        [SerializeField] private bool sound = true;
        [SerializeField] private RectTransform indicator;
        [SerializeField] private bool loop;
        [SerializeField] private bool auto;

        /// <summary>
        /// Receives node content updates and move notifications; fetched in Awake.
        /// </summary>
        private ICarouselController controller;
        /// <summary>
        /// Node RectTransforms in left-to-right order; recycling moves entries between the list
        /// ends to keep this order.
        /// </summary>
        private List<RectTransform> nodeRects;
        /// <summary>
        /// Logical position of the centered item; the content's center x is -shift * ContentSize.x,
        /// and CalcIndex maps it to 0..maxIndex.
        /// </summary>
        private int shift;
        /// <summary>
        /// Target shift for which a node was last prepared, so RelocateNodes prepares each step
        /// only once.
        /// </summary>
        private int nextShift;
        /// <summary>
        /// Nearest shift when the drag began, advanced as the drag commits steps; swipe targets are
        /// counted from it.
        /// </summary>
        private int dragShift;
        /// <summary>
        /// Index into nodeRects of the node at the center.
        /// </summary>
        private int currentNodeIndex;
        private Direction draggingDirection;
        private float dragTime;
        /// <summary>
        /// Keeps OnMoveCarousel(false) to one call per move; cleared when the move ends.
        /// </summary>
        private bool isMoveStartNotified;
        /// <summary>
        /// Last valid item index; -1 until Setup finds at least one item.
        /// </summary>
        private int maxIndex = -1;
        private bool pausedWhenDrag;
        /// <summary>
        /// int.MinValue means no drag is being tracked.
        /// </summary>
        private int dragPointerId = int.MinValue;
        /// <summary>
        /// Idle time counted toward autoInterval; reset on setup, drag start and move end.
        /// </summary>
        private float autoDeltaTime;

        public int IndicatorCount
        {
            get { return indicators.Count; }
        }

        private Vector2 ContentSize
        {
            // One step between nodes: the content rect's size plus spacing.
            get { return content.sizeDelta + spacing; }
        }

        private Vector2 ContentPosition
        {
            get { return content.anchoredPosition; }
        }

        private Vector2 CenterPosition
        {
            get { return CalcCenterPosition(shift); }
        }

        private Vector2 DiffCenterPosition
        {
            // Offset of the content from the center of the current shift; a positive x means it
            // lies right of center, which GetDirection reads as Reverse.
            get { return ContentPosition - CenterPosition; }
        }

        private int CurrentIndex
        {
            // Item index for the current shift, e.g. shift -1 with five items gives 4.
            get { return CalcIndex(shift); }
        }

        private int MaxNodeIndex
        {
            get { return nodeRects.Count - 1; }
        }

        /// <summary>
        /// Reverse moves toward lower shifts (content slides right), Forward toward higher shifts.
        /// </summary>
        public enum Direction
        {
            Reverse = -1,
            Current = 0,
            Forward = 1,
        }

        [Serializable]
        private class Indicator
        {
            [SerializeField] private Toggle toggle;
            [SerializeField] private UIButton button;

            public void SetActive(bool active)
            {
                this.toggle.gameObject.SetActive(active);
            }

            public void On(bool isOn)
            {
                this.toggle.isOn = isOn;
                if (this.button != null)
                {
                    // The button of the active indicator is disabled, so the current page cannot
                    // be clicked again.
                    this.button.interactable = !isOn;
                }
            }

            public void AddButtonListener(int index, Action<int> callback)
            {
                if (this.button != null)
                {
                    this.button.onClick.AddListener(() => callback(index));
                }
            }
        }

        /// <summary>
        /// Returns the previous, current and next items with wrap-around. For example, index 0 of
        /// {a,b,c} gives {c,a,b}; with two items, both sides hold the other item; with one, the
        /// sides are null. An index past the end logs an error and falls back to {null, first,
        /// null}.
        /// </summary>
        public static T[] GetRange3At<T>(int index, List<T> list)
            where T : class
        {
            if (list.Count > 0 && index >= list.Count)
            {
                Debug.LogErrorFormat("Index out of range {0}/{1}", index, list.Count);
                return new T[] {null, list[0], null};
            }

            switch (list.Count)
            {
                case 0:
                    return new T[] {null, null, null};
                case 1:
                    return new[] {null, list[0], null};
                case 2:
                    if (index == 0)
                    {
                        return new [] {list[1], list[0], list[1]};
                    }
                    return new [] {list[0], list[1], list[0]};
            }
            var max = list.Count - 1;
            if (index == 0)
            {
                return new[] {list[max], list[0], list[1]};
            }
            if (index == max)
            {
                return new[] {list[max - 1], list[max], list[0]};
            }
            return new[] {list[index - 1], list[index], list[index + 1]};
        }

        /// <summary>
        /// A positive x delta, meaning the finger or content moves right, means going back to a
        /// lower shift.
        /// </summary>
        private static Direction GetDirection(Vector2 delta)
        {
            if (delta.x > 0f)
            {
                return Direction.Reverse;
            }
            else if (delta.x < 0f)
            {
                return Direction.Forward;
            }
            else
            {
                return Direction.Current;
            }
        }

        #region Api

        /// <summary>
        /// Polls the content every frame and emits whenever its anchoredPosition changes.
        /// </summary>
        public IObservable<Vector2> OnContentEveryValueChanged()
        {
            return
                content
                    .ObserveEveryValueChanged(x => x.anchoredPosition);
        }

        /// <summary>
        /// Each call makes a new Subject and a new subscription to the node button. A click emits
        /// the current item index, but only after Setup and while no move or drag is running.
        /// </summary>
        public IObservable<int> OnClickNodeObservable()
        {
            var e = new Subject<int>();
            this.button
                .OnClickAsObservable()
                .Where(_ => (!this.isBlock && this.maxIndex >= 0))
                .Subscribe(_ => e.OnNext(CurrentIndex));
            return e;
        }

        /// <summary>
        /// Resets all position state so that item index is centered, then lays out the nodes and
        /// asks the controller to fill them. The number of usable items is capped by the indicator
        /// count when indicators exist.
        /// </summary>
        public void Setup(int count, int index = 0)
        {
            // An index outside the items or the indicators falls back to 0; a count of 0 gives no
            // error log.
            if (index >= count || (indicators.Count > 0 && index >= indicators.Count))
            {
                if (count != 0)
                {
                    Debug.LogErrorFormat("index out of range {0}/{1}", index, count);
                }
                index = 0;
            }
            this.isBlock = false;
            this.maxIndex = -1;
            this.shift = index;
            this.nextShift = index;
            this.currentNodeIndex = this.startNodeIndex + index;
            this.autoDeltaTime = 0f;
            // With no items, all nodes are hidden, and maxIndex stays -1, so CanMove stays false.
            this.nodes.ForEach(node => node.gameObject.SetActive(count > 0));

            if (count <= 0)
            {
                ChangeActiveNavigator(index);
                //disable indicators
                DisableIndicators();
                return;
            }
            if (indicators.Count > 0)
            {
                for (var i = 0; i < indicators.Count; i++)
                {
                    if (i < count)
                    {
                        indicators[i].SetActive(true);
                    }
                    else
                    {
                        indicators[i].SetActive(false);
                    }
                    indicators[i].On(false);
                }
                indicators[index].On(true);
                // Capping maxIndex keeps every CalcIndex result a valid indicator index, e.g. 7
                // items with 5 indicators gives maxIndex 4.
                this.maxIndex = Mathf.Min(count, indicators.Count) - 1;
                LayoutRebuilder.MarkLayoutForRebuild(indicator);
            }
            else
            {
                this.maxIndex = count - 1;
            }
            ChangeActiveNavigator(index);
            // Runs before the controller call so that the nodes are already in order and
            // positioned.
            AdjustPosition();

            if (this.controller != null)
            {
                this.controller.OnSetupCarouselNode(this.CurrentIndex, this.nodeRects.Select(o => o.gameObject).ToList());
            }
        }

        /// <summary>
        /// Snaps the content back to the nearest exact item after a pause, with shift reduced to
        /// its 0..maxIndex form, and has the controller refill the nodes; it does nothing before
        /// Setup.
        /// </summary>
        public void Resume()
        {
            if (this.maxIndex < 0)
            {
                return;
            }
            this.autoDeltaTime = 0f;

            if (this.controller != null)
            {
                this.shift = this.CurrentIndex;
                this.nextShift = this.shift;
                this.currentNodeIndex = this.shift + this.startNodeIndex;
                AdjustPosition();

                this.controller.OnSetupCarouselNode(this.CurrentIndex, this.nodeRects.Select(o => o.gameObject).ToList());
            }
        }

        #endregion

        /// <summary>
        /// Lays nodes one step apart with startNodeIndex at x 0, then rotates nodes from the left
        /// end to the right until the centered node is not past the middle of the list. For
        /// example, with three nodes of width 100, startNodeIndex 1 and shift 2, currentNodeIndex
        /// starts at 3. Two rotations leave positions 100, 200, 300 with currentNodeIndex 1, and
        /// the content at -200, which is the center of shift 2.
        /// </summary>
        void AdjustPosition()
        {
            this.carouselAnim.DoKill();
            this.nodeRects = this.nodes.Select(node => node.GetComponent<RectTransform>()).ToList();

            var i = -this.startNodeIndex;
            foreach (var it in this.nodeRects)
            {
                it.anchoredPosition = new Vector2(ContentSize.x, 0f) * i++;
            }
            var max = MaxNodeIndex;
            // Stops once the nodes after the center are no fewer than the nodes before it.
            while (this.currentNodeIndex > max - this.currentNodeIndex)
            {
                var first = this.nodeRects[0];
                first.anchoredPosition = this.nodeRects[max].anchoredPosition + new Vector2(ContentSize.x, 0f);
                this.nodeRects.RemoveAt(0);
                this.nodeRects.Add(first);
                --this.currentNodeIndex;
            }
            this.content.anchoredPosition = -this.nodeRects[this.currentNodeIndex].anchoredPosition;

            UpdateNodesScale(this.shift);
        }

        #region MonoBehaviour

        /// <summary>
        /// True while a tween or drag is running, and from Awake until Setup; it stops button
        /// clicks and the auto timer.
        /// </summary>
        private bool isBlock;

        /// <summary>
        /// Left and right buttons are wired only when both are assigned; each click plays a sound
        /// if enabled and moves one item.
        /// </summary>
        void Awake()
        {
            this.controller = this.controllerObj.GetComponent<ICarouselController>();
            if (this.controller == null)
            {
                Debug.LogError("ICarouselController not implemented");
            }

            if (this.leftButton != null && this.rightButton != null)
            {
                this.leftButton
                    .onClick.AsObservable()
                    .Where(_ => (!this.isBlock))
                    .Subscribe(_ =>
                    {
                        if (this.sound)
                        {
                            Sound.Instance.Play(new Sound.PlayInfoSystemSe(0));
                        }
                        MovePrev();
                    })
                    .AddTo(this);
                this.rightButton
                    .onClick.AsObservable()
                    .Where(_ => (!this.isBlock))
                    .Subscribe(_ =>
                    {
                        if (this.sound)
                        {
                            Sound.Instance.Play(new Sound.PlayInfoSystemSe(0));
                        }
                        MoveNext();
                    })
                    .AddTo(this);
            }
            DisableIndicators();
            // Keeps input off until Setup provides items.
            this.isBlock = true;
        }

        /// <summary>
        /// Counts idle time while unblocked; once past autoInterval, it tries MoveNext each frame
        /// until a move starts and blocks it.
        /// </summary>
        private void Update()
        {
            if (this.auto && !this.isBlock)
            {
                if (this.autoDeltaTime > this.autoInterval)
                {
                    this.MoveNext();
                }
                else
                {
                    this.autoDeltaTime += Time.deltaTime;
                }
            }
        }

        private void MovePrev()
        {
            // Without loop, going back stops at item 0.
            if (CurrentIndex - 1 >= 0 || this.loop)
            {
                MoveTo(shift - 1, Direction.Reverse);
            }
        }

        private void MoveNext()
        {
            if (CurrentIndex + 1 <= maxIndex || this.loop)
            {
                MoveTo(shift + 1, Direction.Forward);
            }
        }
        /// <summary>
        /// Ignored when fewer than two items exist. It blocks input, prepares a node on the side of
        /// travel, and tweens the content x to the target shift's center, with callbacks on each
        /// step and at the end.
        /// </summary>
        private void MoveTo(int shift, Direction direction)
        {
            if (!CanMove)
            {
                return;
            }
            this.isBlock = true;
            this.draggingDirection = direction;
            // Prepares from the current shift, not the target; steps further away are prepared by
            // UpdateShift as each boundary is passed.
            RelocateNodes(this.shift, direction);
            var posX = this.CalcCenterPosition(shift).x;
            this.carouselAnim.DoMoveX(this.content, ContentPosition.x, posX, this.duration, OnMovingCallback(direction), OnMoveEndCallback(shift, direction));
        }

        /// <summary>
        /// Called on each tween step, so a multi-item move commits its intermediate steps one by
        /// one.
        /// </summary>
        private Action OnMovingCallback(Direction direction)
        {
            return () =>
            {
                UpdateShift(direction);
                UpdateNodesScale(this.shift);
            };
        }

        /// <summary>
        /// Finishes the move: it commits any last step that UpdateShift did not reach, unblocks
        /// input, restarts the auto timer and reports the end to the controller.
        /// </summary>
        private Action OnMoveEndCallback(int shift, Direction direction)
        {
            return () =>
            {
                UpdateShift(direction);
                UpdateNodesScale(shift);
                MoveEnd(this.shift, shift);
                // UpdateShift commits a step only once the content passes that step's center, so
                // an exact landing may leave the final step to this branch.
                if (this.shift != shift)
                {
                    switch (direction)
                    {
                        case Direction.Forward:
                            this.currentNodeIndex++;
                            break;
                        case Direction.Reverse:
                            this.currentNodeIndex--;
                            break;
                    }
                    this.shift = shift;
                }
                this.isMoveStartNotified = false;
                this.isBlock = false;
                this.autoDeltaTime = 0f;

                this.controller.OnMoveCarousel(true);
            };
        }

        /// <summary>
        /// Asks the controller to fill tailNode with the item that will be shown at nextShift.
        /// </summary>
        private void MovePrepare(int nextShift, RectTransform tailNode, Direction direction)
        {
            if (this.controller != null)
            {
                this.controller.OnUpdateCarouselNode(this.CalcIndex(nextShift), tailNode.gameObject, direction);
            }
        }

        /// <summary>
        /// Updates indicators and navigation buttons, and hands the controller the node at the
        /// trailing end of the list (the first node for Forward, the last for Reverse).
        /// </summary>
        private void MoveEnd(int beforeShift, int afterShift)
        {
            if (beforeShift != afterShift)
            {
                var direction = (Direction)((beforeShift < afterShift) ? 1 : -1);
                ChangeActiveIndicator(CalcIndex(beforeShift), CalcIndex(afterShift));
                ChangeActiveNavigator(CalcIndex(afterShift));
                var node = direction == Direction.Forward ? nodeRects[0] : nodeRects[MaxNodeIndex];
                if (this.controller != null)
                {
                    this.controller.OnMovedCarouselNode(this.CalcIndex(beforeShift), this.CalcIndex(afterShift), node.gameObject, direction);
                }
            }
        }

        #endregion

        #region Calc

        /// <summary>
        /// Rounds the content x to the nearest shift. For example, with a step of 100, x -140 gives
        /// (-140-50)/100 = -1.9, so shift 1; x -160 gives -2.1, so shift 2.
        /// </summary>
        private int CalcCurrentShift()
        {
            var x = ContentPosition.x;
            var cs = ContentSize.x;
            var hcs = cs / 2f;
            var index = x >= 0 ? (x + hcs) / cs : (x - hcs) / cs;
            return (int)(-index);
        }

        private Vector2 CalcCenterPosition(int shift)
        {
            return ContentSize * -shift;
        }

        /// <summary>
        /// Wraps negative shifts into range, e.g. shift -1 with maxIndex 4 gives 4; before Setup it
        /// returns -1.
        /// </summary>
        private int CalcIndex(int shift)
        {
            var range = maxIndex + 1;
            if (range > 0)
            {
                var index = shift % range;
                if (index < 0)
                {
                    return range + index;
                }
                return index;
            }
            else
            {
                return maxIndex;
            }
        }

        #endregion

        #region Move

        /// <summary>
        /// Tracks the content while it moves and returns true when one step toward the nearest
        /// shift is committed. A step counts only once the content has passed the next center in
        /// the given direction. For example, with a step of 100, going Forward from shift 0 at x
        /// -60, nearest shift is already 1, but nothing commits until x is below -100.
        /// </summary>
        private bool UpdateShift(Direction direction)
        {
            var currentShift = CalcCurrentShift();
            var curDirection = GetDirection(this.DiffCenterPosition);
            // Same shift, but the movement turned toward the side the content is now offset to, so
            // a node must be prepared on that side.
            if (this.shift == currentShift
                && this.draggingDirection != direction && direction != Direction.Current && direction == curDirection)
            {
                this.draggingDirection = direction;
                RelocateNodes(shift, direction);
            }
            if (this.shift != currentShift && direction == curDirection)
            {
                if (!this.isMoveStartNotified && this.shift != currentShift)
                {
                    this.isMoveStartNotified = true;
                    this.controller.OnMoveCarousel(false);
                }
                var s = this.shift;
                if (currentShift > this.shift)
                {
                    ++s;
                }
                else if (currentShift < this.shift)
                {
                    --s;
                }
                var pos = this.CalcCenterPosition(s);
                // Committing moves the center node pointer, updates indicators, prepares the next
                // node beyond s and stores s.
                if ((direction == Direction.Forward && ContentPosition.x < pos.x) ||
                    (direction == Direction.Reverse && ContentPosition.x > pos.x))
                {
                    if (s > this.shift)
                    {
                        this.currentNodeIndex++;
                    }
                    else if (s < this.shift)
                    {
                        this.currentNodeIndex--;
                    }
                    this.MoveEnd(this.shift, s);
                    RelocateNodes(s, direction);
                    this.shift = s;
                    this.draggingDirection = direction;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A node's scale falls linearly with its distance from the viewport center. For example,
        /// with scaleRange (0.8, 1) and a step of 100, a node 50 away gets a factor of 0.5, so
        /// scale 0.9; nodes a full step or more away get 0.8.
        /// </summary>
        private void UpdateNodesScale(int shift)
        {
            if (this.scaleRange == Vector2.one)
            {
                return;
            }

            foreach (var node in nodeRects)
            {
                var diffX = node.anchoredPosition.x + ContentPosition.x;
                float cx = 1.0f - Mathf.Clamp01(Mathf.Abs(diffX / ContentSize.x));
                float m = Mathf.Lerp(this.scaleRange.x, this.scaleRange.y, cx);
                node.localScale = new Vector3(m, m, 1.0f);
            }
        }

        /// <summary>
        /// Makes sure a node is ready one step beyond currentShift in the given direction. When
        /// fewer nodes lie ahead of the center than behind it, the node at the far end behind is
        /// moved ahead; otherwise the end node ahead is reused. Either way, the controller fills
        /// it. Current does nothing.
        /// </summary>
        private void RelocateNodes(int currentShift, Direction direction)
        {
            var max = MaxNodeIndex;
            var current = currentNodeIndex;
            var prev = this.nextShift;
            switch (direction)
            {
                case Direction.Forward:
                    prev = currentShift + 1;
                    // Already prepared for this step; preparing again would rotate a second node.
                    if (this.nextShift == prev)
                    {
                        return;
                    }
                    this.nextShift = prev;
                    // With three nodes and the center at index 1, nothing moves (1 > 1 is false)
                    // and the last node is filled; with the center at 2, the first node moves
                    // after the last.
                    if (current > max - current)
                    {
                        //左(前値)のノードを右に移動させます
                        var first = nodeRects[0];
                        first.anchoredPosition = nodeRects[max].anchoredPosition + new Vector2(ContentSize.x, 0f);
                        this.nodeRects.RemoveAt(0);
                        this.nodeRects.Add(first);
                        --currentNodeIndex;

                        MovePrepare(prev, first, direction);
                    }
                    else
                    {
                        MovePrepare(prev, nodeRects[max], direction);
                    }
                    break;
                case Direction.Reverse:
                    prev = currentShift - 1;
                    if (this.nextShift == prev)
                    {
                        return;
                    }
                    this.nextShift = prev;
                    if (current < max - current)
                    {
                        //右(後値)のノードを左に移動させます
                        var last = nodeRects[max];
                        last.anchoredPosition = nodeRects[0].anchoredPosition - new Vector2(ContentSize.x, 0f);
                        this.nodeRects.RemoveAt(max);
                        nodeRects.Insert(0, last);
                        ++currentNodeIndex;

                        MovePrepare(prev, last, direction);
                    }
                    else
                    {
                        MovePrepare(prev, nodeRects[0], direction);
                    }
                    break;
            }
        }

        /// <summary>
        /// A drag cut off by the app pause is dropped, so its later end event is ignored. On
        /// resume, the carousel snaps to the nearest item.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                if (this.dragPointerId != int.MinValue)
                {
                    this.dragPointerId = int.MinValue;
                    this.pausedWhenDrag = true;
                }
            }
            else
            {
                if (pausedWhenDrag)
                {
                    this.pausedWhenDrag = false;
                    MoveTo(this.CalcCurrentShift(), Carousel.GetDirection(this.DiffCenterPosition));
                }
            }
        }

        #endregion

        #region IEventSystemHandler

        /// <summary>
        /// Movement needs at least two items.
        /// </summary>
        private bool CanMove
        {
            get { return this.maxIndex > 0; }
        }

        /// <summary>
        /// Takes the first pointer only. It stops any running tween so the drag can catch the
        /// content mid-move, and records the start time and the nearest shift.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!CanMove)
            {
                return;
            }
            if (dragPointerId != int.MinValue)
            {
                return;
            }
            this.dragPointerId = eventData.pointerId;
            this.isBlock = true;
            this.autoDeltaTime = 0f;
            this.carouselAnim.DoKill();
            this.dragTime = Time.time;
            this.draggingDirection = Direction.Current;
            this.dragShift = this.CalcCurrentShift();
        }

        /// <summary>
        /// Moves the content by the pointer's horizontal delta. Without loop, it pins the content
        /// to the range from 0 to -maxIndex steps and skips shift tracking at the edges. Otherwise,
        /// it commits steps as nodes are passed.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (!CanMove)
            {
                return;
            }
            if (dragPointerId != eventData.pointerId)
            {
                return;
            }
            var direction = GetDirection(eventData.delta);
            var beforeMove = ContentPosition + new Vector2(eventData.delta.x, 0);
            if (!loop)
            {
                //末期
                var max = -(ContentSize * maxIndex);
                if (beforeMove.x <= max.x)
                {
                    content.anchoredPosition = new Vector2(max.x, 0f);
                    return;
                }
                else if (beforeMove.x >= 0)
                {
                    content.anchoredPosition = Vector2.zero;
                    return;
                }
            }
            content.anchoredPosition = beforeMove;

            var s = this.CalcCurrentShift();
            if (!this.isMoveStartNotified && this.shift != s)
            {
                this.isMoveStartNotified = true;
                this.controller.OnMoveCarousel(false);
            }
            UpdateNodesScale(s);
            // dragShift follows committed steps so that the swipe target on release counts from
            // the latest item.
            if (UpdateShift(direction))
            {
                this.dragShift = s;
            }
        }

        /// <summary>
        /// Decides the landing item: a swipe left or right moves skipCount items from dragShift,
        /// clamped to 0..maxIndex without loop; otherwise the content snaps to the nearest item.
        /// </summary>
        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            if (!CanMove)
            {
                return;
            }
            if (dragPointerId == int.MinValue || dragPointerId != eventData.pointerId)
            {
                return;
            }
            this.dragPointerId = int.MinValue;
            var dragSec = Time.time - this.dragTime;
            var pos = eventData.position - eventData.pressPosition;
            var copedPos = pos / pos.magnitude;
            // ドラック開始からドラック終了までにかかった微小時間の総移動距離[c/s]
            var speed = pos.magnitude / dragSec;
            var delta = eventData.delta;
            // True when the last frame's movement has the same horizontal sign as the whole drag,
            // so the finger was still moving that way on release.
            var dragging = delta.x * copedPos.x > 0f;
            var dragAndStop = dragging && speed >= this.swipeSpeed;
            // For example, at 7000 pixels per second with swipeMulSpeed 6000, ceil(1.17) skips 2
            // items; a drag that reversed at the end skips 1.
            var skipCount = dragging ? Mathf.Min(Mathf.CeilToInt(speed / this.swipeMulSpeed), 3) : 1;
            // A swipe needs either a large final delta or a fast drag still moving in its overall
            // direction.
            if (Mathf.Abs(delta.x) >= swipeDelta || dragAndStop)
            {
                var xZero = Vector2.right;
                var xOne = Vector2.left;
                if (delta.x > 0f &&
                    CheckAngle(xZero, delta))
                {
                    //右方向
                    MoveTo(loop ? dragShift - skipCount : Mathf.Max(dragShift - skipCount, 0), Direction.Reverse);
                    return;
                }
                else if (delta.x < 0f &&
                         CheckAngle(xOne, delta))
                {
                    //左方向
                    MoveTo(loop ? dragShift + skipCount : Mathf.Min(dragShift + skipCount, maxIndex), Direction.Forward);
                    return;
                }
            }
            // Not a swipe: tween to the nearest item.
            MoveTo(CalcCurrentShift(), GetDirection(this.DiffCenterPosition));
        }

        #endregion

        #region Helper
        
        /// <summary>
        /// With the default 90 degrees, any delta with a positive component along v1 passes.
        /// </summary>
        private bool CheckAngle(Vector2 v1, Vector2 v2)
        {
            return Vector2.Angle(v1, v2) <= swipeAngle;
        }

        private void ChangeActiveNavigator(int index)
        {
            if (this.leftButton != null && this.rightButton != null)
            {
                // In loop mode with movement possible, both buttons are left as they are;
                // otherwise they are enabled only where a neighbour exists, and both are disabled
                // before Setup.
                if (!loop || !CanMove)
                {
                    leftButton.interactable = (index > 0);
                    rightButton.interactable = (this.maxIndex != -1 && index < this.maxIndex);
                }
            }
        }

        /// <summary>
        /// Assumes both indices are below the indicator count, which the cap on maxIndex in Setup
        /// ensures.
        /// </summary>
        private void ChangeActiveIndicator(int before, int after)
        {
            if (indicators.Count > 0)
            {
                indicators[before].On(false);
                indicators[after].On(true);
            }
        }

        /// <summary>
        /// Hides every indicator and gives each button a listener that ignores its index; each call
        /// adds one more listener.
        /// </summary>
        private void DisableIndicators()
        {
            for (var i = 0; i < indicators.Count; i++)
            {
                indicators[i].SetActive(false);
                indicators[i].On(false);
                indicators[i].AddButtonListener(i, _ => { });
            }
        }

        #endregion
    }
}
