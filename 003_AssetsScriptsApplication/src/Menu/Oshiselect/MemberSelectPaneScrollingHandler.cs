/*
 * Presents a recycled scroll list of member thumbnails behind proxy objects that callers keep for
 * the whole life of an entry. Setup installs a node factory on the scroll list. The factory builds
 * a node anchored at the top-left, gives each node its own relay and asynchronously creates a real
 * thumbnail into it. Add registers an entry with the base adapter and returns a new relay, wired
 * to the base's using and unuse events for that entry's Guid, so the relay is attached to a node
 * component while in use and detached when released. Calls made on any relay are recorded and
 * replayed on attachment, and a shared texture-space state decides whether attached relays
 * allocate or free texture space.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Icon.MemberThumbnails;
using Assets.Scripts.Application.Menu.Shop.ScrollList;
using Assets.Scripts.Application.UI;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Oshiselect
{
	public class MemberSelectPaneScrollingHandler : ScrollListAdapter<IMemberThumbnail>
	{
		[SerializeField]
		private ScrollList primitiveScrollList;
		[SerializeField]
		private Vector2 elementSize = Vector2.zero;
		/// <summary>
		/// Pairs each relay returned by Add with the Guid the base adapter gave its entry; Remove
		/// and ScrollTo find entries here by reference identity.
		/// </summary>
		private readonly IList<Tuple<IMemberThumbnail, Guid>> map = new List<Tuple<IMemberThumbnail, Guid>>();
		/// <summary>
		/// Shared switch for all attached relays; it starts as Allocated, so relays attached before
		/// any call to FreeTextureSpaces allocate texture space.
		/// </summary>
		private readonly ReactiveProperty<TextureSpaceStates> textureSpaceState = new ReactiveProperty<TextureSpaceStates>(TextureSpaceStates.Allocated);
		/// <summary>
		/// Relays currently attached to a node component, that is, between a using event and the
		/// matching unuse event for their Guid.
		/// </summary>
		private readonly ReactiveCollection<ElementRelay> usingElements = new ReactiveCollection<ElementRelay>();

		public void Setup(IMemberThumbnailCreator memberThumbnailCreator)
		{
			if (memberThumbnailCreator == null)
			{
				throw new ArgumentNullException("memberThumbnailCreator");
			}
			// Logs and returns without installing the node factory or calling base.Setup when the
			// serialized scroll list is missing.
			if (this.primitiveScrollList == null)
			{
				UnityEngine.Debug.LogError("Primitive scroll list is not set.");
				return;
			}
			// Records each created node with its relay, so the lookup passed to base.Setup can map
			// a node GameObject back to its relay.
			List<Tuple<GameObject, MemberSelectPaneScrollingHandler.ElementRelay>> elements = new List<Tuple<GameObject, MemberSelectPaneScrollingHandler.ElementRelay>>();
			this.primitiveScrollList.FuncCreateNode = delegate
			{
				GameObject gameObject = new GameObject();
				gameObject.AddComponent<ScrollListElement>();
				// Adding an Image makes Unity add the RectTransform it requires; destroying the
				// Image again leaves that RectTransform behind for the layout below.
				Image image = gameObject.AddComponent<Image>();
				UnityEngine.Object.Destroy(image);
				RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
				if (rectTransform == null)
				{
					throw new InvalidOperationException();
				}
				// Anchor and pivot both sit at the top-left corner, so an anchoredPosition of
				// (0,0) puts the node's top-left at its parent's top-left, sized to elementSize.
				rectTransform.anchorMin = new Vector2(0f, 1f);
				rectTransform.anchorMax = new Vector2(0f, 1f);
				rectTransform.sizeDelta = this.elementSize;
				rectTransform.pivot = new Vector2(0f, 1f);
				rectTransform.anchoredPosition = Vector2.zero;
				MemberSelectPaneScrollingHandler.ElementRelay relay = new MemberSelectPaneScrollingHandler.ElementRelay();
				// The thumbnail arrives asynchronously, and calls made on the relay before then
				// are replayed when SetReference runs; the subscription is disposed with the node
				// or with this handler, whichever goes first.
				memberThumbnailCreator.CreateAsync(rectTransform).Subscribe(delegate (IMemberThumbnail x)
				{
					relay.SetReference(x);
				}).AddTo(gameObject).AddTo(this);
				elements.Add(Tuple.Create<GameObject, MemberSelectPaneScrollingHandler.ElementRelay>(gameObject, relay));
				return rectTransform;
			};
			// First throws if the scroll list passes a GameObject that this factory did not
			// create.
			base.Setup((GameObject go) => (from x in elements
			where object.ReferenceEquals(x.Item1, go)
			select x).First<Tuple<GameObject, MemberSelectPaneScrollingHandler.ElementRelay>>().Item2);
		}

		public IMemberThumbnail Add()
		{
			Guid id = base.Add();
			// The relay is returned to the caller at once, before any node shows it, so callers
			// can configure it without knowing whether it is on screen.
			MemberSelectPaneScrollingHandler.ElementRelay relay = new MemberSelectPaneScrollingHandler.ElementRelay();
			(from x in ObserveUnuseElement()
			where x.Guid == id
			select x).Subscribe(delegate (ScrollListAdapter<IMemberThumbnail>.ElementUnuseEvent _)
			{
				// Freeing before clearing lets the attached component receive FreeTextureSpace; it
				// also leaves the textureSpace slot recorded as Free, so the next attachment
				// replays Free and then reallocates through the usingElements add handler only
				// while the shared state is Allocated.
				relay.FreeTextureSpace();
				relay.ClearReference();
				this.usingElements.Remove(relay);
			}).AddTo(this);
			(from x in ObserveUsingElement()
			where x.Guid == id
			select x).Subscribe(delegate (ScrollListAdapter<IMemberThumbnail>.ElementUsingEvent x)
			{
				relay.SetReference(x.Component);
				this.usingElements.Add(relay);
			}).AddTo(this);
			(from x in this.usingElements.ObserveAdd()
			select x.Value).WhereWithState(this.textureSpaceState, (MemberSelectPaneScrollingHandler.ElementRelay _, ReactiveProperty<MemberSelectPaneScrollingHandler.TextureSpaceStates> p) => p.Value == MemberSelectPaneScrollingHandler.TextureSpaceStates.Allocated).Subscribe(delegate (MemberSelectPaneScrollingHandler.ElementRelay x)
			{
				// Runs for every relay added to usingElements, not only this entry's relay, and
				// only while the shared state is Allocated.
				x.AllocateTextureSpace();
			}).AddTo(this);
			// ReactiveProperty emits its current value on subscribe, so this runs once immediately
			// for the relays attached so far; each later state change allocates or frees every
			// attached relay.
			this.textureSpaceState.SubscribeWithState(this.usingElements, delegate (MemberSelectPaneScrollingHandler.TextureSpaceStates tss, ReactiveCollection<MemberSelectPaneScrollingHandler.ElementRelay> elements)
			{
				foreach (MemberSelectPaneScrollingHandler.ElementRelay elementRelay in elements)
				{
					if (tss == MemberSelectPaneScrollingHandler.TextureSpaceStates.Allocated)
					{
						elementRelay.AllocateTextureSpace();
					}
					else
					{
						elementRelay.FreeTextureSpace();
					}
				}
			}).AddTo(this);
			this.AddFlush();
			map.Add(Tuple.Create<IMemberThumbnail, Guid>(relay, id));
			return relay;
		}

		public void Remove(IMemberThumbnail element)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			for (int i = 0; i < map.Count; i++)
			{
				if (object.ReferenceEquals(map[i].Item1, element))
				{
					base.Remove(map[i].Item2);
					map.RemoveAt(i);
					return;
				}
			}
			// Reached when the thumbnail was never returned by Add or was already removed;
			// matching is by reference, so a different object wrapping the same component does not
			// match.
			UnityEngine.Debug.LogWarning("Element is not found.");
		}

		public void ScrollTo(IMemberThumbnail element, TimeSpan time)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			for (int i = 0; i < map.Count; i++)
			{
				if (object.ReferenceEquals(map[i].Item1, element))
				{
					base.ScrollTo(map[i].Item2, time);
					return;
				}
			}
			UnityEngine.Debug.LogWarning("Element is not found.");
		}

		public void AllocateTextureSpaces()
		{
			// Setting the property notifies the subscriptions made in Add, which allocate texture
			// space on every attached relay; assigning the value it already holds sends no
			// notification.
			textureSpaceState.Value = TextureSpaceStates.Allocated;
		}

		public void FreeTextureSpaces()
		{
			textureSpaceState.Value = TextureSpaceStates.NotAllocated;
		}

		private enum TextureSpaceStates
		{
			NotAllocated,
			Allocated
		}

		/// <summary>
		/// Forwards IMemberThumbnail calls to an attachable target. Each call is stored under a
		/// named slot, and paired calls such as Show and Hide share a slot, so only the latest is
		/// kept. Slots are replayed in first-use order when a target is set. For example, calling
		/// Show, SetMemberId(5) and then Hide before attachment leaves visibility=Hide and
		/// memberId=5, so SetReference calls Hide and then SetMemberId(5).
		/// </summary>
		private class ElementRelay : IMemberThumbnail
		{
			private IMemberThumbnail reference;

			private IDisposable taskForReference;

			private readonly IDictionary<string, Action<IMemberThumbnail>> actions = new Dictionary<string, Action<IMemberThumbnail>>();

			/// <summary>
			/// Keeps the order in which slots were first used, because replay walks this list
			/// rather than the dictionary.
			/// </summary>
			private readonly IList<string> actionKeys = new List<string>(32);

			/// <summary>
			/// Re-emits the attached target's clicks, so ObserveClicked subscribers keep one
			/// subscription across attachments.
			/// </summary>
			private readonly Subject<Unit> onClicked = new Subject<Unit>();

			public ElementRelay()
			{
			}

			public void SetReference(IMemberThumbnail reference)
			{
				if (reference == null)
				{
					throw new ArgumentNullException("reference");
				}
				// Detaching first disposes the old target's click forwarding, so clicks from a
				// previous target stop reaching onClicked.
				this.ClearReference();
				this.reference = reference;
				this.taskForReference = this.reference.ObserveClicked().SubscribeWithState(this.onClicked, delegate (Unit _, Subject<Unit> s)
				{
					s.OnNext(Unit.Default);
				});
				// Brings the new target up to the relay's recorded state by replaying every slot.
				this.ResolveActions();
			}

			public void ClearReference()
			{
				// taskForReference is only assigned together with reference, so there is nothing
				// to dispose when reference is null.
				if (this.reference == null)
				{
					return;
				}
				this.reference = null;
				if (this.taskForReference != null)
				{
					this.taskForReference.Dispose();
					this.taskForReference = null;
				}
			}

			private void ResolveActions()
			{
				if (this.reference == null)
				{
					return;
				}
				for (int i = 0; i < this.actionKeys.Count; i++)
				{
					// Every slot is replayed, not only the one that changed, so one setter call on
					// an attached relay re-sends all recorded calls to the target.
					this.actions[this.actionKeys[i]](this.reference);
				}
			}

			private void SetActionAndResolve(string name, Action<IMemberThumbnail> action)
			{
				if (name == null)
				{
					throw new ArgumentNullException("name");
				}
				if (action == null)
				{
					throw new ArgumentNullException("action");
				}
				// A slot name is appended to the order list only on first use; later calls with
				// that name replace the action but keep its original position.
				if (!this.actions.ContainsKey(name))
				{
					this.actionKeys.Add(name);
				}
				this.actions[name] = action;
				this.ResolveActions();
			}

			public void UseTextureLoader(IMemberThumbnailTextureLoader textureLoader)
			{
				this.SetActionAndResolve("textureLoader", delegate (IMemberThumbnail x)
				{
					x.UseTextureLoader(textureLoader);
				});
			}

			public void UseMemberMasterRepository(IMemberMasterRepository memberMasterRepository)
			{
				this.SetActionAndResolve("memberMasterRepository", delegate (IMemberThumbnail x)
				{
					x.UseMemberMasterRepository(memberMasterRepository);
				});
			}

			public void Show()
			{
				this.SetActionAndResolve("visibility", delegate (IMemberThumbnail x)
				{
					x.Show();
				});
			}

			public void Hide()
			{
				this.SetActionAndResolve("visibility", delegate (IMemberThumbnail x)
				{
					x.Hide();
				});
			}

			public void SetMemberId(long value)
			{
				this.SetActionAndResolve("memberId", delegate (IMemberThumbnail x)
				{
					x.SetMemberId(value);
				});
			}

			public void SetDearPointOfTotal(long value)
			{
				this.SetActionAndResolve("dearPointOfTotal", delegate (IMemberThumbnail x)
				{
					x.SetDearPointOfTotal(value);
				});
			}

			public void SetDearPointOfCurrentSeason(long value)
			{
				this.SetActionAndResolve("dearPointOfCurrentSeason", delegate (IMemberThumbnail x)
				{
					x.SetDearPointOfCurrentSeason(value);
				});
			}

			public void ShowDearPointOfTotal()
			{
				this.SetActionAndResolve("dearPointMode", delegate (IMemberThumbnail x)
				{
					x.ShowDearPointOfTotal();
				});
			}

			public void ShowDearPointOfCurrentSeason()
			{
				this.SetActionAndResolve("dearPointMode", delegate (IMemberThumbnail x)
				{
					x.ShowDearPointOfCurrentSeason();
				});
			}

			public void SetNumberOfContents(long value)
			{
				this.SetActionAndResolve("numberOfContents", delegate (IMemberThumbnail x)
				{
					x.SetNumberOfContents(value);
				});
			}

			public void ShowOshiIcon()
			{
				this.SetActionAndResolve("oshiIconVisibility", delegate (IMemberThumbnail x)
				{
					x.ShowOshiIcon();
				});
			}

			public void HideOshiIcon()
			{
				this.SetActionAndResolve("oshiIconVisibility", delegate (IMemberThumbnail x)
				{
					x.HideOshiIcon();
				});
			}

			public void ShowSelectionIcon()
			{
				this.SetActionAndResolve("selectionIconVisibility", delegate (IMemberThumbnail x)
				{
					x.ShowSelectionIcon();
				});
			}

			public void HideSelectionIcon()
			{
				this.SetActionAndResolve("selectionIconVisibility", delegate (IMemberThumbnail x)
				{
					x.HideSelectionIcon();
				});
			}

			public void ShowNewIcon()
			{
				this.SetActionAndResolve("newIconVisibility", delegate (IMemberThumbnail x)
				{
					x.ShowNewIcon();
				});
			}

			public void HideNewIcon()
			{
				this.SetActionAndResolve("newIconVisibility", delegate (IMemberThumbnail x)
				{
					x.HideNewIcon();
				});
			}

			public void AllocateTextureSpace()
			{
				this.SetActionAndResolve("textureSpace", delegate (IMemberThumbnail x)
				{
					x.AllocateTextureSpace();
				});
			}

			public void FreeTextureSpace()
			{
				this.SetActionAndResolve("textureSpace", delegate (IMemberThumbnail x)
				{
					x.FreeTextureSpace();
				});
			}

			public IObservable<Unit> ObserveClicked()
			{
				// Drops clicks that arrive while no target is attached.
				return this.onClicked.WhereWithState(this, (Unit _, MemberSelectPaneScrollingHandler.ElementRelay t) => t.reference != null);
			}
		}
	}
}
