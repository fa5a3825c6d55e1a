using System;

namespace UniRx
{
    public static partial class Observable
    {
        /// <summary>
        /// Pairs the latest values of both sources, once each has given one, and again on each
        /// later value of either. A source that completes without a value counts as having given
        /// its initial value. With distinct, a pair equal to the one before is not passed on.
        /// </summary>
        public static IObservable<Tuple<T1, T2>> Mix<T1, T2>(this IObservable<T1> source1, IObservable<T2> source2, T1 initial1 = default(T1), T2 initial2 = default(T2), bool distinct = false)
        {
            var mixed = source1.DefaultIfEmpty(initial1).CombineLatest(source2.DefaultIfEmpty(initial2), Tuple.Create);
            return distinct ? mixed.DistinctUntilChanged() : mixed;
        }

        /// <summary>
        /// The three-source form of Mix.
        /// </summary>
        public static IObservable<Tuple<T1, T2, T3>> Mix<T1, T2, T3>(this IObservable<T1> source1, IObservable<T2> source2, IObservable<T3> source3, T1 initial1 = default(T1), T2 initial2 = default(T2), T3 initial3 = default(T3), bool distinct = false)
        {
            var mixed = Observable.CombineLatest(source1.DefaultIfEmpty(initial1), source2.DefaultIfEmpty(initial2), source3.DefaultIfEmpty(initial3), Tuple.Create);
            return distinct ? mixed.DistinctUntilChanged() : mixed;
        }

        /// <summary>
        /// Each value of the source is followed by the sequence the selector makes of it.
        /// </summary>
        public static IObservable<TResult> ChainTo<T, TResult>(this IObservable<T> source, Func<T, IObservable<TResult>> selector)
        {
            return source.SelectMany(selector);
        }

        public static IObservable<TResult> ChainTo<T, TResult>(this IObservable<T> source, Func<IObservable<TResult>> selector)
        {
            return source.SelectMany(_ => selector());
        }

        /// <summary>
        /// Defer that hands its two states to the factory, so the factory needs no closure.
        /// </summary>
        public static IObservable<TResult> DeferWithState2<TState1, TState2, TResult>(this TState1 state1, TState2 state2, Func<TState1, TState2, IObservable<TResult>> observableFactory)
        {
            return Defer(() => observableFactory(state1, state2));
        }

        /// <summary>
        /// Runs action on the thread pool; the Unit and the completion come back on the main thread
        /// when observeOnMainThread is set.
        /// </summary>
        public static IObservable<Unit> ExecuteAsync(Action action, bool observeOnMainThread)
        {
            var execution = Start(action);
            return observeOnMainThread ? execution.ObserveOnMainThread() : execution;
        }
    }
}
