/*
 * Raises onPressingEvent once when the pointer goes down, then again every interval seconds while
 * it stays down. Releasing stops the repeats.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assets.Scripts.Application.MemorialPhoto.UI
{
    public class PressingEventTrigger : EventTrigger
    {
        private bool isPressed;
        private float delta;
        [SerializeField]
        private float interval = 0.1f;
        [SerializeField]
        private UnityEvent onPressingEvent = new UnityEvent();

        private void Awake()
        {
            isPressed = false;
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            // Resetting delta makes the first repeat come a full interval after the initial press.
            delta = 0;
            onPressingEvent.Invoke();
            isPressed = true;
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            isPressed = false;
        }

        private void Update()
        {
            if(!isPressed)
            {
                return;
            }

            delta += Time.deltaTime;
            if (delta >= interval)
            {
                onPressingEvent.Invoke();
                // Repeat keeps only the leftover time, so one long frame fires once. With interval
                // 0.1, a delta of 0.25 invokes once and leaves 0.05.
                delta = Mathf.Repeat(delta, interval);
            }
        }
    }
}
