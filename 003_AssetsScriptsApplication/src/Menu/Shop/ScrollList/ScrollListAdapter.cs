using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop.ScrollList
{
	/// <summary>
	/// Lets a list of many elements run on the few recycled nodes of the ScrollList on the same
	/// GameObject. Each element is known by the Guid Add gives; a node starting to show an element
	/// raises ElementUsingEvent, a node leaving it ElementUnuseEvent. Added elements reach the list
	/// on AddFlush.
	/// </summary>
	public abstract class ScrollListAdapter<T> : MonoBehaviour where T : class
	{
		public struct ElementUnuseEvent
		{
			public Guid Guid;

			public T Component;
		}

		public struct ElementUsingEvent
		{
			public Guid Guid;

			public T Component;
		}

		private readonly List<Guid> elements = new List<Guid>();
		private readonly Dictionary<GameObject, Guid> shown = new Dictionary<GameObject, Guid>();
		private readonly Subject<ElementUnuseEvent> onUnuseElement = new Subject<ElementUnuseEvent>();
		private readonly Subject<ElementUsingEvent> onUsingElement = new Subject<ElementUsingEvent>();
		private UI.ScrollList scrollList;
		private Func<GameObject, T> componentGetter;
		private bool initialized;

		protected void Setup(Func<GameObject, T> componentGetter)
		{
			if (componentGetter == null) throw new ArgumentNullException("componentGetter");
			this.componentGetter = componentGetter;
			scrollList = GetComponentInChildren<UI.ScrollList>(true);
			if (scrollList == null)
			{
				Debug.LogError("Component <" + typeof(UI.ScrollList).Name + "> is not found.");
				return;
			}
			scrollList.onUpdateNode = Use;
			scrollList.onReleaseNode = Unuse;
			scrollList.onFinishUpdateNode = () => { };
		}

		protected Guid Add()
		{
			var id = Guid.NewGuid();
			elements.Add(id);
			return id;
		}

		/// <summary>
		/// Hands the elements added so far to the list.
		/// </summary>
		protected void AddFlush()
		{
			if (scrollList == null)
			{
				return;
			}
			scrollList.maxCount = elements.Count;
			if (initialized)
			{
				scrollList.Refresh();
			}
			else
			{
				initialized = true;
				scrollList.Initialize();
			}
		}

		protected bool Remove(Guid id)
		{
			if (!elements.Remove(id))
			{
				return false;
			}
			AddFlush();
			return true;
		}

		protected void RemoveAll()
		{
			elements.Clear();
			AddFlush();
		}

		protected void ScrollTo(Guid id, TimeSpan time)
		{
			var index = elements.IndexOf(id);
			if (index >= 0 && scrollList != null)
			{
				scrollList.MoveToNodeIndex(index, (float)time.TotalSeconds, false);
			}
		}

		protected IObservable<ElementUnuseEvent> ObserveUnuseElement()
		{
			return onUnuseElement;
		}

		protected IObservable<ElementUsingEvent> ObserveUsingElement()
		{
			return onUsingElement;
		}

		/// <summary>
		/// A node past the last element shows nothing and is hidden.
		/// </summary>
		private void Use(int index, GameObject node)
		{
			Unuse(node);
			if (index < 0 || index >= elements.Count)
			{
				node.SetActive(false);
				return;
			}
			node.SetActive(true);
			shown[node] = elements[index];
			onUsingElement.OnNext(new ElementUsingEvent { Guid = elements[index], Component = componentGetter(node) });
		}

		private void Unuse(GameObject node)
		{
			Guid id;
			if (!shown.TryGetValue(node, out id))
			{
				return;
			}
			shown.Remove(node);
			onUnuseElement.OnNext(new ElementUnuseEvent { Guid = id, Component = componentGetter(node) });
		}
	}
}
