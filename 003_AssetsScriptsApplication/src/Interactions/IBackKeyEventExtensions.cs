/*
 * Extension methods on IBackKeyEvent that decide what a back-key press does. IgnoreClick pushes a
 * shared do-nothing listener, IgnoreClickWithCoroutine keeps that listener in place while a
 * caller's coroutine runs, and the RedirectTo family pushes a listener that clicks a Button, a
 * GeneralButton or one of a ConfirmationDialog's buttons. Every public method throws
 * ArgumentNullException for a null argument before doing anything, and each returns a disposable
 * handle that the caller disposes to end the behaviour. The dialog methods only pick a button and
 * forward to the Button or GeneralButton overload that fits the button property's type.
 */
using System;
using System.Collections;
using Assets.Scripts.Application.Dialog;
using Assets.Scripts.Application.Menu.MenuRoot;
using JetBrains.Annotations;
using UniRx;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Interactions
{
    public static partial class IBackKeyEventExtensions
    {
        /// <summary>
        /// A coroutine that can be stopped by disposing it.
        /// </summary>
        public interface IDisposableCoroutine : IDisposable, IEnumerator
        {
        }

        /// <summary>
        /// One shared no-op delegate serves every IgnoreClick call, so no new delegate is made per
        /// call.
        /// </summary>
        private static readonly Action nop = () => { };

        /// <summary>
        /// The returned handle is what IgnoreClickWithCoroutineCore and the observable helpers
        /// dispose when ignoring should end.
        /// </summary>
        public static IDisposable IgnoreClick(this IBackKeyEvent backKeyEvent)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            return backKeyEvent.PushEventListenerOnBackKeyClicked(nop);
        }

        /// <summary>
        /// Nothing runs at call time: the no-op listener is pushed and coroutineSupplier is called
        /// only on the first MoveNext of the returned object. Disposing the result stops further
        /// stepping and, through the iterator's Dispose, leaves the using block so the ignore
        /// handle is released.
        /// </summary>
        public static IDisposableCoroutine IgnoreClickWithCoroutine(
            this IBackKeyEvent backKeyEvent,
            Func<IEnumerator> coroutineSupplier)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (coroutineSupplier == null) {
                throw new ArgumentNullException("coroutineSupplier");
            }

            return new DisposableCoroutine(IgnoreClickWithCoroutineCore(backKeyEvent, coroutineSupplier));
        }

        /// <summary>
        /// The using block keeps the ignore handle alive across the yield; it is released when this
        /// iterator finishes after the nested coroutine, or earlier when the iterator is disposed,
        /// since disposing a suspended iterator runs its pending finally blocks. Unity's coroutine
        /// runner runs a yielded IEnumerator as a nested coroutine before resuming here.
        /// </summary>
        private static IEnumerator IgnoreClickWithCoroutineCore(
            IBackKeyEvent backKeyEvent,
            Func<IEnumerator> coroutineSupplier)
        {
            using (backKeyEvent.IgnoreClick()) {
                yield return coroutineSupplier();
            }
        }

        /// <summary>
        /// After Dispose, MoveNext returns false, Current returns null and Reset throws
        /// ObjectDisposedException, so a runner that keeps polling sees a finished coroutine.
        /// </summary>
        private class DisposableCoroutine : IDisposableCoroutine
        {
            private readonly IEnumerator body;

            private bool disposed;

            public DisposableCoroutine(IEnumerator body)
            {
                if (body == null) {
                    throw new ArgumentNullException("body");
                }

                this.body = body;
            }

            public void Dispose()
            {
                disposed = true;
                // The body from IgnoreClickWithCoroutineCore is an iterator and implements
                // IDisposable; the type test lets other enumerators be wrapped as well.
                var disposableBody = body as IDisposable;
                if (disposableBody != null) {
                    disposableBody.Dispose();
                }
            }

            public bool MoveNext()
            {
                return !disposed && body.MoveNext();
            }

            public void Reset()
            {
                if (disposed) {
                    throw new ObjectDisposedException(GetType().Name);
                }

                body.Reset();
            }

            public object Current
            {
                get { return disposed ? null : body.Current; }
            }
        }

        /// <summary>
        /// times is passed unchanged to PushEventListenerOnBackKeyClicked. UniRx's AddTo(button)
        /// disposes the handle when the button's GameObject is destroyed, so the handle goes away
        /// with the button at the latest; the caller can still dispose it earlier.
        /// </summary>
        [NotNull]
        public static IDisposable RedirectTo(this IBackKeyEvent backKeyEvent, Button button, int times)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (button == null) {
                throw new ArgumentNullException("button");
            }

            return backKeyEvent.PushEventListenerOnBackKeyClicked(MakeActionToClickButton(button), times).AddTo(button);
        }

        [NotNull]
        public static IDisposable RedirectTo(this IBackKeyEvent backKeyEvent, Button button)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (button == null) {
                throw new ArgumentNullException("button");
            }

            return backKeyEvent.PushEventListenerOnBackKeyClicked(MakeActionToClickButton(button)).AddTo(button);
        }

        /// <summary>
        /// The checks run on each press, not when the action is made. Unity's overloaded == makes
        /// button != null false once the button is destroyed, so a press after destruction, or
        /// while the button is inactive in the hierarchy, disabled or not interactable, does
        /// nothing instead of invoking onClick.
        /// </summary>
        private static Action MakeActionToClickButton(Button button)
        {
            if (button == null) {
                throw new ArgumentNullException("button");
            }

            return () => {
                if (button != null
                    && button.gameObject.activeInHierarchy
                    && button.enabled
                    && button.interactable) {
                    // Invoke calls the button's onClick listeners directly, with no pointer event
                    // and no visual press transition.
                    button.onClick.Invoke();
                }
            };
        }

        /// <summary>
        /// Unlike the Button overloads, this handle is not tied to the button with AddTo and is
        /// left for the caller to dispose.
        /// </summary>
        [NotNull]
        public static IDisposable RedirectTo(
            this IBackKeyEvent backKeyEvent,
            GeneralButton button,
            int times)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (button == null) {
                throw new ArgumentNullException("button");
            }

            return backKeyEvent.PushEventListenerOnBackKeyClicked(MakeActionToClickButton(button), times);
        }

        [NotNull]
        public static IDisposable RedirectTo(this IBackKeyEvent backKeyEvent, GeneralButton button)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (button == null) {
                throw new ArgumentNullException("button");
            }

            return backKeyEvent.PushEventListenerOnBackKeyClicked(MakeActionToClickButton(button));
        }

        /// <summary>
        /// Only the null test, activeInHierarchy and enabled gate the call; interactable is not
        /// checked here, and EmurateClick decides what the click does.
        /// </summary>
        private static Action MakeActionToClickButton(GeneralButton button)
        {
            if (button == null) {
                throw new ArgumentNullException("button");
            }

            return () => {
                if (button != null
                    && button.gameObject.activeInHierarchy
                    && button.enabled) {
                    button.EmurateClick();
                }
            };
        }

        public static IDisposable RedirectToOkayButton(
            this IBackKeyEvent backKeyEvent,
            ConfirmationDialog dialog,
            int times)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            return backKeyEvent.RedirectTo(dialog.OkButton, times);
        }

        public static IDisposable RedirectToOkayButton(this IBackKeyEvent backKeyEvent, ConfirmationDialog dialog)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            return backKeyEvent.RedirectTo(dialog.OkButton);
        }

        public static IDisposable RedirectToYesButton(
            this IBackKeyEvent backKeyEvent,
            ConfirmationDialog dialog,
            int times)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            return backKeyEvent.RedirectTo(dialog.YesButton, times);
        }

        public static IDisposable RedirectToYesButton(this IBackKeyEvent backKeyEvent, ConfirmationDialog dialog)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            return backKeyEvent.RedirectTo(dialog.YesButton);
        }

        public static IDisposable RedirectToNoButton(
            this IBackKeyEvent backKeyEvent,
            ConfirmationDialog dialog,
            int times)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            return backKeyEvent.RedirectTo(dialog.NoButton, times);
        }

        public static IDisposable RedirectToNoButton(this IBackKeyEvent backKeyEvent, ConfirmationDialog dialog)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            return backKeyEvent.RedirectTo(dialog.NoButton);
        }

        /// <summary>
        /// Picks the button from the dialog's type. Example: an OK dialog redirects to OkButton, a
        /// YesNo dialog redirects to NoButton so back answers No, and any other DialogType throws
        /// an ArgumentException with no message.
        /// </summary>
        public static IDisposable RedirectTo(this IBackKeyEvent backKeyEvent, ConfirmationDialog dialog)
        {
            if (backKeyEvent == null) {
                throw new ArgumentNullException("backKeyEvent");
            }

            if (dialog == null) {
                throw new ArgumentNullException("dialog");
            }

            switch (dialog.Type) {
                case ConfirmationDialog.DialogType.OK:
                    return backKeyEvent.RedirectToOkayButton(dialog);
                case ConfirmationDialog.DialogType.YesNo:
                    return backKeyEvent.RedirectToNoButton(dialog);
                default:
                    throw new ArgumentException();
            }
        }
    }
}
