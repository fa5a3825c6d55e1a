/*
 * Turns a press held for 0.3 seconds into a UniRx stream event. Pointer down starts a coroutine
 * that waits until the wall-clock gap passes SECONDS_LONGPRESS, then pushes the press data to the
 * subject and sets IsLongPressed. Pointer up or exit stops that coroutine, so a shorter press
 * emits nothing. The subject is created, and the component bound to SharedInteractableState, on
 * the first OnLongPressAsObservable call. Lock and UnLock set and clear flags, and events are
 * filtered out of the returned stream while any flag is set.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Application.UI
{
    [DisallowMultipleComponent]
    public class ObservablePointerLongPressTrigger : ObservableTriggerBase, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerExitHandler, System.IDisposable, SharedInteractableState.IOriginalLock
    {
        /// <summary>
        /// Created lazily by OnLongPressAsObservable and null until then; the coroutine emits only
        /// when it exists.
        /// </summary>
        private Subject<PointerEventData> onLongPress;

        public bool IsLongPressed { get; private set; }

        private bool isLock;

        /// <summary>
        /// Bit set of the current lock reasons; isLock caches whether any bit is set.
        /// </summary>
        private SharedInteractableState.LockFlag lockFlag;

        private const float SECONDS_LONGPRESS = 0.3f;

        private System.Collections.IEnumerator coroutineLongPress;

        public void Dispose()
        {
            onLongPress.Dispose();
        }

        public System.IObservable<PointerEventData> OnLongPressAsObservable()
        {
            if (onLongPress == null)
            {
                onLongPress = new Subject<PointerEventData>();
                SharedInteractableState.BindTo(this);
            }
            // The filter reads isLock when each event is emitted, so locking after subscribing
            // still suppresses events.
            return onLongPress.Where((PointerEventData _) => !isLock);
        }

        protected override void RaiseOnCompletedOnDestroy()
        {
            if (onLongPress != null)
            {
                onLongPress.OnCompleted();
            }
        }

        /// <summary>
        /// Stopping the earlier coroutine first means a new press restarts the 0.3-second wait
        /// instead of running two timers.
        /// </summary>
        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            if (coroutineLongPress != null)
            {
                StopCoroutine(coroutineLongPress);
            }
            coroutineLongPress = CotoutineLongPress(eventData);
            StartCoroutine(coroutineLongPress);
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            // Clearing eligibleForClick keeps the EventSystem from also raising a click for a
            // press that already counted as a long press.
            if (IsLongPressed)
            {
                eventData.eligibleForClick = false;
            }

            IsLongPressed = false;

            if (coroutineLongPress != null)
            {
                StopCoroutine(coroutineLongPress);
            }
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            // Exit only cancels; unlike pointer up, it does not touch eligibleForClick.
            IsLongPressed = false;

            // 実行中の処理があったら処理を終了する.
            if (coroutineLongPress != null)
            {
                StopCoroutine(coroutineLongPress);
            }
        }

        private System.Collections.IEnumerator CotoutineLongPress(PointerEventData eventData)
        {
            // DateTime.Now follows the system clock, so the wait is unaffected by Time.timeScale;
            // WaitUntil rechecks it once per frame.
            var timestamp = System.DateTime.Now;

            yield return new WaitUntil(() => System.DateTime.Now - timestamp > System.TimeSpan.FromSeconds(SECONDS_LONGPRESS));

            if (onLongPress != null)
            {
                onLongPress.OnNext(eventData);
            }
            // Set even while locked or with no subscriber, so OnPointerUp still blocks the click
            // after a held press.
            IsLongPressed = true;
        }

        public void Lock(SharedInteractableState.LockFlag flag)
        {
            // Example: Lock(A), Lock(B), then UnLock(A) leaves B set, so isLock stays true until B
            // is also unlocked.
            lockFlag |= flag;
            isLock = lockFlag != 0;
        }

        public void UnLock(SharedInteractableState.LockFlag flag)
        {
            lockFlag &= ~flag;
            isLock = lockFlag != 0;
        }
    }
}
