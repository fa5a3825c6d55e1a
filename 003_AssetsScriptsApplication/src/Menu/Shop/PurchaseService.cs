/*
 * Runs a purchase step as a coroutine wrapped in an observable. The constructor requires a
 * non-null StoredData. The coroutine opens the payment through the IAPManager singleton and then
 * waits on the stored coin total. When the coroutine ends, the observable emits a single Unit on
 * the main thread.
 */
using Assets.Scripts.Application.DesignPattern;
using Proto;
using System;
using System.Collections;
using UnityEngine;
using UniRx;
namespace Assets.Scripts.Application.Menu.Shop
{
    public class PurchaseService : IPurchaseService
    {
        private readonly StoredData storedData;

        public PurchaseService(StoredData storedData)
        {
            if (storedData == null)
            {
                throw new ArgumentNullException("storedData");
            }
            this.storedData = storedData;
        }

        public System.IObservable<Unit> StartTaskAsync()
        {
            return Observable.FromCoroutine(StartTaskAsyncCoroutine, false)
                .ObserveOnMainThread();
        }

        private IEnumerator StartTaskAsyncCoroutine()
        {
            var iapManager = SingletonBehaviour<IAPManager>.Instance;
            if (iapManager == null)
            {
                // With no IAPManager the condition stays true, so neither the coroutine nor the
                // returned observable ever finishes.
                yield return new WaitWhile(() => true);
            }
            else
            {
                yield return iapManager.ShowPayment(null, null).ToYieldInstruction();
                // Take(1) ends the wait at the first total_coin value reported after the payment
                // step.
                yield return storedData.ObserveEveryValueChanged(x => x.currency.total_coin).Take(1).ToYieldInstruction();
            }
        }
    }
}
