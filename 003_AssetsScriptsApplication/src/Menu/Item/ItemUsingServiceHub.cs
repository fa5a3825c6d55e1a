/*
 * Routes an item-use request to the service registered for the item's category and republishes
 * finished requests as one stream. Services are registered by category before any use. DoAsync
 * looks one up and, when that service's observable completes, pushes the item into the hub's
 * subject. ObserveOperationCompleted exposes that subject, not the child services' own completion
 * streams.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
    public class ItemUsingServiceHub : IItemUsingService
    {
        [NotNull]
        private readonly IDictionary<MasterUtil.ItemType, IItemUsingService> services =
            new Dictionary<MasterUtil.ItemType, IItemUsingService>();

        private readonly Subject<MasterItem> onOperationCompleted = new Subject<MasterItem>();

        public void AssingService(MasterUtil.ItemType itemCategory, [NotNull] IItemUsingService service)
        {
            if (service == null) throw new ArgumentNullException("service");

            // Registering the same category again replaces the earlier service.
            services[itemCategory] = service;
        }

        public IObservable<Unit> DoAsync(MasterItem item)
        {
            return GetServiceByKind(item.Category)
                .DoAsync(item)
                .DoOnCompletedWithState2(
                    item,
                    onOperationCompleted,
                    (x, s) => s.OnNext(x));
        }

        public IObservable<MasterItem> ObserveOperationCompleted()
        {
            return onOperationCompleted;
        }

        /// <summary>
        /// An unregistered category throws ArgumentException from DoAsync itself, before any
        /// observable is returned.
        /// </summary>
        private IItemUsingService GetServiceByKind(MasterUtil.ItemType itemCategory)
        {
            if (!services.ContainsKey(itemCategory))
            {
                throw new ArgumentException("Unexpected category: " + itemCategory, "itemCategory");
            }

            return services[itemCategory];
        }
    }
}
