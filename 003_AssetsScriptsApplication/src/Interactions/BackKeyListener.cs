/*
 * Turns the Escape key or mouse button 3 into a click stream that fires at most once per frame, at
 * the end of that frame, and lets callers mute it. Disable pushes a token onto a stack and returns
 * an object whose Restore disposes that token at most once; clicks pass only while the stack holds
 * no entry, so nested disables each hold listening off.
 */
using System;
using Assets.Scripts.Collections;
using JetBrains.Annotations;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Interactions
{
    public static class BackKeyListener
    {
        private static readonly Core core;

        private static readonly IBackKeyListener @interface;

        static BackKeyListener()
        {
            core = new Core();
            @interface = new Adapter();
        }

        [NotNull]
        private static IObservable<Unit> ObserveClicked()
        {
            return core.ObserveClicked();
        }

        private static IDisabledBackKeyListening Disable()
        {
            return core.Disable();
        }

        [NotNull]
        public static IBackKeyListener AsInterface()
        {
            return @interface;
        }

        private class Core
        {
            private readonly Subject<Unit> onClicked =
                new Subject<Unit>();

            private readonly IWeedableStack<IDisposable> tokensForDisable =
                new WeedableStack<IDisposable>();

            public Core()
            {
                // One-element array shared by both subscriptions through their state arguments:
                // the update pass sets it and the end-of-frame pass reads and clears it, so Escape
                // and mouse button 3 pressed in the same frame give one event.
                var clicked = new bool[1];

                Observable.EveryUpdate()
                    .Where(_ => Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(3))
                    .SubscribeWithState(clicked, (_, c) => c[0] = true);

                Observable.EveryEndOfFrame()
                    .SubscribeWithState2(onClicked, clicked, (_, o, c) =>
                    {
                        if (c[0])
                        {
                            c[0] = false;
                            o.OnNext(Unit.Default);
                        }
                    });
            }

            public IObservable<Unit> ObserveClicked()
            {
                return onClicked
                    .WhereWithState(tokensForDisable, (_, t) => t.Count == 0);
            }

            public IDisabledBackKeyListening Disable()
            {
                // Disposable.Empty serves only as a placeholder entry; the stack's count is what
                // blocks clicks.
                var token = tokensForDisable.Push(Disposable.Empty);

                return new DisabledBackKeyListening(
                    () => { token.Dispose(); }
                );
            }

            private class DisabledBackKeyListening : IDisabledBackKeyListening
            {
                private readonly Action actionToRestore;

                private bool done;

                public DisabledBackKeyListening(Action actionToRestore)
                {
                    if (actionToRestore == null)
                    {
                        throw new ArgumentNullException("actionToRestore");
                    }

                    this.actionToRestore = actionToRestore;
                }
                
                public void Restore()
                {
                    // Keeps a second Restore from disposing the token twice.
                    if (done) { return; }
                    done = true;
                    actionToRestore();
                }
            }
        }

        private class Adapter : IBackKeyListener
        {
            public Adapter()
            {
            }

            public IObservable<Unit> ObserveClicked()
            {
                return BackKeyListener.ObserveClicked();
            }

            public IDisabledBackKeyListening Disable()
            {
                return BackKeyListener.Disable();
            }
        }
    }
}
