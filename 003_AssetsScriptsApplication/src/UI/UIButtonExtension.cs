/*
 * Wraps a UIButton's onClick and onLongPress UnityEvents and the UniRx pointer triggers, so
 * callers can register plain actions or actions bound to a fixed argument. Click and long-press
 * listeners go straight onto the button's events. Pointer up and down handlers subscribe to UniRx
 * streams, which attach their trigger components to the button's GameObject.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UniRx;
using UniRx.Triggers;

namespace Assets.Scripts.Application.UI
{
    public static class UIButtonExtension
    {
        public static System.IObservable<Unit> OnLongPressAsObservable(this UIButton button)
        {
            return button.onLongPress.AsObservable();
        }

        public static void AddOnClick(this UIButton button, UnityAction action)
        {
            button.onClick.AddListener(action);
        }

        /// <summary>
        /// The argument is captured once at registration, so every later click passes that same
        /// value. Only the wrapper lambda is registered, so RemoveListener(action) cannot remove it
        /// later.
        /// </summary>
        public static void AddOnClick<T0>(this UIButton button, UnityAction<T0> action, T0 arg)
        {
            button.onClick.AddListener(() =>
            {
                action(arg);
            });
        }

        public static void AddOnClickCoroutine(this UIButton button, System.Func<IEnumerator> coroutine)
        {
            Debug.Log("AddOnClickCoroutine is Nothing ");
        }

        public static void AddOnClickCoroutine<T0>(this UIButton button, System.Func<T0, IEnumerator> coroutine, T0 arg)
        {
            Debug.Log("AddOnClickCoroutine<T0> is Nothing ");
        }

        public static void AddOnLongPress(this UIButton button, UnityAction action)
        {
            button.onLongPress.AddListener(action);
        }

        public static void AddOnLongPress<T0>(this UIButton button, UnityAction<T0> action, T0 arg)
        {
            button.onLongPress.AddListener(() =>
            {
                action(arg);
            });
        }

        public static void AddOnPointerUp(this UIButton button, UnityAction action)
        {
            // The subscription's IDisposable is not kept, so the handler runs for as long as the
            // pointer stream stays alive.
            button.OnPointerUpAsObservable().Subscribe(_ => action());
        }

        public static void AddOnPointerDown(this UIButton button, UnityAction action)
        {
            button.OnPointerDownAsObservable().Subscribe(_ => action());
        }

        public static void AddOnPointerDown(this UIButton button, UnityAction<UnityEngine.EventSystems.PointerEventData> action)
        {
            button.OnPointerDownAsObservable().Subscribe(a => action(a));
        }
    }
}
