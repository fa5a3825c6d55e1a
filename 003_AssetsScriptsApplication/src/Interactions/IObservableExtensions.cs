using System;
using UniRx;

namespace Assets.Scripts.Application.Interactions
{
    public static class IObservableExtensions
    {
        /// <summary>
        /// Uses the shared back-key event.
        /// </summary>
        public static IObservable<T> IgnoreBackKeyUntilCompleted<T>(this IObservable<T> observable)
        {
            if (observable == null) {
                throw new ArgumentNullException("observable");
            }

            return observable.IgnoreBackKeyUntilCompleted(BackKeyEvent.AsInterface());
        }

        public static IObservable<T> IgnoreBackKeyUntilCompleted<T>(
            this IObservable<T> observable,
            IBackKeyEvent backKeyEvent)
        {
            if (observable == null) {
                throw new ArgumentNullException("observable");
            }

            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            // Defer makes each subscription push its own ignore handle when it subscribes, not
            // when this method is called. The handle is disposed when that subscription's sequence
            // completes, errors or is unsubscribed.
            return Observable.DeferWithState2(observable, backKeyEvent, (o, bke) => {
                var ignoreHandle = bke.IgnoreClick();
                return o.Finally(() => ignoreHandle.Dispose());
            });
        }
    }
}
