/*
 * Presenter for the purchase confirmation window that builds on the buying presenter and also
 * feeds the item's description and details into the window. The base presenter receives a
 * FakeUser, so it sees zero balances and purchase calls that never finish. This class's own two
 * subscriptions live in compositeDisposable and are released in Dispose before the base presenter
 * is disposed.
 */
using System;
using UnityEngine;
using UniRx;
using Assets.Scripts.Application.Menu.Item;


namespace Assets.Scripts.Application.Menu.Shop
{
    public class PurchaseConfirmationWindowPresenter : BuyingConfirmationWindowPresenter
    {
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();


        public PurchaseConfirmationWindowPresenter(IPurchaseConfirmationWindow window, IItem item) : base(window, item, new FakeUser())
        {
            // Each raw description is wrapped in an ItemDescription before it reaches the window.
            item
                .ObserveDescription()
                .Select(x => new ItemDescription(x))
                .SubscribeWithState(window, (x, w) =>
                {
                    w.SetItemDescription(x);
                })
                .AddTo(compositeDisposable);


            item.ObserveDetails()
                .SubscribeWithState(window, (x, w) =>
                {
                    w.SetItemDetails(x);
                })
                .AddTo(compositeDisposable);
        }

        public override void Dispose()
        {
            // This class's own subscriptions are released first, so the window stops getting
            // description and details updates before the base presenter is disposed.
            compositeDisposable.Dispose();
            base.Dispose();
        }


        /// <summary>
        /// User given to the base presenter. Every balance is zero, and each balance stream emits
        /// zero once. BuyAsync and PurchaseDiamondAsync never emit or complete.
        /// </summary>
        private class FakeUser : IShopUser
        {
            public Diamond Diamond
            {
                get
                {
                    return Diamond.Zero;
                }
            }

            public Leaf Leaf
            {
                get
                {
                    return Leaf.Zero;
                }
            }

            public Kakera Kakera
            {
                get
                {
                    return Kakera.Zero;
                }
            }


            public IObservable<Unit> BuyAsync(IItem item)
            {
                return Observable.Never<Unit>();
            }

            public IObservable<Unit> PurchaseDiamondAsync()
            {
                return Observable.Never<Unit>();
            }


            public IObservable<Diamond> ObserveDiamond()
            {
                return Observable.Return(Diamond.Zero);
            }

            public IObservable<Leaf> ObserveLeaf()
            {
                return Observable.Return(Leaf.Zero);
            }

            public IObservable<Kakera> ObserveKakera()
            {
                return Observable.Return(Kakera.Zero);
            }


            /// <summary>
            /// Reports one owned content against a maximum of long.MaxValue.
            /// </summary>
            public IObservable<long> ObserveNumberOfContents(ContentId contentId)
            {
                return Observable.Return(1L);
            }

            public IObservable<long> ObserveMaxNumberOfContents(ContentId contentId)
            {
                return Observable.Return(long.MaxValue);
            }


            /// <summary>
            /// The general bought stream never emits, while the per-item overload below emits once
            /// immediately.
            /// </summary>
            public IObservable<IItem> ObserveItemBought()
            {
                return Observable.Never<IItem>();
            }

            public IObservable<Unit> ObserveItemBought(ShopItemId itemId)
            {
                return Observable.ReturnUnit();
            }
        }
    }
}
