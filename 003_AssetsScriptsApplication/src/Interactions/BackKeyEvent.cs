/*
 * Keeps a stack of back key listeners fed by BackKeyListener clicks and, on each click, runs only
 * the listener on top. A listener pushed with a count stops after that many runs, while one pushed
 * without a count runs on every click; a spent listener on top swallows clicks instead of passing
 * them to those below. Callers reach it only through the interface from AsInterface, whose adapter
 * forwards to the private static methods.
 */
using System;
using Assets.Scripts.Collections;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Interactions
{
    public static class BackKeyEvent
    {
        private static readonly Core core;

        private static readonly IBackKeyEvent @interface;

        static BackKeyEvent()
        {
            // Uses BackKeyListener's interface, so the first use of this class also initializes
            // BackKeyListener and its per-frame key polling.
            core = new Core(BackKeyListener.AsInterface());
            @interface = new Adapter();
        }

        [NotNull]
        private static IDisposable PushEventListenerOnBackKeyClicked(Action action, int times)
        {
            return core.PushEventListenerOnBackKeyClicked(action, times);
        }

        [NotNull]
        private static IDisposable PushEventListenerOnBackKeyClicked(Action action)
        {
            return core.PushEventListenerOnBackKeyClicked(action);
        }

        [NotNull]
        public static IBackKeyEvent AsInterface()
        {
            return @interface;
        }

        private class Core
        {
            private readonly IWeedableStack<Operation> operations =
                new WeedableStack<Operation>();

            public Core(IBackKeyListener backKeyListener)
            {
                if (backKeyListener == null)
                {
                    throw new ArgumentNullException("backKeyListener");
                }

                backKeyListener.ObserveClicked().Subscribe(_ => OnBackKeyClicked());
            }

            private void OnBackKeyClicked()
            {
                // Only the top entry is looked at; if its count is used up the click is dropped,
                // even when older listeners lie below it.
                if (operations.Count > 0)
                {
                    var operation = operations.Peek();
                    if (operation.IsDone) { return; }

                    operation.Do();
                }
            }

            public IDisposable PushEventListenerOnBackKeyClicked(Action action, int times)
            {
                if (action == null)
                {
                    throw new ArgumentNullException("action");
                }
                // A count must be at least 1, since a limit of zero is what marks an operation as
                // unlimited.
                if (times < 1)
                {
                    throw new ArgumentOutOfRangeException("times");
                }

                return PushNewOperation(() => new Operation(action, times));
            }

            public IDisposable PushEventListenerOnBackKeyClicked(Action action)
            {
                if (action == null)
                {
                    throw new ArgumentNullException("action");
                }

                return PushNewOperation(() => new Operation(action));
            }

            private IDisposable PushNewOperation(Func<Operation> operationSuppier)
            {
                if (operationSuppier == null)
                {
                    throw new ArgumentNullException("operationSuppier");
                }

                return operations.Push(operationSuppier());
            }

            private class Operation : IDisposable
            {
                private readonly Action action;
                /// <summary>
                /// Zero, as left by the one-argument constructor, means no limit; a positive value
                /// caps the number of runs.
                /// </summary>
                private readonly int limit;

                /// <summary>
                /// Runs so far, compared against limit by both Do and IsDone.
                /// </summary>
                private int times;

                private bool disposed;

                public Operation(Action action, int limit)
                    : this(action)
                {
                    if (limit <= 0)
                    {
                        throw new ArgumentOutOfRangeException("limit");
                    }

                    this.limit = limit;
                }

                public Operation(Action action)
                {
                    if (action == null)
                    {
                        throw new ArgumentNullException("action");
                    }

                    this.action = action;
                }

                public void Dispose()
                {
                    if (disposed) { return; }

                    disposed = true;
                }

                public void Do()
                {
                    // Refuses to run past the limit or after Dispose, so the count never exceeds
                    // limit.
                    if (limit > 0 && times >= limit)
                    {
                        throw new InvalidOperationException();
                    }
                    if (disposed)
                    {
                        throw new ObjectDisposedException(typeof(Operation).Name);
                    }

                    ++times;
                    action();
                }

                public bool IsDone
                {
                    // For limit 2: after the first click times is 1 and it is not done; after the
                    // second times is 2 and it is done, so later clicks reach no listener. With
                    // limit 0 it is never done.
                    get { return limit > 0 && !(times < limit); }
                }
            }
        }

        private class Adapter : IBackKeyEvent
        {
            public Adapter()
            {
            }

            public IDisposable PushEventListenerOnBackKeyClicked(Action action, int times)
            {
                return BackKeyEvent.PushEventListenerOnBackKeyClicked(action, times);
            }

            public IDisposable PushEventListenerOnBackKeyClicked(Action action)
            {
                return BackKeyEvent.PushEventListenerOnBackKeyClicked(action);
            }
        }
    }
}
