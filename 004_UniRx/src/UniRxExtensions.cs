/*
 * Adds stateful versions of common reactive operators (pairing with fixed values, side effects,
 * select, where, subscribe), plus two pointer-hold helpers for Unity UI elements. Each public
 * extension method checks its arguments and then does one of two things: it builds a private
 * operator observable, or it packs several states and the callback into a Tuple and forwards to a
 * lower-arity overload. On each subscription, an operator observable's SubscribeCore creates a
 * fresh observer that subscribes to the source, applies the callback and relays events downstream.
 * Terminal events are forwarded inside try/finally, so the observer's Dispose runs even when the
 * downstream handler throws. Callback data arrives as explicit arguments, not through variables
 * captured by the lambda.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx.Operators;
using UniRx.Triggers;

namespace UniRx
{
    /// <summary>
    /// Static holder for every extension method here. The nested operator classes carry no access
    /// modifier, so they are private to this class and reachable only through the public methods.
    /// </summary>
    public static class UniRxExtensions
    {
        /// <summary>
        /// Pairs every element of source with the same fixed value. Example: source emits 1 then 2
        /// with value "a", and downstream receives (1, "a") then (2, "a"). A null source throws
        /// when this method is called, not at subscribe time. The value itself is never checked and
        /// may be null.
        /// </summary>
        public static IObservable<Tuple<TSource, TValue>> CombineValues<TSource, TValue>(this IObservable<TSource> source, TValue value)
        {
            if (source == null) throw new ArgumentNullException("source");

            return new CombineValuesObservable<TSource, TValue>(source, value);
        }

        /// <summary>
        /// Two-value form. Each element becomes a three-item tuple in the order (element, value1,
        /// value2).
        /// </summary>
        public static IObservable<Tuple<TSource, TValue1, TValue2>> CombineValues<TSource, TValue1, TValue2>(this IObservable<TSource> source, TValue1 value1, TValue2 value2)
        {
            if (source == null) throw new ArgumentNullException("source");

            return new CombineValuesObservable<TSource, TValue1, TValue2>(source, value1, value2);
        }

        /// <summary>
        /// Three-value form. Each element becomes a four-item tuple in the order (element, value1,
        /// value2, value3).
        /// </summary>
        public static IObservable<Tuple<TSource, TValue1, TValue2, TValue3>> CombineValues<TSource, TValue1, TValue2, TValue3>(this IObservable<TSource> source, TValue1 value1, TValue2 value2, TValue3 value3)
        {
            if (source == null) throw new ArgumentNullException("source");
            
            return new CombineValuesObservable<TSource, TValue1, TValue2, TValue3>(source, value1, value2, value3);
        }

        /// <summary>
        /// Observable behind the one-value CombineValues. It keeps only the source and the state,
        /// and builds a new observer per subscription, so separate subscriptions share the state
        /// object but no observer.
        /// </summary>
        class CombineValuesObservable<T, TState> : OperatorObservableBase<Tuple<T, TState>>
        {
            readonly IObservable<T> source;
            readonly TState state;

            /// <summary>
            /// The base constructor receives the source's IsRequiredSubscribeOnCurrentThread
            /// answer, so this wrapper reports the same requirement as the source it wraps.
            /// </summary>
            public CombineValuesObservable(IObservable<T> source, TState state)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state = state;
                this.source = source;
            }

            protected override IDisposable SubscribeCore(IObserver<Tuple<T, TState>> observer, IDisposable cancel)
            {
                // The returned disposable is the source subscription itself. The cancel handle
                // given to SubscribeCore goes to the observer base together with the downstream
                // observer.
                return source.Subscribe(new CombineValues(state, observer, cancel));
            }

            /// <summary>
            /// Per-subscription observer. It turns each element into a tuple and passes errors and
            /// completion straight through.
            /// </summary>
            class CombineValues : OperatorObserverBase<T, Tuple<T, TState>>
            {
                readonly TState state;

                public CombineValues(TState state, IObserver<Tuple<T, TState>> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state = state;
                }

                public override void OnNext(T value)
                {
                    // A new tuple is created for every element. The stored state is placed in each
                    // tuple as is, so a reference-type state is the same object in every tuple.
                    observer.OnNext(Tuple.Create(value, state));
                }

                public override void OnError(Exception error)
                {
                    // Dispose sits in finally, so it still runs if the downstream OnError throws.
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Two-value version with the same structure as the one-value observable; the two states
        /// are stored separately, not packed.
        /// </summary>
        class CombineValuesObservable<T, TState1, TState2> : OperatorObservableBase<Tuple<T, TState1, TState2>>
        {
            readonly IObservable<T> source;
            readonly TState1 state1;
            readonly TState2 state2;

            public CombineValuesObservable(IObservable<T> source, TState1 state1, TState2 state2)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state1 = state1;
                this.state2 = state2;
                this.source = source;
            }

            protected override IDisposable SubscribeCore(IObserver<Tuple<T, TState1, TState2>> observer, IDisposable cancel)
            {
                return source.Subscribe(new CombineValues(state1, state2, observer, cancel));
            }

            class CombineValues : OperatorObserverBase<T, Tuple<T, TState1, TState2>>
            {
                readonly TState1 state1;
                readonly TState2 state2;

                public CombineValues(TState1 state1, TState2 state2, IObserver<Tuple<T, TState1, TState2>> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state1 = state1;
                    this.state2 = state2;
                }

                public override void OnNext(T value)
                {
                    // Tuple order is element first, then state1 and state2, matching value1 and
                    // value2 of the public overload.
                    observer.OnNext(Tuple.Create(value, state1, state2));
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Three-value version; each subscription gets a CombineValues observer holding its own
        /// references to the three states.
        /// </summary>
        class CombineValuesObservable<T, TState1, TState2, TState3> : OperatorObservableBase<Tuple<T, TState1, TState2, TState3>>
        {
            readonly IObservable<T> source;
            readonly TState1 state1;
            readonly TState2 state2;
            readonly TState3 state3;

            public CombineValuesObservable(IObservable<T> source, TState1 state1, TState2 state2, TState3 state3)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state1 = state1;
                this.state2 = state2;
                this.state3 = state3;
                this.source = source;
            }

            protected override IDisposable SubscribeCore(IObserver<Tuple<T, TState1, TState2, TState3>> observer, IDisposable cancel)
            {
                return source.Subscribe(new CombineValues(state1, state2, state3, observer, cancel));
            }

            class CombineValues : OperatorObserverBase<T, Tuple<T, TState1, TState2, TState3>>
            {
                readonly TState1 state1;
                readonly TState2 state2;
                readonly TState3 state3;

                public CombineValues(TState1 state1, TState2 state2, TState3 state3, IObserver<Tuple<T, TState1, TState2, TState3>> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state1 = state1;
                    this.state2 = state2;
                    this.state3 = state3;
                }

                public override void OnNext(T value)
                {
                    // Builds a four-item tuple per element: element, state1, state2, state3.
                    observer.OnNext(Tuple.Create(value, state1, state2, state3));
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Calls onCompleted with state when the source completes, before downstream sees
        /// completion. Elements and errors pass through untouched, and onCompleted is not called
        /// when the source ends in error.
        /// </summary>
        public static IObservable<T> DoOnCompletedWithState<T, TState>(this IObservable<T> source, TState state, Action<TState> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return new DoOnCompletedWithStateObservable<T, TState>(state, source, onCompleted);
        }

        /// <summary>
        /// Packs both states and the callback into one tuple and reuses the single-state operator.
        /// The lambda treats Item3 as the callback and Item1 and Item2 as its arguments, so it
        /// captures nothing from this method.
        /// </summary>
        public static IObservable<T> DoOnCompletedWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Action<TState1, TState2> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return source.DoOnCompletedWithState(Tuple.Create(state1, state2, onCompleted), x => x.Item3(x.Item1, x.Item2));
        }

        /// <summary>
        /// Three-state form of the same packing: Item4 is the callback and Item1 to Item3 are its
        /// arguments.
        /// </summary>
        public static IObservable<T> DoOnCompletedWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Action<TState1, TState2, TState3> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return source.DoOnCompletedWithState(Tuple.Create(state1, state2, state3, onCompleted), x => x.Item4(x.Item1, x.Item2, x.Item3));
        }

        /// <summary>
        /// Observable behind DoOnCompletedWithState. Its observer reads source and onCompleted
        /// through a parent reference and keeps its own copy of state.
        /// </summary>
        class DoOnCompletedWithStateObservable<T, TState> : OperatorObservableBase<T>
        {
            readonly TState state;
            readonly IObservable<T> source;
            readonly Action<TState> onCompleted;

            public DoOnCompletedWithStateObservable(TState state, IObservable<T> source, Action<TState> onCompleted) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state = state;
                this.source = source;
                this.onCompleted = onCompleted;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                // Run subscribes the new observer to the source, and that subscription becomes the
                // result of SubscribeCore.
                return new DoOnCompleted(state, this, observer, cancel).Run();
            }

            class DoOnCompleted : OperatorObserverBase<T, T>
            {
                readonly TState state;
                readonly DoOnCompletedWithStateObservable<T, TState> parent;

                public DoOnCompleted(TState state, DoOnCompletedWithStateObservable<T, TState> parent, IObserver<T> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state = state;
                    this.parent = parent;
                }

                public IDisposable Run()
                {
                    return parent.source.Subscribe(this);
                }

                public override void OnNext(T value)
                {
                    observer.OnNext(value);
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                /// <summary>
                /// The callback runs first. If it throws, downstream receives that exception
                /// through OnError instead of completion, Dispose is called, and OnCompleted is
                /// never forwarded. If it returns normally, completion is forwarded and Dispose
                /// runs in finally.
                /// </summary>
                public override void OnCompleted()
                {
                    try { parent.onCompleted(state); }
                    catch (Exception ex) { observer.OnError(ex); Dispose(); return; }

                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Calls onError with the exception and state when the source fails, before the error is
        /// passed on. Elements and completion pass through unchanged.
        /// </summary>
        public static IObservable<T> DoOnErrorWithState<T, TState>(this IObservable<T> source, TState state, Action<Exception, TState> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onError == null) throw new ArgumentNullException("onError");

            return new DoOnErrorWithStateObservable<T, TState>(state, source, onError);
        }

        public static IObservable<T> DoOnErrorWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Action<Exception, TState1, TState2> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onError == null) throw new ArgumentNullException("onError");

            // Packs state1, state2 and the callback into one tuple. The lambda receives the
            // exception as e and the tuple as x, then calls Item3 with the exception first.
            return source.DoOnErrorWithState(Tuple.Create(state1, state2, onError), (e, x) => x.Item3(e, x.Item1, x.Item2));
        }
        
        public static IObservable<T> DoOnErrorWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Action<Exception, TState1, TState2, TState3> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onError == null) throw new ArgumentNullException("onError");

            // Three-state packing: Item4 is the callback and receives the exception followed by
            // Item1 to Item3.
            return source.DoOnErrorWithState(Tuple.Create(state1, state2, state3, onError), (e, x) => x.Item4(e, x.Item1, x.Item2, x.Item3));
        }

        class DoOnErrorWithStateObservable<T, TState> : OperatorObservableBase<T>
        {
            readonly TState state;
            readonly IObservable<T> source;
            readonly Action<Exception, TState> onError;

            public DoOnErrorWithStateObservable(TState state, IObservable<T> source, Action<Exception, TState> onError) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state = state;
                this.source = source;
                this.onError = onError;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                // Each subscription gets its own DoOnError observer; the returned value is the
                // source subscription made in Run.
                return new DoOnError(state, this, observer, cancel).Run();
            }

            class DoOnError : OperatorObserverBase<T, T>
            {
                readonly TState state;
                readonly DoOnErrorWithStateObservable<T, TState> parent;

                public DoOnError(TState state, DoOnErrorWithStateObservable<T, TState> parent, IObserver<T> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state = state;
                    this.parent = parent;
                }

                public IDisposable Run()
                {
                    return parent.source.Subscribe(this);
                }

                public override void OnNext(T value)
                {
                    observer.OnNext(value);
                }

                /// <summary>
                /// The side-effect callback runs before downstream OnError. If the callback throws,
                /// downstream receives the callback's exception and the source's error is not
                /// forwarded. In both paths Dispose runs in a finally block.
                /// </summary>
                public override void OnError(Exception error)
                {
                    try { parent.onError(error, state); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Calls onNext with each element and state before forwarding the element. This overload
        /// has no error or completion callbacks; the observable fills those with no-op stubs.
        /// </summary>
        public static IObservable<T> DoWithState<T, TState>(this IObservable<T> source, TState state, Action<T, TState> onNext)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");

            return new DoWithStateObservable<T, TState>(source, onNext, state);
        }

        /// <summary>
        /// Adds an error callback, which runs with the exception and state before the error is
        /// forwarded.
        /// </summary>
        public static IObservable<T> DoWithState<T, TState>(this IObservable<T> source, TState state, Action<T, TState> onNext, Action<Exception, TState> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");

            return new DoWithStateObservable<T, TState>(source, onNext, onError, state);
        }

        /// <summary>
        /// Checks no arguments itself. Null source, onNext or onCompleted are rejected by
        /// DoWithStateObservable's full constructor instead.
        /// </summary>
        public static IObservable<T> DoWithState<T, TState>(this IObservable<T> source, TState state, Action<T, TState> onNext, Action<TState> onCompleted)
        {
            return new DoWithStateObservable<T, TState>(source, onNext, onCompleted, state);
        }

        /// <summary>
        /// All three callbacks supplied. As in the previous overload, null checks happen only in
        /// the observable's constructor.
        /// </summary>
        public static IObservable<T> DoWithState<T, TState>(this IObservable<T> source, TState state, Action<T, TState> onNext, Action<Exception, TState> onError, Action<TState> onCompleted)
        {
            return new DoWithStateObservable<T, TState>(source, onNext, onError, onCompleted, state);
        }

        /// <summary>
        /// Two-state Do. It is backed by its own observable with separate state fields rather than
        /// by tuple packing.
        /// </summary>
        public static IObservable<T> DoWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Action<T, TState1, TState2> onNext)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");

            return new DoWithState2Observable<T, TState1, TState2>(source, onNext, state1, state2);
        }

        /// <summary>
        /// Two states with onNext and onError; onCompleted defaults to the no-op stub.
        /// </summary>
        public static IObservable<T> DoWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Action<T, TState1, TState2> onNext, Action<Exception, TState1, TState2> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");

            return new DoWithState2Observable<T, TState1, TState2>(source, onNext, onError, state1, state2);
        }

        /// <summary>
        /// Two states with onNext and onCompleted; argument checks are left to the observable's
        /// full constructor.
        /// </summary>
        public static IObservable<T> DoWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Action<T, TState1, TState2> onNext, Action<TState1, TState2> onCompleted)
        {
            return new DoWithState2Observable<T, TState1, TState2>(source, onNext, onCompleted, state1, state2);
        }

        /// <summary>
        /// Two states with all three callbacks; argument checks are left to the full constructor.
        /// </summary>
        public static IObservable<T> DoWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Action<T, TState1, TState2> onNext, Action<Exception, TState1, TState2> onError, Action<TState1, TState2> onCompleted)
        {
            return new DoWithState2Observable<T, TState1, TState2>(source, onNext, onError, onCompleted, state1, state2);
        }

        /// <summary>
        /// Three-state Do with onNext only; error and completion fall back to stubs.
        /// </summary>
        public static IObservable<T> DoWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Action<T, TState1, TState2, TState3> onNext)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");

            return new DoWithState3Observable<T, TState1, TState2, TState3>(source, onNext, state1, state2, state3);
        }

        /// <summary>
        /// Three states with onNext and onError.
        /// </summary>
        public static IObservable<T> DoWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Action<T, TState1, TState2, TState3> onNext, Action<Exception, TState1, TState2, TState3> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");

            return new DoWithState3Observable<T, TState1, TState2, TState3>(source, onNext, onError, state1, state2, state3);
        }

        /// <summary>
        /// Three states with onNext and onCompleted; null checks happen in the constructor.
        /// </summary>
        public static IObservable<T> DoWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Action<T, TState1, TState2, TState3> onNext, Action<TState1, TState2, TState3> onCompleted)
        {
            return new DoWithState3Observable<T, TState1, TState2, TState3>(source, onNext, onCompleted, state1, state2, state3);
        }

        /// <summary>
        /// Three states with all callbacks; null checks happen in the constructor.
        /// </summary>
        public static IObservable<T> DoWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Action<T, TState1, TState2, TState3> onNext, Action<Exception, TState1, TState2, TState3> onError, Action<TState1, TState2, TState3> onCompleted)
        {
            return new DoWithState3Observable<T, TState1, TState2, TState3>(source, onNext, onError, onCompleted, state1, state2, state3);
        }

        /// <summary>
        /// Observable for the one-state Do overloads. The three shorter constructors fill any
        /// missing callback with a Stubs delegate and chain into the full constructor, so onError
        /// and onCompleted are never null once an observer runs.
        /// </summary>
        class DoWithStateObservable<T, TState> : OperatorObservableBase<T>
        {
            /// <summary>
            /// No-op default callbacks. Static fields of a generic class exist once per closed
            /// type, so each TState gets one shared pair, reused by every instance with that
            /// TState.
            /// </summary>
            static class Stubs
            {
                // ReSharper disable once StaticFieldInGenericType
                public static readonly Action<Exception, TState> OnError = (_, __) => { };
                // ReSharper disable once StaticFieldInGenericType
                public static readonly Action<TState> OnCompleted = _ => { };
            }

            readonly IObservable<T> source;
            readonly Action<T, TState> onNext;
            readonly Action<Exception, TState> onError;
            readonly Action<TState> onCompleted;
            readonly TState state;

            public DoWithStateObservable(IObservable<T> source, Action<T, TState> onNext, TState state)
                : this(source, onNext, Stubs.OnError, Stubs.OnCompleted, state)
            {
            }

            public DoWithStateObservable(IObservable<T> source, Action<T, TState> onNext, Action<Exception, TState> onError, TState state)
                : this(source, onNext, onError, Stubs.OnCompleted, state)
            {
            }

            public DoWithStateObservable(IObservable<T> source, Action<T, TState> onNext, Action<TState> onCompleted, TState state)
                : this(source, onNext, Stubs.OnError, onCompleted, state)
            {
            }

            /// <summary>
            /// The full constructor rejects a null source or any null callback with
            /// ArgumentNullException. It is the only check for the overloads that skip their own.
            /// </summary>
            public DoWithStateObservable(IObservable<T> source, Action<T, TState> onNext, Action<Exception, TState> onError, Action<TState> onCompleted, TState state)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                if (source == null) throw new ArgumentNullException("source");
                if (onNext == null) throw new ArgumentNullException("onNext");
                if (onError == null) throw new ArgumentNullException("onError");
                if (onCompleted == null) throw new ArgumentNullException("onCompleted");

                this.source = source;
                this.onNext = onNext;
                this.onError = onError;
                this.onCompleted = onCompleted;
                this.state = state;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                // Each subscription gets a new Do observer holding the parent, for the callbacks
                // and source, plus its own copy of the state.
                return new Do(this, observer, cancel, state).Run();
            }

            class Do : OperatorObserverBase<T, T>
            {
                readonly DoWithStateObservable<T, TState> parent;
                readonly TState state;

                public Do(DoWithStateObservable<T, TState> parent, IObserver<T> observer, IDisposable cancel, TState state) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state = state;
                }

                public IDisposable Run()
                {
                    return parent.source.Subscribe(this);
                }

                /// <summary>
                /// onNext runs before the element is forwarded. If it throws, downstream gets that
                /// exception through OnError, the observer is disposed, and the element is dropped.
                /// Example: a callback that throws on the third element leaves downstream with two
                /// elements and then an error.
                /// </summary>
                public override void OnNext(T value)
                {
                    try { parent.onNext(value, state); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    observer.OnNext(value);
                }

                /// <summary>
                /// Same order as DoOnError: the callback runs first. A throwing callback replaces
                /// the source error, and Dispose runs in both paths.
                /// </summary>
                public override void OnError(Exception error)
                {
                    try { parent.onError(error, state); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                /// <summary>
                /// The completion callback runs before downstream completion. If it throws,
                /// downstream gets OnError instead and Dispose is called.
                /// </summary>
                public override void OnCompleted()
                {
                    try { parent.onCompleted(state); }
                    catch (Exception ex) { observer.OnError(ex); Dispose(); return; }

                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Two-state counterpart of DoWithStateObservable; callbacks take state1 and state2 as
        /// separate arguments.
        /// </summary>
        class DoWithState2Observable<T, TState1, TState2> : OperatorObservableBase<T>
        {
            /// <summary>
            /// No-op defaults, held once per closed generic type, for overloads that omit onError
            /// or onCompleted.
            /// </summary>
            static class Stubs
            {
                // ReSharper disable once StaticFieldInGenericType
                public static readonly Action<Exception, TState1, TState2> OnError = (_, __, ___) => { };
                // ReSharper disable once StaticFieldInGenericType
                public static readonly Action<TState1, TState2> OnCompleted = (_, __) => { };
            }

            readonly IObservable<T> source;
            readonly Action<T, TState1, TState2> onNext;
            readonly Action<Exception, TState1, TState2> onError;
            readonly Action<TState1, TState2> onCompleted;
            readonly TState1 state1;
            readonly TState2 state2;

            public DoWithState2Observable(IObservable<T> source, Action<T, TState1, TState2> onNext, TState1 state1, TState2 state2)
                : this(source, onNext, Stubs.OnError, Stubs.OnCompleted, state1, state2)
            {
            }

            public DoWithState2Observable(IObservable<T> source, Action<T, TState1, TState2> onNext, Action<Exception, TState1, TState2> onError, TState1 state1, TState2 state2)
                : this(source, onNext, onError, Stubs.OnCompleted, state1, state2)
            {
            }

            public DoWithState2Observable(IObservable<T> source, Action<T, TState1, TState2> onNext, Action<TState1, TState2> onCompleted, TState1 state1, TState2 state2)
                : this(source, onNext, Stubs.OnError, onCompleted, state1, state2)
            {
            }

            /// <summary>
            /// Validates source and all three callbacks, so missing callbacks must arrive as stubs,
            /// never as null.
            /// </summary>
            public DoWithState2Observable(IObservable<T> source, Action<T, TState1, TState2> onNext, Action<Exception, TState1, TState2> onError, Action<TState1, TState2> onCompleted, TState1 state1, TState2 state2)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                if (source == null) throw new ArgumentNullException("source");
                if (onNext == null) throw new ArgumentNullException("onNext");
                if (onError == null) throw new ArgumentNullException("onError");
                if (onCompleted == null) throw new ArgumentNullException("onCompleted");

                this.source = source;
                this.onNext = onNext;
                this.onError = onError;
                this.onCompleted = onCompleted;
                this.state1 = state1;
                this.state2 = state2;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                // Each subscription gets a new observer that stores both states alongside the
                // parent.
                return new Do(this, observer, cancel, state1, state2).Run();
            }

            class Do : OperatorObserverBase<T, T>
            {
                readonly DoWithState2Observable<T, TState1, TState2> parent;
                readonly TState1 state1;
                readonly TState2 state2;

                public Do(DoWithState2Observable<T, TState1, TState2> parent, IObserver<T> observer, IDisposable cancel, TState1 state1, TState2 state2) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state1 = state1;
                    this.state2 = state2;
                }

                public IDisposable Run()
                {
                    return parent.source.Subscribe(this);
                }

                public override void OnNext(T value)
                {
                    // If the callback throws, the element is not forwarded; downstream gets the
                    // exception and the observer is disposed.
                    try { parent.onNext(value, state1, state2); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    observer.OnNext(value);
                }

                public override void OnError(Exception error)
                {
                    // The callback sees the original error first; an exception from it is what
                    // downstream receives instead.
                    try { parent.onError(error, state1, state2); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    // Completion callback first; a throw turns completion into OnError followed by
                    // Dispose.
                    try { parent.onCompleted(state1, state2); }
                    catch (Exception ex) { observer.OnError(ex); Dispose(); return; }

                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Three-state counterpart, with the same constructor chain and stub defaults.
        /// </summary>
        class DoWithState3Observable<T, TState1, TState2, TState3> : OperatorObservableBase<T>
        {
            /// <summary>
            /// No-op defaults, held once per closed generic type, taking three states.
            /// </summary>
            static class Stubs
            {
                // ReSharper disable once StaticFieldInGenericType
                public static readonly Action<Exception, TState1, TState2, TState3> OnError = (_, __, ___, ____) => { };
                // ReSharper disable once StaticFieldInGenericType
                public static readonly Action<TState1, TState2, TState3> OnCompleted = (_, __, ___) => { };
            }

            readonly IObservable<T> source;
            readonly Action<T, TState1, TState2, TState3> onNext;
            readonly Action<Exception, TState1, TState2, TState3> onError;
            readonly Action<TState1, TState2, TState3> onCompleted;
            readonly TState1 state1;
            readonly TState2 state2;
            readonly TState3 state3;

            public DoWithState3Observable(IObservable<T> source, Action<T, TState1, TState2, TState3> onNext, TState1 state1, TState2 state2, TState3 state3)
                : this(source, onNext, Stubs.OnError, Stubs.OnCompleted, state1, state2, state3)
            {
            }

            public DoWithState3Observable(IObservable<T> source, Action<T, TState1, TState2, TState3> onNext, Action<Exception, TState1, TState2, TState3> onError, TState1 state1, TState2 state2, TState3 state3)
                : this(source, onNext, onError, Stubs.OnCompleted, state1, state2, state3)
            {
            }

            public DoWithState3Observable(IObservable<T> source, Action<T, TState1, TState2, TState3> onNext, Action<TState1, TState2, TState3> onCompleted, TState1 state1, TState2 state2, TState3 state3)
                : this(source, onNext, Stubs.OnError, onCompleted, state1, state2, state3)
            {
            }

            /// <summary>
            /// Full constructor with the same null checks as the one- and two-state versions.
            /// </summary>
            public DoWithState3Observable(IObservable<T> source, Action<T, TState1, TState2, TState3> onNext, Action<Exception, TState1, TState2, TState3> onError, Action<TState1, TState2, TState3> onCompleted, TState1 state1, TState2 state2, TState3 state3)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                if (source == null) throw new ArgumentNullException("source");
                if (onNext == null) throw new ArgumentNullException("onNext");
                if (onError == null) throw new ArgumentNullException("onError");
                if (onCompleted == null) throw new ArgumentNullException("onCompleted");

                this.source = source;
                this.onNext = onNext;
                this.onError = onError;
                this.onCompleted = onCompleted;
                this.state1 = state1;
                this.state2 = state2;
                this.state3 = state3;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                return new Do(this, observer, cancel, state1, state2, state3).Run();
            }

            class Do : OperatorObserverBase<T, T>
            {
                readonly DoWithState3Observable<T, TState1, TState2, TState3> parent;
                readonly TState1 state1;
                readonly TState2 state2;
                readonly TState3 state3;

                public Do(DoWithState3Observable<T, TState1, TState2, TState3> parent, IObserver<T> observer, IDisposable cancel, TState1 state1, TState2 state2, TState3 state3)
                    : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state1 = state1;
                    this.state2 = state2;
                    this.state3 = state3;
                }

                public IDisposable Run()
                {
                    return parent.source.Subscribe(this);
                }

                public override void OnNext(T value)
                {
                    // A throwing callback ends the stream with its exception; the current element
                    // is not forwarded.
                    try { parent.onNext(value, state1, state2, state3); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    observer.OnNext(value);
                }

                public override void OnError(Exception error)
                {
                    // The callback runs before the error is forwarded; a throw replaces the
                    // original error.
                    try { parent.onError(error, state1, state2, state3); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    // Completion is forwarded only if the callback returns normally.
                    try { parent.onCompleted(state1, state2, state3); }
                    catch (Exception ex) { observer.OnError(ex); Dispose(); return; }

                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }
        
        /// <summary>
        /// While a pointer is held on the UI element, emits the elapsed seconds every
        /// intervalSeconds, but only once the hold has lasted borderSeconds. The sequence restarts
        /// for each later press until the element is destroyed.
        /// </summary>
        public static IObservable<float> OnPointerContinuousDownAsObservable(this UIBehaviour uiBehaviour, float borderSeconds = 1f, float intervalSeconds = 0.2f)
        {
            if (uiBehaviour == null) throw new ArgumentNullException("uiBehaviour");
            // Converted once, so every press uses the same threshold.
            var borderTimeSpan = TimeSpan.FromSeconds(borderSeconds);

            return uiBehaviour.OnPointerDownAsObservable()
                .SelectMany(_ =>
                {
                    // Time.time is read when each press arrives inside SelectMany, so every press
                    // measures from its own start.
                    var begin = Time.time;
                    // Interval ticks every intervalSeconds from the press, SkipUntil drops ticks
                    // until the border timer fires, and Select turns each remaining tick into
                    // seconds since the press. With the defaults of 1 and 0.2, ticks at about 0.2
                    // to 0.8 seconds are dropped, so values start near one second and grow by
                    // about 0.2.
                    return Observable.Interval(TimeSpan.FromSeconds(intervalSeconds))
                        .SkipUntil(Observable.Timer(borderTimeSpan))
                        .Select(__ => Time.time - begin);
                })
                .TakeUntil(uiBehaviour.OnPointerUpAsObservable())
                .RepeatUntilDestroy(uiBehaviour);
        }

        /// <summary>
        /// Emits a single Unit when a press is held for borderSeconds. Example with the default of
        /// 1: a release at 0.5 seconds yields nothing, while a press held 1.5 seconds yields one
        /// value at about 1 second.
        /// </summary>
        public static IObservable<Unit> OnPointerLongDownAsObservable(this UIBehaviour uiBehaviour, float borderSeconds = 1f)
        {
            if (uiBehaviour == null) throw new ArgumentNullException("uiBehaviour");
            var borderTimeSpan = TimeSpan.FromSeconds(borderSeconds);

            // Observable.Timer fires once per press. A release before it fires ends the chain
            // through TakeUntil, and RepeatUntilDestroy waits for the next press.
            return uiBehaviour.OnPointerDownAsObservable()
                .SelectMany(_ => Observable.Timer(borderTimeSpan))
                .TakeUntil(uiBehaviour.OnPointerUpAsObservable())
                .RepeatUntilDestroy(uiBehaviour)
                .AsUnitObservable();
        }

        /// <summary>
        /// Maps each element through selector(element, state). A null source or selector throws
        /// immediately.
        /// </summary>
        public static IObservable<TR> SelectWithState<T, TState, TR>(this IObservable<T> source, TState state, Func<T, TState, TR> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");

            return new SelectWithStateObservable<T, TState, TR>(source, state, selector);
        }

        /// <summary>
        /// The index variant passes the element's position, counted from 0 separately in each
        /// subscription.
        /// </summary>
        public static IObservable<TR> SelectWithState<T, TState, TR>(this IObservable<T> source, TState state, Func<T, TState, int, TR> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");

            return new SelectWithStateObservable<T, TState, TR>(source, state, selector);
        }

        /// <summary>
        /// Unpacking delegates for SelectWithState2. They capture nothing, so each exists once per
        /// closed generic type and is reused by every call with those type arguments instead of
        /// being created per call.
        /// </summary>
        private static class LambdaForSelectWithState<T, TState1, TState2, TR>
        {
            /// <summary>
            /// t.Item3 is the caller's selector; Item1 and Item2 are the states passed to it after
            /// the element.
            /// </summary>
            public static readonly Func<T, Tuple<TState1, TState2, Func<T, TState1, TState2, TR>>, TR> Selector = (x, t) => t.Item3(x, t.Item1, t.Item2);
            /// <summary>
            /// Same as Selector, but forwards the index unchanged as the last argument.
            /// </summary>
            public static readonly Func<T, Tuple<TState1, TState2, Func<T, TState1, TState2, int, TR>>, int, TR> SelectorWithIndex = (x, t, i) => t.Item3(x, t.Item1, t.Item2, i);
        }

        /// <summary>
        /// Unpacking delegates for SelectWithState3, where Item4 holds the caller's selector.
        /// </summary>
        private static class LambdaForSelectWithState<T, TState1, TState2, TState3, TR>
        {
            public static readonly Func<T, Tuple<TState1, TState2, TState3, Func<T, TState1, TState2, TState3, TR>>, TR> Selector = (x, t) => t.Item4(x, t.Item1, t.Item2, t.Item3);
            public static readonly Func<T, Tuple<TState1, TState2, TState3, Func<T, TState1, TState2, TState3, int, TR>>, int, TR> SelectorWithIndex = (x, t, i) => t.Item4(x, t.Item1, t.Item2, t.Item3, i);
        }

        /// <summary>
        /// Packs both states and the selector into one tuple and delegates to the one-state
        /// SelectWithState with a cached unpacking delegate.
        /// </summary>
        public static IObservable<TR> SelectWithState2<T, TState1, TState2, TR>(this IObservable<T> source, TState1 state1, TState2 state2, Func<T, TState1, TState2, TR> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");

            return source.SelectWithState(
                Tuple.Create(state1, state2, selector),
                LambdaForSelectWithState<T, TState1, TState2, TR>.Selector
            );
        }

        /// <summary>
        /// Index overload: picks SelectorWithIndex, so the one-state operator takes its indexed
        /// path.
        /// </summary>
        public static IObservable<TR> SelectWithState2<T, TState1, TState2, TR>(this IObservable<T> source, TState1 state1, TState2 state2, Func<T, TState1, TState2, int, TR> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");

            return source.SelectWithState(
                Tuple.Create(state1, state2, selector),
                LambdaForSelectWithState<T, TState1, TState2, TR>.SelectorWithIndex
            );
        }

        /// <summary>
        /// Three states with the selector as Item4, forwarded to the one-state operator.
        /// </summary>
        public static IObservable<TR> SelectWithState3<T, TState1, TState2, TState3, TR>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Func<T, TState1, TState2, TState3, TR> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");

            return source.SelectWithState(
                Tuple.Create(state1, state2, state3, selector),
                LambdaForSelectWithState<T, TState1, TState2, TState3, TR>.Selector
            );
        }

        /// <summary>
        /// Three-state index overload; the index passes through the unpacking delegate unchanged.
        /// </summary>
        public static IObservable<TR> SelectWithState3<T, TState1, TState2, TState3, TR>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Func<T, TState1, TState2, TState3, int, TR> selector)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (selector == null) throw new ArgumentNullException("selector");

            return source.SelectWithState(
                Tuple.Create(state1, state2, state3, selector),
                LambdaForSelectWithState<T, TState1, TState2, TState3, TR>.SelectorWithIndex
            );
        }

        /// <summary>
        /// Each constructor sets only one of the two selector fields. SubscribeCore picks the
        /// observer type by checking which one is non-null.
        /// </summary>
        class SelectWithStateObservable<T, TState, TR> : OperatorObservableBase<TR>
        {
            readonly IObservable<T> source;
            readonly TState state;
            readonly Func<T, TState, TR> selector;
            readonly Func<T, TState, int, TR> selectorWithIndex;

            public SelectWithStateObservable(IObservable<T> source, TState state, Func<T, TState, TR> selector)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state = state;
                this.source = source;
                this.selector = selector;
            }

            public SelectWithStateObservable(IObservable<T> source, TState state, Func<T, TState, int, TR> selector)
                : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.state = state;
                this.source = source;
                this.selectorWithIndex = selector;
            }

            protected override IDisposable SubscribeCore(IObserver<TR> observer, IDisposable cancel)
            {
                // selector is null exactly when the index-taking constructor was used, so Select_
                // runs instead.
                if (selector != null)
                {
                    return source.Subscribe(new Select(state, this, observer, cancel));
                }
                else
                {
                    return source.Subscribe(new Select_(state, this, observer, cancel));
                }
            }

            class Select : OperatorObserverBase<T, TR>
            {
                readonly TState state;
                readonly SelectWithStateObservable<T, TState, TR> parent;

                public Select(TState state, SelectWithStateObservable<T, TState, TR> parent, IObserver<TR> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state = state;
                    this.parent = parent;
                }

                /// <summary>
                /// If the selector throws, downstream receives the exception, the observer is
                /// disposed, and nothing is emitted for that element.
                /// </summary>
                public override void OnNext(T value)
                {
                    TR v;
                    try { v = parent.selector(value, state); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    observer.OnNext(v);
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }

            /// <summary>
            /// Indexed observer. Its counter belongs to one subscription, so resubscribing starts
            /// again from 0.
            /// </summary>
            class Select_ : OperatorObserverBase<T, TR>
            {
                readonly TState state;
                readonly SelectWithStateObservable<T, TState, TR> parent;
                int index;

                public Select_(TState state, SelectWithStateObservable<T, TState, TR> parent, IObserver<TR> observer, IDisposable cancel) : base(observer, cancel)
                {
                    this.state = state;
                    this.parent = parent;
                    index = 0;
                }

                public override void OnNext(T value)
                {
                    TR v;
                    // Post-increment gives the first element index 0 and the second index 1. The
                    // index advances even when the selector throws.
                    try { v = parent.selectorWithIndex(value, state, index++); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    observer.OnNext(v);
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Packs four states into a tuple and subscribes through SubscribeWithState2, with the
        /// tuple and the caller's onNext as its two states. The lambda receives the element e, the
        /// tuple s and the callback a, and spreads the tuple into a's arguments.
        /// </summary>
        public static IDisposable SubscribeWithState4<T, TState1, TState2, TState3, TState4>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, OnNext4<T, TState1, TState2, TState3, TState4> onNext)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");

            return source.SubscribeWithState2(Tuple.Create(state1, state2, state3, state4), onNext, (e, s, a) => a(e, s.Item1, s.Item2, s.Item3, s.Item4));
        }

        /// <summary>
        /// Goes through SubscribeWithState3, with onNext and onError as the second and third
        /// states. Each lambda names only the callback it needs and discards the other with an
        /// underscore.
        /// </summary>
        public static IDisposable SubscribeWithState4<T, TState1, TState2, TState3, TState4>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, OnNext4<T, TState1, TState2, TState3, TState4> onNext, OnError4<TState1, TState2, TState3, TState4> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");

            return source.SubscribeWithState3(Tuple.Create(state1, state2, state3, state4), onNext, onError, (e, s, a, _) => a(e, s.Item1, s.Item2, s.Item3, s.Item4), (e, s, _, a) => a(e, s.Item1, s.Item2, s.Item3, s.Item4));
        }

        /// <summary>
        /// The completion lambda takes the tuple, ignores onNext and calls onCompleted with the
        /// four unpacked states.
        /// </summary>
        public static IDisposable SubscribeWithState4<T, TState1, TState2, TState3, TState4>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, OnNext4<T, TState1, TState2, TState3, TState4> onNext, Action<TState1, TState2, TState3, TState4> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return source.SubscribeWithState3(Tuple.Create(state1, state2, state3, state4), onNext, onCompleted, (e, s, a, _) => a(e, s.Item1, s.Item2, s.Item3, s.Item4), (s, _, a) => a(s.Item1, s.Item2, s.Item3, s.Item4));
        }

        /// <summary>
        /// Bundles all three callbacks into a second tuple, so two states are enough: Item1 is
        /// onNext, Item2 onError, Item3 onCompleted.
        /// </summary>
        public static IDisposable SubscribeWithState4<T, TState1, TState2, TState3, TState4>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, OnNext4<T, TState1, TState2, TState3, TState4> onNext, OnError4<TState1, TState2, TState3, TState4> onError, Action<TState1, TState2, TState3, TState4> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return source.SubscribeWithState2(
                Tuple.Create(state1, state2, state3, state4),
                Tuple.Create(onNext, onError, onCompleted),
                (e, s, a) => a.Item1(e, s.Item1, s.Item2, s.Item3, s.Item4),
                (e, s, a) => a.Item2(e, s.Item1, s.Item2, s.Item3, s.Item4),
                (s, a) => a.Item3(s.Item1, s.Item2, s.Item3, s.Item4));
        }

        /// <summary>
        /// Element callback taking four states. Its parameters are contravariant (in), so a handler
        /// written for base types can be used.
        /// </summary>
        public delegate void OnNext4<in T, in TState1, in TState2, in TState3, in TState4>(T e, TState1 s1, TState2 s2, TState3 s3, TState4 s4);
        /// <summary>
        /// Error callback taking the exception and four states.
        /// </summary>
        public delegate void OnError4<in TState1, in TState2, in TState3, in TState4>(Exception e, TState1 s1, TState2 s2, TState3 s3, TState4 s4);
        /// <summary>
        /// Completion callback with five states, used by the five-state overloads; the four-state
        /// overloads take an Action of four instead.
        /// </summary>
        public delegate void OnCompleted5<in TState1, in TState2, in TState3, in TState4, in TState5>(TState1 s1, TState2 s2, TState3 s3, TState4 s4, TState5 s5);

        /// <summary>
        /// Five-state form of SubscribeWithState4: packs the states into a five-item tuple and
        /// forwards with onNext as the second state.
        /// </summary>
        public static IDisposable SubscribeWithState5<T, TState1, TState2, TState3, TState4, TState5>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, TState5 state5, OnNext5<T, TState1, TState2, TState3, TState4, TState5> onNext)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");

            return source.SubscribeWithState2(Tuple.Create(state1, state2, state3, state4, state5), onNext, (e, s, a) => a(e, s.Item1, s.Item2, s.Item3, s.Item4, s.Item5));
        }

        /// <summary>
        /// Five states with an error callback, routed through SubscribeWithState3 like the
        /// four-state version.
        /// </summary>
        public static IDisposable SubscribeWithState5<T, TState1, TState2, TState3, TState4, TState5>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, TState5 state5, OnNext5<T, TState1, TState2, TState3, TState4, TState5> onNext, OnError5<TState1, TState2, TState3, TState4, TState5> onError)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");

            return source.SubscribeWithState3(Tuple.Create(state1, state2, state3, state4, state5), onNext, onError, (e, s, a, _) => a(e, s.Item1, s.Item2, s.Item3, s.Item4, s.Item5), (e, s, _, a) => a(e, s.Item1, s.Item2, s.Item3, s.Item4, s.Item5));
        }

        /// <summary>
        /// Five states with a completion callback; the completion lambda ignores the onNext slot.
        /// </summary>
        public static IDisposable SubscribeWithState5<T, TState1, TState2, TState3, TState4, TState5>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, TState5 state5, OnNext5<T, TState1, TState2, TState3, TState4, TState5> onNext, OnCompleted5<TState1, TState2, TState3, TState4, TState5> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return source.SubscribeWithState3(
                Tuple.Create(state1, state2, state3, state4, state5),
                onNext,
                onCompleted,
                (e, s, a, _) => a(e, s.Item1, s.Item2, s.Item3, s.Item4, s.Item5),
                (s, _, a) => a(s.Item1, s.Item2, s.Item3, s.Item4, s.Item5));
        }

        /// <summary>
        /// Element callback taking five states, with contravariant parameters.
        /// </summary>
        public delegate void OnNext5<in T, in TState1, in TState2, in TState3, in TState4, in TState5>(T e, TState1 s1, TState2 s2, TState3 s3, TState4 s4, TState5 s5);
        /// <summary>
        /// Error callback taking the exception and five states.
        /// </summary>
        public delegate void OnError5<in TState1, in TState2, in TState3, in TState4, in TState5>(Exception e, TState1 s1, TState2 s2, TState3 s3, TState4 s4, TState5 s5);

        /// <summary>
        /// All three five-state callbacks travel as one tuple in the second state slot.
        /// </summary>
        public static IDisposable SubscribeWithState5<T, TState1, TState2, TState3, TState4, TState5>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, TState4 state4, TState5 state5, OnNext5<T, TState1, TState2, TState3, TState4, TState5> onNext, OnError5<TState1, TState2, TState3, TState4, TState5> onError, OnCompleted5<TState1, TState2, TState3, TState4, TState5> onCompleted)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (onNext == null) throw new ArgumentNullException("onNext");
            if (onError == null) throw new ArgumentNullException("onError");
            if (onCompleted == null) throw new ArgumentNullException("onCompleted");

            return source.SubscribeWithState2(
                Tuple.Create(state1, state2, state3, state4, state5),
                Tuple.Create(onNext, onError, onCompleted),
                (e, s, a) => a.Item1(e, s.Item1, s.Item2, s.Item3, s.Item4, s.Item5),
                (e, s, a) => a.Item2(e, s.Item1, s.Item2, s.Item3, s.Item4, s.Item5),
                (s, a) => a.Item3(s.Item1, s.Item2, s.Item3, s.Item4, s.Item5));
        }

        /// <summary>
        /// Forwards an element only when predicate(element, state) returns true; a false result
        /// drops it without any signal.
        /// </summary>
        public static IObservable<T> WhereWithState<T, TState>(this IObservable<T> source, TState state, Func<T, TState, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (predicate == null) throw new ArgumentNullException("predicate");

            return new WhereWithStateObservable<T, TState>(source, predicate, state);
        }

        /// <summary>
        /// The index variant shares the method name; C# picks this overload by the predicate's
        /// delegate type.
        /// </summary>
        public static IObservable<T> WhereWithState<T, TState>(this IObservable<T> source, TState state, Func<T, TState, int, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (predicate == null) throw new ArgumentNullException("predicate");

            return new WhereWithStateObservable<T, TState>(source, predicate, state);
        }

        /// <summary>
        /// Two-state filter backed by its own observable, without tuple packing.
        /// </summary>
        public static IObservable<T> WhereWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Func<T, TState1, TState2, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (predicate == null) throw new ArgumentNullException("predicate");

            return new WhereWithState2Observable<T, TState1, TState2>(source, predicate, state1, state2);
        }

        /// <summary>
        /// Two-state filter whose predicate also receives the element's position.
        /// </summary>
        public static IObservable<T> WhereWithState2<T, TState1, TState2>(this IObservable<T> source, TState1 state1, TState2 state2, Func<T, TState1, TState2, int, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (predicate == null) throw new ArgumentNullException("predicate");

            return new WhereWithState2Observable<T, TState1, TState2>(source, predicate, state1, state2);
        }

        /// <summary>
        /// Three-state filter.
        /// </summary>
        public static IObservable<T> WhereWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Func<T, TState1, TState2, TState3, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (predicate == null) throw new ArgumentNullException("predicate");

            return new WhereWithState3Observable<T, TState1, TState2, TState3>(source, predicate, state1, state2, state3);
        }

        /// <summary>
        /// Three-state filter with index.
        /// </summary>
        public static IObservable<T> WhereWithState3<T, TState1, TState2, TState3>(this IObservable<T> source, TState1 state1, TState2 state2, TState3 state3, Func<T, TState1, TState2, TState3, int, bool> predicate)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (predicate == null) throw new ArgumentNullException("predicate");

            return new WhereWithState3Observable<T, TState1, TState2, TState3>(source, predicate, state1, state2, state3);
        }

        /// <summary>
        /// Only one of predicate and predicateWithIndex is set, by whichever constructor ran;
        /// SubscribeCore branches on it.
        /// </summary>
        class WhereWithStateObservable<T, TState> : OperatorObservableBase<T>
        {
            readonly IObservable<T> source;
            readonly Func<T, TState, bool> predicate;
            readonly Func<T, TState, int, bool> predicateWithIndex;
            readonly TState state;

            /// <summary>
            /// The constructors check nothing; the public extension methods reject null arguments
            /// before reaching here.
            /// </summary>
            public WhereWithStateObservable(IObservable<T> source, Func<T, TState, bool> predicate, TState state) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.source = source;
                this.predicate = predicate;
                this.state = state;
            }

            public WhereWithStateObservable(IObservable<T> source, Func<T, TState, int, bool> predicateWithIndex, TState state) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.source = source;
                this.predicateWithIndex = predicateWithIndex;
                this.state = state;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                // A null predicate means the index constructor was used, so Where_ with its
                // counter is subscribed.
                return (predicate != null) ?
                    source.Subscribe(new Where(this, observer, cancel, state)) : // predicate
                    source.Subscribe(new Where_(this, observer, cancel, state)); // predicateWithIndex
            }

            class Where : OperatorObserverBase<T, T>
            {
                readonly WhereWithStateObservable<T, TState> parent;
                readonly TState state;

                public Where(WhereWithStateObservable<T, TState> parent, IObserver<T> observer, IDisposable cancel, TState state) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state = state;
                }

                public override void OnNext(T value)
                {
                    bool isPassed;
                    // If the predicate throws, downstream gets the exception and the observer is
                    // disposed; the element is not passed.
                    try { isPassed = parent.predicate(value, state); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    if (isPassed)
                    {
                        observer.OnNext(value);
                    }
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }

            class Where_ : OperatorObserverBase<T, T>
            {
                readonly WhereWithStateObservable<T, TState> parent;
                readonly TState state;
                /// <summary>
                /// Per-subscription position counter, starting at 0.
                /// </summary>
                int index;

                public Where_(WhereWithStateObservable<T, TState> parent, IObserver<T> observer, IDisposable cancel, TState state) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state = state;
                    this.index = 0;
                }

                public override void OnNext(T value)
                {
                    bool isPassed;
                    // The index counts every source element, passed or not, so it is the position
                    // in the input. Example: for source a, b, c and a predicate that keeps index 1
                    // and above, downstream gets b at index 1 and c at index 2.
                    try { isPassed = parent.predicateWithIndex(value, state, index++); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    if (isPassed)
                    {
                        observer.OnNext(value);
                    }
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Two-state filter observable; same single-predicate rule as the one-state version.
        /// </summary>
        class WhereWithState2Observable<T, TState1, TState2> : OperatorObservableBase<T>
        {
            readonly IObservable<T> source;
            readonly Func<T, TState1, TState2, bool> predicate;
            readonly Func<T, TState1, TState2, int, bool> predicateWithIndex;
            readonly TState1 state1;
            readonly TState2 state2;
            
            public WhereWithState2Observable(IObservable<T> source, Func<T, TState1, TState2, bool> predicate, TState1 state1, TState2 state2) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.source = source;
                this.predicate = predicate;
                this.state1 = state1;
                this.state2 = state2;
            }

            public WhereWithState2Observable(IObservable<T> source, Func<T, TState1, TState2, int, bool> predicateWithIndex, TState1 state1, TState2 state2) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.source = source;
                this.predicateWithIndex = predicateWithIndex;
                this.state1 = state1;
                this.state2 = state2;
            }

            /// <summary>
            /// Chooses the plain or indexed observer by which predicate field is non-null.
            /// </summary>
            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                return (predicate != null) ?
                    source.Subscribe(new Where(this, observer, cancel, state1, state2)) : // predicate
                    source.Subscribe(new Where_(this, observer, cancel, state1, state2)); // predicateWithIndex
            }
            
            class Where : OperatorObserverBase<T, T>
            {
                readonly WhereWithState2Observable<T, TState1, TState2> parent;
                readonly TState1 state1;
                readonly TState2 state2;

                public Where(WhereWithState2Observable<T, TState1, TState2> parent, IObserver<T> observer, IDisposable cancel, TState1 state1, TState2 state2) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state1 = state1;
                    this.state2 = state2;
                }

                public override void OnNext(T value)
                {
                    bool isPassed;
                    // A throwing predicate ends the stream with its exception and disposes the
                    // observer.
                    try { isPassed = parent.predicate(value, state1, state2); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    if (isPassed)
                    {
                        observer.OnNext(value);
                    }
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }

            /// <summary>
            /// Indexed two-state observer with its own counter per subscription.
            /// </summary>
            class Where_ : OperatorObserverBase<T, T>
            {
                readonly WhereWithState2Observable<T, TState1, TState2> parent;
                readonly TState1 state1;
                readonly TState2 state2;
                int index;

                public Where_(WhereWithState2Observable<T, TState1, TState2> parent, IObserver<T> observer, IDisposable cancel, TState1 state1, TState2 state2) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state1 = state1;
                    this.state2 = state2;
                    this.index = 0;
                }

                public override void OnNext(T value)
                {
                    bool isPassed;
                    // The index advances for every element, including ones the predicate rejects
                    // or throws on.
                    try { isPassed = parent.predicateWithIndex(value, state1, state2, index++); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    if (isPassed)
                    {
                        observer.OnNext(value);
                    }
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }

        /// <summary>
        /// Three-state filter observable; same structure as the two-state one.
        /// </summary>
        class WhereWithState3Observable<T, TState1, TState2, TState3> : OperatorObservableBase<T>
        {
            readonly IObservable<T> source;
            readonly Func<T, TState1, TState2, TState3, bool> predicate;
            readonly Func<T, TState1, TState2, TState3, int, bool> predicateWithIndex;
            readonly TState1 state1;
            readonly TState2 state2;
            readonly TState3 state3;

            public WhereWithState3Observable(IObservable<T> source, Func<T, TState1, TState2, TState3, bool> predicate, TState1 state1, TState2 state2, TState3 state3) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.source = source;
                this.predicate = predicate;
                this.state1 = state1;
                this.state2 = state2;
                this.state3 = state3;
            }

            public WhereWithState3Observable(IObservable<T> source, Func<T, TState1, TState2, TState3, int, bool> predicateWithIndex, TState1 state1, TState2 state2, TState3 state3) : base(source.IsRequiredSubscribeOnCurrentThread())
            {
                this.source = source;
                this.predicateWithIndex = predicateWithIndex;
                this.state1 = state1;
                this.state2 = state2;
                this.state3 = state3;
            }

            protected override IDisposable SubscribeCore(IObserver<T> observer, IDisposable cancel)
            {
                // A non-null predicate selects the plain observer; otherwise the indexed one is
                // used.
                return (predicate != null) ?
                    source.Subscribe(new Where(this, observer, cancel, state1, state2, state3)) : // predicate
                    source.Subscribe(new Where_(this, observer, cancel, state1, state2, state3)); // predicateWithIndex
            }

            class Where : OperatorObserverBase<T, T>
            {
                readonly WhereWithState3Observable<T, TState1, TState2, TState3> parent;
                readonly TState1 state1;
                readonly TState2 state2;
                readonly TState3 state3;

                public Where(WhereWithState3Observable<T, TState1, TState2, TState3> parent, IObserver<T> observer, IDisposable cancel, TState1 state1, TState2 state2, TState3 state3) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state1 = state1;
                    this.state2 = state2;
                    this.state3 = state3;
                }

                public override void OnNext(T value)
                {
                    bool isPassed;
                    // Exceptions from the predicate go downstream as OnError, followed by Dispose.
                    try { isPassed = parent.predicate(value, state1, state2, state3); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    if (isPassed)
                    {
                        observer.OnNext(value);
                    }
                }

                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }

            /// <summary>
            /// Indexed three-state observer; the counter is not shared between subscriptions.
            /// </summary>
            class Where_ : OperatorObserverBase<T, T>
            {
                readonly WhereWithState3Observable<T, TState1, TState2, TState3> parent;
                readonly TState1 state1;
                readonly TState2 state2;
                readonly TState3 state3;
                int index;

                public Where_(WhereWithState3Observable<T, TState1, TState2, TState3> parent, IObserver<T> observer, IDisposable cancel, TState1 state1, TState2 state2, TState3 state3) : base(observer, cancel)
                {
                    this.parent = parent;
                    this.state1 = state1;
                    this.state2 = state2;
                    this.state3 = state3;
                    this.index = 0;
                }

                public override void OnNext(T value)
                {
                    bool isPassed;
                    // Post-increment passes 0 for the first element and keeps counting rejected
                    // elements too.
                    try { isPassed = parent.predicateWithIndex(value, state1, state2, state3, index++); }
                    catch (Exception ex) { try { observer.OnError(ex); } finally { Dispose(); } return; }

                    if (isPassed)
                    {
                        observer.OnNext(value);
                    }
                }

                /// <summary>
                /// Errors from the source pass straight through; Dispose runs in finally even if
                /// downstream throws.
                /// </summary>
                public override void OnError(Exception error)
                {
                    try { observer.OnError(error); }
                    finally { Dispose(); }
                }

                public override void OnCompleted()
                {
                    try { observer.OnCompleted(); }
                    finally { Dispose(); }
                }
            }
        }
    }
}
