/*
 * Adapts a generic scroll list so that its nodes stand in for TContent contents. Setup gives the
 * scroll list a node factory. Each node is a bare RectTransform of elementSize, paired with a
 * relay from MakeRelay, and filled asynchronously by the content creator. The base adapter then
 * maps each node back to its relay. A relay remembers the latest visibility and selection-icon
 * requests and replays them onto whatever content it currently references, and it forwards that
 * content's clicks. Subclasses supply MakeRelay and Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Shop.ScrollList;
using Assets.Scripts.Application.UI;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
	public abstract class ContentSelectorScrollingHandler<TContent> :
		ScrollListAdapter<IListContent>,
		IContentSelectorScrollingHandler<TContent>
		where TContent : class, IListContent
	{
		[SerializeField]
		private ScrollList primitiveScrollList;

		[SerializeField]
		private Vector2 elementSize = Vector2.zero;

		protected ContentSelectorScrollingHandler()
		{
		}

		public void Setup(IContentCreator<TContent> contentCreator)
		{
			if (contentCreator == null)
			{
				throw new ArgumentNullException("contentCreator");
			}

			// Without a scroll list, Setup only logs and installs no factory.
			if (this.primitiveScrollList == null)
			{
				Debug.LogError("Primitive scroll list is not set.");
				return;
			}

			// The node factory and the lookup below share this list, and it grows by one pair for
			// each node the scroll list creates.
			var elements = new System.Collections.Generic.List<Tuple<GameObject, IElementRelay>>();
			this.primitiveScrollList.FuncCreateNode = () =>
			{
				var gameObject = new GameObject();
				// Adding an Image turns the Transform into a RectTransform, because UI graphics
				// require one. The Image is then destroyed, and the RectTransform read below
				// stays.
				gameObject.AddComponent<ScrollListElement>();
				var image = gameObject.AddComponent<Image>();
				Destroy(image);

				var rectTransform = gameObject.GetComponent<RectTransform>();
				if (rectTransform == null)
				{
					throw new InvalidOperationException();
				}

				// Top-left anchors and pivot with a zero position hang the node from its parent's
				// top-left corner. For example, an elementSize of (200, 80) gives a 200 by 80 rect
				// extending right and down from that corner.
				rectTransform.anchorMin = new Vector2(0f, 1f);
				rectTransform.anchorMax = new Vector2(0f, 1f);
				rectTransform.sizeDelta = this.elementSize;
				rectTransform.pivot = new Vector2(0f, 1f);
				rectTransform.anchoredPosition = Vector2.zero;

				var relay = this.MakeRelay();
				// Each relay must itself be a TContent. Otherwise node creation throws.
				if (!(relay is TContent))
				{
					throw new InvalidOperationException(
						string.Format(
							"Relay object's type <{0}> not implements <{1}>.",
							relay.GetType().FullName,
							typeof(TContent).FullName)
					);
				}

				// When the created content arrives, the relay starts pointing at it. The
				// subscription is disposed when either the node or this handler is destroyed.
				contentCreator.CreateAsync(rectTransform)
					.SubscribeWithState(relay, (x, r) => r.SetReference(x))
					.AddTo(gameObject)
					.AddTo(this);
				elements.Add(Tuple.Create(gameObject, relay));
				return rectTransform;
			};
			// The lookup throws if it is given a node this factory did not create, because First
			// finds no match.
			base.Setup(go => (elements.First(x => ReferenceEquals(x.Item1, go)).Item2 as IListContent));
		}

		public abstract TContent Add();

		/// <summary>
		/// Exposes the Guid returned by the base Add to subclasses, whose own Add returns a
		/// TContent.
		/// </summary>
		protected Guid AddInternal()
		{
			return base.Add();
		}

		protected interface IElementRelay
		{
			void SetReference(TContent reference);

			void ClearReference();
		}

		protected struct ElementUnuseEvent
		{
			public Guid Guid;

			public TContent Component;
		}

		protected struct ElementUsingEvent
		{
			public Guid Guid;

			public TContent Component;
		}

		[NotNull]
		protected abstract IElementRelay MakeRelay();

		[NotNull]
		protected IObservable<ElementUnuseEvent> ObserveUnuseElement()
		{
			// The cast through object throws InvalidCastException if a component is not a
			// TContent.
			return base.ObserveUnuseElement()
				.Select(x => new ElementUnuseEvent()
				{
					Guid = x.Guid,
					Component = (TContent)(object)x.Component
				});
		}

		[NotNull]
		protected IObservable<ElementUsingEvent> ObserveUsingElement()
		{
			return base.ObserveUsingElement()
				.Select(x => new ElementUsingEvent()
				{
					Guid = x.Guid,
					Component = (TContent)(object)x.Component
				});
		}

		protected abstract class ElementRelay : IListContent, IElementRelay
		{
			private readonly CompositeDisposable tasksForReference = new CompositeDisposable();

			/// <summary>
			/// Keyed by kind of request, so a later Hide replaces an earlier Show under
			/// "visibility" instead of both being replayed.
			/// </summary>
			private readonly IDictionary<string, Action<TContent>> actions = new System.Collections.Generic.Dictionary<string, Action<TContent>>();

			private TContent reference;

			private readonly Subject<Unit> onClicked = new Subject<Unit>();

			protected ElementRelay()
			{
			}

			public void SetReference(TContent reference)
			{
				if (reference == null)
				{
					throw new ArgumentNullException("reference");
				}

				// 一度クリアする。
				this.ClearReference();

				// リファレンスを設定する。
				this.reference = reference;

				// 決定イベントをハンドルする。
				this.reference.ObserveClicked()
					.SubscribeWithState(this.onClicked, (_, s) => s.OnNext(Unit.Default))
					.AddTo(this.tasksForReference);

				// アクションを反映する。
				this.ResolveActions();
			}

			public void ClearReference()
			{
				// Recorded actions are kept, so the next SetReference replays them onto the new
				// content.
				if (this.reference == null)
				{
					return;
				}

				// リファレンスをクリアする。
				this.reference = null;

				// ハンドラをクリアする。
				this.tasksForReference.Clear();
			}

			private void ResolveActions()
			{
				if (this.reference == null)
				{
					return;
				}

				// Every remembered action is reapplied, not only the newest one.
				foreach (var action in this.actions.Values)
				{
					action(this.reference);
				}
			}

			public void Show()
			{
				this.SetActionAndResolve("visibility", x => x.Show());
			}

			public void Hide()
			{
				this.SetActionAndResolve("visibility", x => x.Hide());
			}

			public void ShowSelectionIcon()
			{
				this.SetActionAndResolve("selectionIconVisibility", x => x.ShowSelectionIcon());
			}

			public void HideSelectionIcon()
			{
				this.SetActionAndResolve("selectionIconVisibility", x => x.HideSelectionIcon());
			}

			public IObservable<Unit> ObserveClicked()
			{
				// Clicks are dropped while no content is referenced.
				return this.onClicked
					.Where(_ => this.reference != null);
			}

			protected void SetActionAndResolve(string name, Action<TContent> action)
			{
				this.SetAction(name, action);
				this.ResolveActions();
			}

			private void SetAction(string name, Action<TContent> action)
			{
				if (name == null)
				{
					throw new ArgumentNullException("name");
				}

				if (action == null)
				{
					throw new ArgumentNullException("action");
				}

				// Assigning through the indexer overwrites an entry with the same name rather than
				// throwing.
				this.actions[name] = action;
			}
		}
	}
}
