/*
 * Sells items through the server while the shared item-operation base drives the window and the
 * completion dialog. The window is fed the user's current Leaf amount each time it changes. The
 * completion dialog works its before value back from the observed amount minus the sale total. The
 * sale itself is a POST to item/sell with the item id and quantity, run as a coroutine and
 * observed back on the main thread. The private fake window and dialog types reach the base
 * constructor as factory lambdas.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using JetBrains.Annotations;
using Proto;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Item
{
    public class ItemSellingService :
        ItemOperationService<IItemSellingWindow, IItemSellingCompletionDialog>, IItemSellingService
    {
        [NotNull]
        private readonly IUser user;

        public ItemSellingService(
            [NotNull] IUser user,
            [NotNull] GameObject prefabOfWindow,
            [NotNull] GameObject prefabOfCompletionDialog)
            : base(
                user,
                prefabOfWindow,
                () => new FakeWindow(),
                prefabOfCompletionDialog,
                () => new FakeCompletionDialog())
        {
            // The user is kept so both setup methods can subscribe to its Leaf stream.
            if (user == null) throw new ArgumentNullException("user");

            this.user = user;
        }

        /// <summary>
        /// Every Leaf the user emits is pushed to the window through SetCurrentCurrency. Disposing
        /// the returned CompositeDisposable ends that subscription.
        /// </summary>
        protected override IDisposable SetupWindow(MasterItem item, [NotNull] IItemSellingWindow window)
        {
            if (window == null) throw new ArgumentNullException("window");

            var d = new CompositeDisposable();
            user.ObserveLeaf()
                .SubscribeWithState(
                    window,
                    (x, s) => s.SetCurrentCurrency(x))
                .AddTo(d);
            return d;
        }

        protected override IDisposable SetupCompletionDialog(
            [NotNull] IItemSellingCompletionDialog dialog,
            MasterItem item,
            int targetCount)
        {
            if (dialog == null) throw new ArgumentNullException("dialog");

            var d = new CompositeDisposable();

            // Example: selling 3 items with a sale price of 50 gives a diff of 150. When the
            // user's Leaf reads 1150, the dialog shows 1000 before and 1150 after. This assumes
            // the stream already includes the sale's proceeds when it emits.
            user.ObserveLeaf()
                .SubscribeWithState2(
                    dialog,
                    item.SalePrice * targetCount,
                    (x, d_dialog, diff) =>
                    {
                        d_dialog.SetBeforeStatus(x - diff);
                        d_dialog.SetAfterStatus(x);
                    })
                .AddTo(d);

            return d;
        }

        /// <summary>
        /// FromCoroutine with publishEveryYield false emits a single Unit when the coroutine
        /// finishes. ObserveOnMainThread delivers that notification on Unity's main thread.
        /// </summary>
        protected override IObservable<Unit> DoAsyncCore(MasterItem item, int targetCount)
        {
            return Observable.FromCoroutine(
                () => DoAsyncCoreCoroutine(item.ItemId, targetCount),
                false)
                .ObserveOnMainThread();
        }

        /// <summary>
        /// Builds one POST to item/sell under the connecting interactable and screen masks, then
        /// waits for it to finish. The ShopResult response is not read here.
        /// </summary>
        private static IEnumerator DoAsyncCoreCoroutine(ItemId itemId, int count)
        {
            var client =
                new SimpleHttpClient<ShopResult>(
                    "item/sell",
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

        /// <summary>
        /// Every async call completes at once and ObserveClosed emits immediately, while
        /// ObserveDecide and ObserveCancel never fire. The setters discard their values.
        /// </summary>
        private class FakeWindow : IItemSellingWindow
        {
            #region ItemOperationWindow members

            public void SetTitle(string value)
            {
            }

            public void SetMessageBody(string value)
            {
            }

            public void SetNumberOfItems(long value)
            {
            }

            public void SetItem(MasterItem value)
            {
            }

            public IObservable<Unit> EnterAsync()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<Unit> ExitAsync()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<Unit> CloseAsync()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<ItemOperationDecisionEvent> ObserveDecide()
            {
                return Observable.Never<ItemOperationDecisionEvent>();
            }

            public IObservable<Unit> ObserveCancel()
            {
                return Observable.Never<Unit>();
            }

            public IObservable<Unit> ObserveClosed()
            {
                return Observable.ReturnUnit();
            }

            #endregion

            #region IItemSellingWindow members

            public void SetCurrentCurrency(Leaf value)
            {
            }

            #endregion
        }

        /// <summary>
        /// All async calls and ObserveClosed complete at once, and the count and status setters
        /// ignore their values.
        /// </summary>
        private class FakeCompletionDialog : IItemSellingCompletionDialog
        {
            #region ItemOperationCompletionDialog members

            public IObservable<Unit> EnterAsync()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<Unit> ExitAsync()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<Unit> CloseAsync()
            {
                return Observable.ReturnUnit();
            }

            public IObservable<Unit> ObserveClosed()
            {
                return Observable.ReturnUnit();
            }

            #endregion

            #region IItemSellingCompletionDialog members

            public void SetTargetCount(int value)
            {
            }

            public void SetBeforeStatus(Leaf value)
            {
            }

            public void SetAfterStatus(Leaf value)
            {
            }

            #endregion
        }
    }
}
