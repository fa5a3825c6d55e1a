/*
 * Hands out relay objects for background list entries instead of live elements, since the
 * component behind an entry is attached and released over time.
 */
using System;
using Assets.Scripts.Application.Menu.Item;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class BackgroundSelectorScrollingHandler
        : ContentSelectorScrollingHandler<IBackgroundContent>
    {
        public override IBackgroundContent Add()
        {
            // The relay follows the element with this id. It references the component while the
            // element is in use and clears the reference when it is released. Both subscriptions
            // last as long as this handler.
            var id = AddInternal();
            var relay = new BackgroundContentRelay();

            ObserveUnuseElement()
                .WhereWithState(id, (x, _id) => x.Guid == _id)
                .SubscribeWithState(relay, (_, r) => r.ClearReference())
                .AddTo(this);

            ObserveUsingElement()
                .WhereWithState(id, (x, _id) => x.Guid == _id)
                .SubscribeWithState(relay, (x, r) => r.SetReference(x.Component))
                .AddTo(this);

            AddFlush();

            return relay;
        }


        protected override IElementRelay MakeRelay()
        {
            return new BackgroundContentRelay();
        }


        private class BackgroundContentRelay
            : ElementRelay, IBackgroundContent
        {
            public BackgroundContentRelay()
            {
            }


            /// <summary>
            /// Routes the call through the base relay's SetActionAndResolve under the key
            /// "resourceId", so it targets the component the relay references.
            /// </summary>
            public void SetResourceId(ResourceId value)
            {
                SetActionAndResolve("resourceId", x => x.SetResourceId(value));
            }
        }
    }
}
