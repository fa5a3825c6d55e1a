/*
 * Implements a draggable knob that stays inside a circle of Radius and reports its position scaled
 * by Radius. OnBeginDrag stores the knob's starting local position. Each OnDrag adds the pointer's
 * movement since the press, clamps the result to the circle and raises OnValueChanged.
 * SetNormalPosition places the knob directly without raising the event.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Assets.Scripts.Application.MemorialPhoto.UI
{
    public class FaceNob
        : MonoBehaviour, IBeginDragHandler, IDragHandler
    {
        [SerializeField]
        private float radius;
        private RectTransform _cachedRectTransform;
        private Vector3 beginPosition;
        [SerializeField]
        private ValueChangeEvent onValueChanged = new ValueChangeEvent();

        public float Radius
        {
            get { return radius; }
        }

        public ValueChangeEvent OnValueChanged
        {
            get { return onValueChanged; }
        }

        private RectTransform CachedRectTransform
        {
            get { return _cachedRectTransform ?? (_cachedRectTransform = GetComponent<RectTransform>()); }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            beginPosition = CachedRectTransform.localPosition;
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Both the current point and the press point are mapped into the knob's rect space
            // through Camera.main, and only their difference is used as the offset.
            var p = GetLocalPosition(eventData.position);
            var d = GetLocalPosition(eventData.pressPosition);
            var diff = p - d;
            var v = beginPosition + new Vector3(diff.x, diff.y);
            var sqrMag = v.sqrMagnitude;
            // Inside or on the circle the position is kept; beyond it, it is pulled back along the
            // same direction onto the rim. With Radius 100, (60,80) has squared length 10000 and
            // stays, while (120,160) becomes (60,80).
            if (sqrMag <= Radius * Radius)
            {
                CachedRectTransform.localPosition = v;
            }
            else
            {
                CachedRectTransform.localPosition = v.normalized * Radius;
            }

            // Dividing by Radius puts each axis in -1..1, so (60,80) reports (0.6, 0.8).
            OnValueChanged.Invoke(CachedRectTransform.localPosition.x / Radius, CachedRectTransform.localPosition.y / Radius);
        }

        private Vector2 GetLocalPosition(Vector2 screenPosition)
        {
            Vector2 localPosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(CachedRectTransform, screenPosition, Camera.main, out localPosition);
            return localPosition;
        }

        /// <summary>
        /// Takes the same scaled form the event reports, but does not clamp it and does not raise
        /// OnValueChanged.
        /// </summary>
        public void SetNormalPosition(Vector2 normal)
        {
            CachedRectTransform.localPosition = new Vector3(normal.x, normal.y) * Radius;
        }

        [Serializable]
        public class ValueChangeEvent
            : UnityEvent<float, float>
        { }
    }
}
