using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.Shop.ScrollList;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Shop
{
    public class ItemListScrollingHandler : ScrollListAdapter<IItemDisplay>
    {
        /// <summary>
        /// Live relays keyed by the adapter's element id; an id stays here from Add until Remove or
        /// RemoveAll, and its presence is what keeps the bind subscription in Add alive.
        /// </summary>
        private readonly IDictionary<Guid, ItemDisplayRelay> elements =
            new Dictionary<Guid, ItemDisplayRelay>();
        
        
        public void Setup(string serial)
        {
            // Factory for the base adapter: among the ItemDisplay components on the GameObject it
            // picks the first whose Serial equals the given serial, so a GameObject carrying
            // several ItemDisplay components yields only the matching one.
            Setup(go =>
            {
                if (go == null)
                {
                    throw new InvalidOperationException("GameObject is null");
                }
                
                var element = go.GetComponents<ItemDisplay>().FirstOrDefault(x => x.Serial == serial);
                if (element == null)
                {
                    Debug.LogError(string.Format("Component <{0}> is not found.", typeof(ItemDisplay).Name));
                    // A missing match is logged but not fatal: the no-op display absorbs every
                    // call and never raises a buy event.
                    return new FakeItemDisplay();
                }
                
                element.enabled = true;
                return element;
            });
        }

        [NotNull]
        public new IItemDisplay Add()
        {
            // The adapter's id for the new element; the relay returned to the caller is tied to
            // this id, not to any particular component.
            var id = base.Add();
            var relay = new ItemDisplayRelay(id);
            elements.Add(id, relay);
            
            // When the adapter stops using this element's component, the relay drops the component
            // and its buy subscription but keeps its stored settings for the next binding.
            ObserveUnuseElement().Where(x => x.Guid == id)
                .Subscribe(_ => relay.ClearReference())
                .AddTo(this);
            
            // Each time the adapter assigns a component to this element, bind it and replay stored
            // settings; TakeWhile ends this subscription at the first event after the id has left
            // elements.
            ObserveUsingElement().TakeWhile(_ => elements.ContainsKey(id)).Where(x => x.Guid == id)
                .Subscribe(x =>
                 {
                     // One component may back only one relay at a time: a component still
                     // referenced by any relay, including this one, throws, so the unuse event
                     // must have cleared it before it is reused.
                     if (elements.Values.Any(e => ReferenceEquals(e.GetReference(), x.Component)))
                     {
                         throw new InvalidOperationException();
                     }
                     relay.SetReference(x.Component);
                 })
                .AddTo(this);
            
            AddFlush();
            return relay;
        }

        /// <summary>
        /// Matches by reference against the relays returned from Add, so passing the underlying
        /// ItemDisplay component instead finds nothing, logs a warning and returns false; null
        /// throws.
        /// </summary>
        public bool Remove([NotNull]IItemDisplay element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            
            // Iterates over a copy of the keys because the matching entry is removed from the
            // dictionary inside the loop.
            foreach (var k in elements.Keys.ToArray())
            {
                var v = elements[k];
                if (!ReferenceEquals(v, element))
                {
                    continue;
                }

                elements[k].ClearReference();
                // Removing the id from elements before telling the adapter means any later use
                // event for it ends the bind subscription instead of rebinding the relay.
                elements.Remove(k);

                base.Remove(v.Id);
                return true;
            }

            Debug.LogWarning("Reference is not found.");
            return false;
        }

        /// <summary>
        /// Unbinds every relay before clearing the map and the adapter; relays a caller still holds
        /// keep their stored settings but are no longer bound to any component.
        /// </summary>
        public new void RemoveAll()
        {
            foreach (var element in elements.Values.ToArray())
            {
                element.ClearReference();
            }
            elements.Clear();
            
            base.RemoveAll();
        }

        /// <summary>
        /// Stable handle given to callers in place of a recycled component: it remembers the latest
        /// call for each display slot and forwards buy clicks from whichever component is bound.
        /// </summary>
        private class ItemDisplayRelay : IItemDisplay
        {
            private readonly Guid id;
            
            /// <summary>
            /// Currently bound component, or null while the element is not in use.
            /// </summary>
            private IItemDisplay reference;
            
            /// <summary>
            /// Holds the subscription to the bound component's buy events; emptied on every unbind.
            /// </summary>
            private readonly CompositeDisposable tasksForReference = new CompositeDisposable();
            /// <summary>
            /// Latest pending call per slot key; paired calls such as Show and Hide share a key so
            /// only the most recent survives, e.g. Show then Hide leaves just Hide to replay.
            /// </summary>
            private readonly IDictionary<string, Action<IItemDisplay>> actions = new Dictionary<string, Action<IItemDisplay>>();
            
            /// <summary>
            /// Lives across component swaps, so subscribers to ObserveBuy stay attached while the
            /// bound component changes.
            /// </summary>
            private readonly Subject<Unit> onBuy = new Subject<Unit>();

            public ItemDisplayRelay(Guid id)
            {
                this.id = id;
            }

            public Guid Id
            {
                get { return id; }
            }

            public void SetReference(IItemDisplay reference)
            {
                if (reference == null)
                {
                    throw new ArgumentNullException("reference");
                }
                
                // Unbinding first stops the previous component's buy events from still being
                // forwarded after the swap.
                ClearReference();
                
                this.reference = reference;
                this.reference.ObserveBuy()
                    .Subscribe(_ => onBuy.OnNext(Unit.Default))
                    .AddTo(tasksForReference);
                
                // Replays every stored setting so the freshly bound component shows this item's
                // full state.
                ResolveActions();
            }

            public void ClearReference()
            {
                reference = null;
                // Clear disposes the buy subscription yet leaves the composite usable for the next
                // binding.
                tasksForReference.Clear();
            }

            public IItemDisplay GetReference()
            {
                return reference;
            }

            private void ResolveActions()
            {
                // With no component bound the calls stay stored only; SetReference applies them
                // once a component arrives.
                if (reference == null)
                {
                    return;
                }
                
                foreach (var action in actions.Values)
                {
                    action(reference);
                }
            }
            
            public void Show()
            {
                // Each setter follows this pattern: store the call under its slot key, replacing
                // any earlier one, then apply all stored calls if a component is bound.
                actions["visible"] = x => x.Show();
                ResolveActions();
            }

            public void Hide()
            {
                actions["visible"] = x => x.Hide();
                ResolveActions();
            }

            public void SetItemName(string value)
            {
                actions["itemName"] = x => x.SetItemName(value);
                ResolveActions();
            }

            public void SetDescription(string value)
            {
                actions["description"] = x => x.SetDescription(value);
                ResolveActions();
            }

            public void SetDetails(string value)
            {
                actions["details"] = x => x.SetDetails(value);
                ResolveActions();
            }

            public void ShowPrice()
            {
                actions["priceVisibility"] = x => x.ShowPrice();
                ResolveActions();
            }

            public void HidePrice()
            {
                actions["priceVisibility"] = x => x.HidePrice();
                ResolveActions();
            }

            public void SetPrice(Price value)
            {
                actions["price"] = x => x.SetPrice(value);
                ResolveActions();
            }

            public void SetQuantity(long value)
            {
                actions["quantity"] = x => x.SetQuantity(value);
                ResolveActions();
            }

            public void SetStockCount(StockCount value)
            {
                actions["stockCount"] = x => x.SetStockCount(value);
                ResolveActions();
            }

            public void SetTimeToResale(Time value)
            {
                actions["timeToResale"] = x => x.SetTimeToResale(value);
                ResolveActions();
            }

            public void SetLimitTime(LimitTime value)
            {
                actions["limitTime"] = x => x.SetLimitTime(value);
                ResolveActions();
            }

            public void ShowPossessionIcon()
            {
                actions["possession"] = x => x.ShowPossessionIcon();
                ResolveActions();
            }

            public void HidePossessionIcon()
            {
                actions["possession"] = x => x.HidePossessionIcon();
                ResolveActions();
            }

            public void ShowOnlyIcon()
            {
                actions["onlyIcon"] = x => x.ShowOnlyIcon();
                ResolveActions();
            }

            public void HideOnlyIcon()
            {
                actions["onlyIcon"] = x => x.HideOnlyIcon();
                ResolveActions();
            }

            public void ShowButtonToBuy()
            {
                actions["buttonToBuyVisibility"] = x => x.ShowButtonToBuy();
                ResolveActions();
            }

            public void HideButtonToBuy()
            {
                actions["buttonToBuyVisibility"] = x => x.HideButtonToBuy();
                ResolveActions();
            }

            public void EnableButtonToBuy()
            {
                actions["buttonToBuyState"] = x => x.EnableButtonToBuy();
                ResolveActions();
            }

            public void DisableButtonToBuy()
            {
                actions["buttonToBuyState"] = x => x.DisableButtonToBuy();
                ResolveActions();
            }

            public void SetIconResourceId(long value)
            {
                actions["itemIcon"] = x => x.SetIconResourceId(value);
                ResolveActions();
            }

            public void SetCard(MasterCard card)
            {
                // Shares the itemIcon key with SetIconResourceId, so whichever of the two ran last
                // decides the icon.
                actions["itemIcon"] = x => x.SetCard(card);
                ResolveActions();
            }

            public IObservable<Unit> ObserveBuy()
            {
                // Clicks pass through only while a component is bound.
                return onBuy.Where(_ => reference != null);
            }
        }

        /// <summary>
        /// No-op display the factory returns when no component matches the serial, letting a relay
        /// bind and replay without errors; its buy stream never emits.
        /// </summary>
        private class FakeItemDisplay : IItemDisplay
        {
            public void Show() {}
            public void Hide() {}
            public void SetItemName(string value) {}
            public void SetDescription(string value) {}
            public void SetDetails(string value) {}
            public void ShowPrice() {}
            public void HidePrice() {}
            public void SetPrice(Price value) {}
            public void SetQuantity(long value) {}
            public void SetStockCount(StockCount value) {}
            public void SetTimeToResale(Time value) {}
            public void SetLimitTime(LimitTime value) {}
            public void ShowPossessionIcon() {}
            public void HidePossessionIcon() {}
            public void ShowOnlyIcon() {}
            public void HideOnlyIcon() {}
            public void ShowButtonToBuy() {}
            public void HideButtonToBuy() {}
            public void EnableButtonToBuy() {}
            public void DisableButtonToBuy() {}
            public void SetIconResourceId(long value) {}
            public void SetCard(MasterCard card) {}
            public IObservable<Unit> ObserveBuy()
            {
                return Observable.Never<Unit>();
            }
        }
    }
}
