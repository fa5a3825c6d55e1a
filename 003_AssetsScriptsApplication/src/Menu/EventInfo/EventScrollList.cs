/*
 * Creates one prefab node per list item inside a ScrollRect. It reports by index when a node
 * enters or leaves the viewport, and passes the hidden nodes on once scrolling stops. Scroll
 * events drive the visibility pass, while Update samples the content position to detect stillness.
 * Initialize must run first, and Terminate returns the list to its empty state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.EventInfo
{
	public class EventScrollList : MonoBehaviour
	{
		[SerializeField]
		private ScrollRect scrollRect;

		[SerializeField]
		private RectTransform nodePrefab;

		public Action<int, GameObject, bool> onVisibleChanged;
		
		// 完全停止を捕まえるためにupdate処理
		public Action<List<GameObject>> onScrollStop;
		
		private List<RectTransform> nodes;

		private bool[] visibles;

		private readonly ReactiveProperty<Vector2> scrollPosition = new ReactiveProperty<Vector2>();

		private void Awake()
		{
			scrollRect.onValueChanged.AddListener(OnValueChanged);
			scrollPosition.Value = scrollRect.content.anchoredPosition;

			// Emits only when the position has held for three frames and still equals the live
			// position, which counts as a full stop.
			scrollPosition
				.DistinctUntilChanged()
				.ThrottleFrame(3)
				.Where(pos => pos == scrollRect.content.anchoredPosition)
				.Subscribe(_ =>
				{
					if (nodes == null || visibles == null)
					{
						return;
					}

					if (onScrollStop != null)
					{
						var notVisibleNodes = nodes.Where((node, i) => !visibles[i]).Select(node => node.gameObject).ToList();
						onScrollStop(notVisibleNodes);
					}
				})
				.AddTo(this);
		}

		private void Update()
		{
			scrollPosition.Value = scrollRect.content.anchoredPosition;
		}

		private void OnValueChanged(Vector2 _)
		{
			if (nodes == null || visibles == null)
			{
				return;
			}
			if (onVisibleChanged == null)
			{
				return;
			}

			var viewportPos = scrollRect.content.anchoredPosition;
			var viewportSize = scrollRect.viewport.rect.size;
			// Example: with content at y 200 and a viewport 500 high, the rect spans 200 to 700. A
			// node at anchoredPosition y -300 with anchorMin y 1 maps to 300, so it overlaps.
			var viewportRect = new Rect(viewportPos.x, viewportPos.y, viewportSize.x, viewportSize.y);

			for (var i = 0; i < nodes.Count; i++)
			{
				var nodeRect = CalcNodeRect(nodes[i]);
				var visible = viewportRect.Overlaps(nodeRect);
				// Only changes are reported, giving one call per enter or leave rather than one
				// per scroll event.
				if (visible != visibles[i])
				{
					onVisibleChanged(i, nodes[i].gameObject, visible);
					visibles[i] = visible;
				}
			}
		}

		private Rect CalcNodeRect(RectTransform node)
		{
			var pos = node.anchoredPosition;
			var normalizedPosition = node.anchorMin;
			var size = node.rect.size;
			// Negating y gives nodes laid out downward positive offsets that match content
			// scrolling. anchorMin scales each axis, so an axis with anchorMin 0 collapses to 0.
			return new Rect(pos.x * normalizedPosition.x, -pos.y * normalizedPosition.y, size.x, size.y);
		}

		public void Initialize(IList list)
		{
			nodes = new List<RectTransform>(list.Count);
			foreach (var _ in list)
			{
				var node = Instantiate(nodePrefab);
				node.gameObject.SetActive(true);
				node.SetParent(scrollRect.content, false);
				nodes.Add(node);
			}
			visibles = new bool[list.Count];
		}

		public IDisposable SubscribeRebuild(Subject<int> rebuilder, int count)
		{
			var rebuilderTarget = GetComponent<RectTransform>();
			// Distinct and Take(count) end the stream after count different indices. The
			// three-frame throttle merges bursts into fewer rebuilds.
			return rebuilder.Distinct().Take(count).ThrottleFrame(3).Subscribe(_ =>
			{
				LayoutRebuilder.MarkLayoutForRebuild(rebuilderTarget);
			}).AddTo(this);
		}

		public List<T> GetNodes<T> () where T : Component
		{
			return nodes != null ? nodes.Select(node => node.GetComponent<T>()).ToList() : null;
		}

		public void ResetScroll()
		{
			if (visibles != null)
			{
				for (var i = 0; i < visibles.Length; i++)
				{
					visibles[i] = false;
				}
			}

			scrollRect.verticalNormalizedPosition = 1;
			OnValueChanged(Vector2.zero);
		}

		public void Terminate(Action<GameObject> onTerminate = null)
		{
			// The fields are cleared first, so the visibility and scroll-stop handlers see an
			// empty list and return early.
			var nodes = this.nodes;
			this.nodes = null;
			visibles = null;
			if (nodes != null)
			{
				foreach (var node in nodes)
				{
					if (onTerminate != null)
					{
						onTerminate(node.gameObject);
					}

					Destroy(node.gameObject);
				}
			}
			scrollRect.verticalNormalizedPosition = 1;
		}
	}
}
