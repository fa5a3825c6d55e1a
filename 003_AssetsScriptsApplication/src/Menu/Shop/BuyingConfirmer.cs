/*
 * Shows a confirmation window made from a prefab and completes when the user confirms and the
 * window has closed; a cancel closes the window and ends the observable with
 * ConfirmationCancelError. The work runs as a coroutine that starts on subscription, and the
 * window's presenter is bound to the window object, so it is disposed along with it.
 */
using System;
using System.Collections;
using UnityEngine;
using UniRx;


namespace Assets.Scripts.Application.Menu.Shop
{
    public class BuyingConfirmer : IBuyingConfirmer
    {
        private readonly GameObject prefabOfWindow;


        public BuyingConfirmer(GameObject prefabOfWindow)
        {
            if (prefabOfWindow == null)
            {
                throw new ArgumentNullException("prefabOfWindow");
            }

            this.prefabOfWindow = prefabOfWindow;
        }

        public IObservable<Unit> ConfirmAsync(IItem item, IShopUser user)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }


            // Nothing is shown until subscription; each subscription opens its own window, and
            // results are delivered on the main thread.
            return Observable.FromCoroutine(() => Coroutine(prefabOfWindow, item, user)).ObserveOnMainThread();
        }


        private static IEnumerator Coroutine(GameObject prefab, IItem item, IShopUser user)
        {
            if (prefab == null)
            {
                Debug.LogError("Prefab is null.");
                throw new ConfirmationCancelError();
            }


            // A prefab without the window component is destroyed at once, and the case counts as a
            // cancel.
            var windowObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
            var window = windowObject.GetComponent<BuyingConfirmationWindow>();
            if (window == null)
            {
                Debug.LogError(string.Format("Component <{0}> is not found.", typeof(BuyingConfirmationWindow).Name));
                UnityEngine.Object.Destroy(windowObject);
                throw new ConfirmationCancelError();
            }

            new BuyingConfirmationWindowPresenter(window, item, user).AddTo(windowObject);


            window.ShowWindow();
            window.enabled = true;
            windowObject.SetActive(true);


            // Waits for the first of confirm or cancel. On a cancel, the throw inside Do ends the
            // wait with the error, so the steps below run only after a confirm.
            yield return Observable.Merge(
                    window.ObserveConfirm().Take(1),
                    window.ObserveCancel().Take(1).Do(_ =>
                    {
                        window.Close();
                        throw new ConfirmationCancelError();
                    }))
                .Take(1)
                .ToYieldInstruction();

            window.Close();

            // Completes only once the window reports that it has closed, so callers continue after
            // it is gone.
            yield return window
                .ObserveClosed()
                .ToYieldInstruction();
        }
    }
}
