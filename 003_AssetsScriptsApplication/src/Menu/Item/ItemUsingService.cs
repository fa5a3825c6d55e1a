/*
 * Generic base for services that use an item on the server, built on the shared item-operation
 * base that drives the window and completion dialog. The constructor only forwards the prefabs and
 * the factories for fake components. DoAsyncCore reports completion as a single Unit on the main
 * thread, once the coroutine's request has finished. Window and dialog setup for a given status
 * type is left to subclasses.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using JetBrains.Annotations;
using Proto;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Item
{
    public abstract class ItemUsingService<TStatus, TWindowComponent, TCompletionDialogComponent> :
        ItemOperationService<TWindowComponent, TCompletionDialogComponent>, IItemUsingService
        where TWindowComponent : class, IItemUsingWindow
        where TCompletionDialogComponent : class, IItemUsingCompletionDialog<TStatus>
    {
        protected ItemUsingService(
            [NotNull] IUser user,
            [NotNull] GameObject prefabOfWindow,
            [NotNull] Func<TWindowComponent> fakeWindowSupplier,
            [NotNull] GameObject prefabOfCompletionDialog,
            [NotNull] Func<TCompletionDialogComponent> fakeCompletionDialogSupplier)
            : base(
                user,
                prefabOfWindow,
                fakeWindowSupplier,
                prefabOfCompletionDialog,
                fakeCompletionDialogSupplier)
        {
        }

        protected override IObservable<Unit> DoAsyncCore(MasterItem item, int targetCount)
        {
            return Observable.FromCoroutine(
                () => DoAsyncCoreCoroutine(item.ItemId, targetCount),
                false)
                .ObserveOnMainThread();
        }

        /// <summary>
        /// Same request shape as selling, but posted to item/use with the item id and quantity
        /// under the connecting masks. The ShopResult response is not read.
        /// </summary>
        private static IEnumerator DoAsyncCoreCoroutine(ItemId itemId, int count)
        {
            var client =
                new SimpleHttpClient<ShopResult>(
                    "item/use",
                    null,
                    InteractableMask.Connecting,
                    ScreenMask.Connecting,
                    null,
                    null,
                    null);
            client.Parameters["item_id"] = itemId.ToString();
            client.Parameters["quantity"] = count.ToString();
            yield return client.Post();
        }
    }
}
