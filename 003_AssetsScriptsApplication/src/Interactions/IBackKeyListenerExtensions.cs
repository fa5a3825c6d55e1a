/*
 * Turns back-key listening off for the life of a coroutine-like object.
 * DisableUntilCoroutineCompleted disables the listener and builds the coroutine right away, then
 * wraps both so that disposing the wrapper restores listening exactly once; running the coroutine
 * to its end does not restore it on its own.
 */
using System;
using System.Collections;

namespace Assets.Scripts.Application.Interactions
{
    public static partial class IBackKeyListenerExtensions
    {
        /// <summary>
        /// A coroutine that can be stopped, and that gives back what it holds, by disposing it.
        /// </summary>
        public interface IDisposableEnumerator : IDisposable, IEnumerator
        {
        }

        public static IDisposableEnumerator DisableUntilCoroutineCompleted(
            this IBackKeyListener backKeyListener,
            Func<IEnumerator> coroutineSupplier)
        {
            if (backKeyListener == null) {
                throw new ArgumentNullException("backKeyListener");
            }

            if (coroutineSupplier == null) {
                throw new ArgumentNullException("coroutineSupplier");
            }

            // Disable happens at call time, before the returned object is ever stepped, so
            // listening stays off until Dispose even if the coroutine is never started.
            IDisabledBackKeyListening plain = backKeyListener.Disable();
            return new DisposableCoroutine(coroutineSupplier(), plain.Restore);
        }

        private class DisposableCoroutine : IDisposableEnumerator
        {
            private readonly IEnumerator coroutine;
            private readonly Action onDispose;

            private bool disposed;

            public DisposableCoroutine(IEnumerator coroutine, Action onDispose)
            {
                if (coroutine == null) {
                    throw new ArgumentNullException("coroutine");
                }

                if (onDispose == null) {
                    throw new ArgumentNullException("onDispose");
                }

                this.coroutine = coroutine;
                this.onDispose = onDispose;
            }

            /// <summary>
            /// The disposed flag makes Restore run at most once; afterwards MoveNext returns false
            /// and Reset does nothing, while Current still reads the inner coroutine.
            /// </summary>
            public void Dispose()
            {
                if (disposed) {
                    return;
                }

                disposed = true;
                onDispose();
            }

            public bool MoveNext()
            {
                return !disposed && coroutine.MoveNext();
            }

            public void Reset()
            {
                if (disposed) {
                    return;
                }

                coroutine.Reset();
            }

            public object Current
            {
                get { return coroutine.Current; }
            }
        }
    }
}
