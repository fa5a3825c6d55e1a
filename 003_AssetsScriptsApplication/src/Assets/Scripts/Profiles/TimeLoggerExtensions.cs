/*
 * Wraps code in timed traces from an ITimeLogger. Every helper first checks its arguments, then
 * calls StartTrace with the given name, then ends the returned ITracing when the work is done. The
 * delegate overloads end the trace right after the delegate returns, and the IDisposable form ends
 * it on Dispose. The coroutine and AsyncOperation forms return Unity yield objects that end the
 * trace when the wrapped work is seen to finish. The private nested classes hold the ITracing
 * until that moment.
 */
using System;
using System.Collections;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts.Profiles
{
    public static class TimeLoggerExtensions
    {
        [NotNull]
        public static IDisposable Trace([NotNull] this ITimeLogger timeLogger, [NotNull] string name)
        {
            if (timeLogger == null) throw new ArgumentNullException("timeLogger");
            if (name == null) throw new ArgumentNullException("name");

            return new Tracing(timeLogger.StartTrace(name));
        }

        [NotNull]
        public static TracingResult Trace(
            [NotNull] this ITimeLogger timeLogger, [NotNull] string name, [NotNull] Action action)
        {
            if (timeLogger == null) throw new ArgumentNullException("timeLogger");
            if (name == null) throw new ArgumentNullException("name");
            if (action == null) throw new ArgumentNullException("action");

            var tracing = timeLogger.StartTrace(name);

            // The delegate runs between StartTrace and End, so the result's time covers only this
            // call.
            action();

            return tracing.End();
        }

        [NotNull]
        public static TracingResult Trace<TResult>(
            [NotNull] this ITimeLogger timeLogger,
            [NotNull] string name, [NotNull] Func<TResult> func, out TResult result)
        {
            if (timeLogger == null) throw new ArgumentNullException("timeLogger");
            if (name == null) throw new ArgumentNullException("name");
            if (func == null) throw new ArgumentNullException("func");

            var tracing = timeLogger.StartTrace(name);

            // The delegate's value goes out through result, while the return value carries the
            // timing.
            result = func();

            return tracing.End();
        }

        [NotNull]
        public static TResult Trace<TResult>(
            [NotNull] this ITimeLogger timeLogger, [NotNull] string name, [NotNull] Func<TResult> func)
        {
            if (timeLogger == null) throw new ArgumentNullException("timeLogger");
            if (name == null) throw new ArgumentNullException("name");
            if (func == null) throw new ArgumentNullException("func");

            var tracing = timeLogger.StartTrace(name);

            var result = func();

            // The TracingResult is dropped here, so only the delegate's value reaches the caller.
            tracing.End();

            return result;
        }

        /// <summary>
        /// This is not an iterator, so the argument checks and StartTrace run as soon as it is
        /// called, not when the coroutine is first stepped. The measured time therefore includes
        /// any wait before Unity starts it.
        /// </summary>
        public static IEnumerator TraceCoroutine(
            this ITimeLogger timeLogger, string name, Func<IEnumerator> coroutineSupplier)
        {
            if (timeLogger == null) throw new ArgumentNullException("timeLogger");
            if (name == null) throw new ArgumentNullException("name");
            if (coroutineSupplier == null) throw new ArgumentNullException("coroutineSupplier");

            var tracing = timeLogger.StartTrace(name);

            // The supplier is called after StartTrace, so any work it does before returning its
            // enumerator is timed too.
            return new CoroutineWrapper(coroutineSupplier(), tracing);
        }

        public static CustomYieldInstruction TraceAsyncOperation(
            this ITimeLogger timeLogger, string name, Func<AsyncOperation> asyncOperationSupplier)
        {
            if (timeLogger == null) throw new ArgumentNullException("timeLogger");
            if (name == null) throw new ArgumentNullException("name");
            if (asyncOperationSupplier == null) throw new ArgumentNullException("asyncOperationSupplier");

            // The trace starts before the supplier is called, so work done by that call falls
            // inside the trace.
            var tracing = timeLogger.StartTrace(name);

            return new AsyncOperationWrapper(asyncOperationSupplier(), tracing);
        }

        private class Tracing : IDisposable
        {
            private readonly ITracing tracing;

            /// <summary>
            /// Stops the trace from being ended twice when Dispose is called more than once.
            /// </summary>
            private bool disposed = false;

            public Tracing([NotNull] ITracing tracing)
            {
                if (tracing == null) throw new ArgumentNullException("tracing");

                this.tracing = tracing;
            }

            public void Dispose()
            {
                if (disposed)
                {
                    return;
                }

                tracing.End();
                disposed = true;
            }
        }

        private class CoroutineWrapper : IEnumerator
        {
            private readonly IEnumerator internalCoroutine;
            private readonly ITracing tracing;
            private readonly IEnumerator externalCoroutine;

            public CoroutineWrapper([NotNull] IEnumerator coroutine, [NotNull] ITracing tracing)
            {
                if (coroutine == null) throw new ArgumentNullException("coroutine");
                if (tracing == null) throw new ArgumentNullException("tracing");

                this.internalCoroutine = coroutine;
                this.tracing = tracing;
                this.externalCoroutine = Coroutine();
            }

            /// <summary>
            /// Unity runs a yielded IEnumerator as a nested coroutine to its end before it resumes
            /// this one. End therefore fires only after the inner coroutine finishes, and the next
            /// outer MoveNext then returns false.
            /// </summary>
            private IEnumerator Coroutine()
            {
                yield return internalCoroutine;

                tracing.End();
            }

            public bool MoveNext()
            {
                return externalCoroutine.MoveNext();
            }

            public void Reset()
            {
                // Resetting is not supported, so the wrapper can be enumerated only once.
                throw new InvalidOperationException();
            }

            public object Current
            {
                get { return externalCoroutine.Current; }
            }
        }

        private class AsyncOperationWrapper : CustomYieldInstruction
        {
            private readonly AsyncOperation asyncOperation;
            private readonly ITracing tracing;

            /// <summary>
            /// Set when the operation is first seen as done, so End runs once even though Unity
            /// keeps polling keepWaiting.
            /// </summary>
            private bool completed;

            public AsyncOperationWrapper([NotNull] AsyncOperation asyncOperation, [NotNull] ITracing tracing)
            {
                if (asyncOperation == null) throw new ArgumentNullException("asyncOperation");
                if (tracing == null) throw new ArgumentNullException("tracing");

                this.asyncOperation = asyncOperation;
                this.tracing = tracing;
            }

            /// <summary>
            /// Unity reads this every frame while the instruction is yielded. It returns true until
            /// asyncOperation.isDone is true, and the first read that returns false also ends the
            /// trace.
            /// </summary>
            public override bool keepWaiting
            {
                get
                {
                    if (completed)
                    {
                        return false;
                    }
                    if (!asyncOperation.isDone)
                    {
                        return true;
                    }

                    completed = true;
                    tracing.End();

                    return false;
                }
            }
        }
    }
}
