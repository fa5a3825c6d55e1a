/*
 * Keeps a list of selectable contents, shows or hides them all together, and marks one of them as
 * selected. Awake forwards decide-button clicks to ObserveDecide and builds a creator from the
 * prefab. Start waits until both a content creator and a scrolling handler are set, then passes
 * the creator to the handler's Setup. AddAsync asks the handler for a new element, records it,
 * applies the current visibility to it, and makes a click on it select it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.MenuRoot;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public abstract class ContentSelector<TContent> : MonoBehaviour, IContentSelector<TContent>
		where TContent : class, IListContent
	{
		[SerializeField]
		private GameObject root;

		[SerializeField]
		private ButtonSwitcher buttonToDecide;

		[SerializeField]
		private GameObject prefabOfElement;

		private readonly IList<TContent> elements = new System.Collections.Generic.List<TContent>();

		private readonly Subject<Unit> onDecide = new Subject<Unit>();

		private readonly ReactiveProperty<IContentCreator<TContent>> contentCreator = new ReactiveProperty<IContentCreator<TContent>>();

		private readonly ReactiveProperty<IContentSelectorScrollingHandler<TContent>> scrollingHandler = new ReactiveProperty<IContentSelectorScrollingHandler<TContent>>();

		/// <summary>
		/// Starts Invisible. AddAsync applies the value current at that moment to each new element,
		/// and the subscription in Awake applies every later change to all recorded elements.
		/// </summary>
		private readonly ReactiveProperty<ContentVisibilities> contentVisibility = new OptimizedReactiveProperty<ContentVisibilities>(
			(x, y) =>  x == y,
			x => x.GetHashCode(),
			ContentVisibilities.Invisible);

		protected ContentSelector()
		{
		}

		protected virtual void OnDestroy()
		{
		}

		protected virtual void Awake()
		{
			if (this.buttonToDecide != null)
			{
				this.buttonToDecide.Show();
				// Each click pushes one Unit into onDecide, and that is the stream ObserveDecide
				// returns. The subscription ends when this component is destroyed.
				this.buttonToDecide.ObserveClicked()
					.SubscribeWithState(this.onDecide, (_, s) => s.OnNext(Unit.Default))
					.AddTo(this);
			}

			// Without a prefab, no creator is set here, so Start never calls Setup unless a
			// subclass calls SetContentCreator.
			if (this.prefabOfElement != null)
			{
				this.SetContentCreator(new ContentCreator(this.prefabOfElement));
			}
			else
			{
				Debug.LogError("Prefab is not set. (in \"" + this.name + "\")");
			}

			this.contentVisibility
				.SubscribeWithState(new Func<IEnumerable<IListContent>>(() => this.EnumerateElements().Cast<IListContent>()), (x, f) =>
				{
					foreach (var element in f())
					{
						if (x == ContentVisibilities.Visible)
						{
							element.Show();
						}
						else
						{
							element.Hide();
						}
					}
				})
				.AddTo(this);
		}

		protected virtual void Start()
		{
			// Only the first non-null value of each property is taken, so replacing the creator or
			// handler later does not call Setup again.
			Observable
				.Mix(
					this.contentCreator
						.Where(x => x != null).First(),
					this.scrollingHandler
						.Where(x => x != null).First())
				.Subscribe(x =>
				{
					x.Item2.Setup(x.Item1);
				})
				.AddTo(this);
		}

		protected void SetContentCreator(IContentCreator<TContent> creator)
		{
			if (creator == null)
			{
				throw new ArgumentNullException("creator");
			}

			this.contentCreator.Value = creator;
		}

		protected void SetScrollingHandler(IContentSelectorScrollingHandler<TContent> scrollingHandler)
		{
			if (scrollingHandler == null)
			{
				throw new ArgumentNullException("scrollingHandler");
			}

			this.scrollingHandler.Value = scrollingHandler;
		}

		public void Show()
		{
			if (this.root != null)
			{
				this.root.SetActive(true);
			}
			else
			{
				Debug.LogError("root is null (or destroyed).");
			}
		}

		public void Hide()
		{
			if (this.root != null)
			{
				this.root.SetActive(false);
			}
			else
			{
				Debug.LogError("root is null (or destroyed).");
			}
		}

		public void ShowContents()
		{
			this.contentVisibility.Value = ContentVisibilities.Visible;
		}

		public void HideContents()
		{
			this.contentVisibility.Value = ContentVisibilities.Invisible;
		}

		public void EnableButtonToDecide()
		{
			if (this.buttonToDecide != null)
			{
				this.buttonToDecide.Activate();
			}
		}

		public void DisableButtonToDecide()
		{
			if (this.buttonToDecide != null)
			{
				this.buttonToDecide.Deactivate();
			}
		}

		public IObservable<TContent> AddAsync()
		{
			// Nothing runs until the result is subscribed. It waits for a scrolling handler if
			// none is set yet, then adds, records and wires the element.
			return this.scrollingHandler
				.Where(x => x != null).First()
				.ChainTo(x => Observable.Return(x.Add()))
				.DoWithState(this.elements, (x, c) => c.Add(x))
				.DoWithState(this.contentVisibility, (x, p) =>
				{
					if (p.Value == ContentVisibilities.Visible)
					{
						x.Show();
					}
					else
					{
						x.Hide();
					}
				})
				.DoWithState(this, (x, c) =>
				{
					// Click subscriptions are tied to this selector's lifetime, not to the
					// element's lifetime.
					x.ObserveClicked()
						.SubscribeWithState(c, (_, _c) => _c.SelectElement(x))
						.AddTo(c);
				});
		}

		private IEnumerable<TContent> EnumerateElements()
		{
			return this.elements.AsEnumerable();
		}

		public void SelectElement(IListContent element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// Because clearing happens first, passing an element that is not recorded removes
			// every selection icon and shows none.
			this.ClearSelection();

			var contentElement = this.EnumerateElements()
				.FirstOrDefault(x => ReferenceEquals(x, element));
			if (contentElement != null)
			{
				contentElement.ShowSelectionIcon();
			}
		}

		private void ClearSelection()
		{
			foreach (var contentElement in this.EnumerateElements())
			{
				contentElement.HideSelectionIcon();
			}
		}

		public IObservable<Unit> ObserveDecide()
		{
			return this.onDecide;
		}

		/// <summary>
		/// Creates contents by instantiating the prefab under the given parent and returning its
		/// TContent component.
		/// </summary>
		private class ContentCreator : IContentCreator<TContent>
		{
			private readonly GameObject prefab;

			public ContentCreator(GameObject prefab)
			{
				if (prefab == null)
				{
					throw new ArgumentNullException("prefab");
				}

				this.prefab = prefab;
			}

			public IObservable<TContent> CreateAsync(RectTransform parent)
			{
				if (parent == null)
				{
					throw new ArgumentNullException("parent");
				}

				// Deferred, so the checks and Instantiate run at subscription time. A destroyed
				// prefab or parent then gives an observable that never emits, rather than an
				// error.
				return Observable.Defer(() =>
				{
					if (this.prefab == null)
					{
						Debug.LogError("Prefab has been destroyed.");
						return Observable.Never<TContent>();
					}

					if (parent == null)
					{
						Debug.LogError("Parent object has been destroyed.");
						return Observable.Never<TContent>();
					}

					var gameObject = UnityEngine.Object.Instantiate(this.prefab, parent);
					var component = gameObject.GetComponent<TContent>();
					// If the copy lacks the component, it is destroyed and the caller's observable
					// never emits.
					if (component == null)
					{
						Debug.LogError("Component <" + typeof(TContent).Name + "> is not found.");
						UnityEngine.Object.Destroy(gameObject);
						return Observable.Never<TContent>();
					}

					// The copy is activated even if the prefab itself is inactive.
					gameObject.SetActive(true);
					return Observable.Return(component);
				});
			}
		}

		private enum ContentVisibilities
		{
			Invisible,
			Visible,
		}
	}
}
