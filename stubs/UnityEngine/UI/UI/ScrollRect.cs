// Stands in for the Unity engine: moves its content inside the viewport when dragged or
// scrolled, with inertia and a Clamped or Elastic limit at the content's edges; the normalized
// positions read and set where the viewport stands over the content (0 left or bottom, 1 right or
// top), and onValueChanged reports each move at LateUpdate.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType
        {
            Unrestricted,
            Elastic,
            Clamped
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private Scrollbar m_HorizontalScrollbar;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        [System.NonSerialized] private Vector2 m_PointerStartLocalCursor;
        [System.NonSerialized] private Vector2 m_ContentStartPosition;
        [System.NonSerialized] private Vector2 m_Velocity;
        [System.NonSerialized] private bool m_Dragging;
        [System.NonSerialized] private Vector2 m_PrevPosition;
        [System.NonSerialized] private bool m_HasPrevPosition;

        protected ScrollRect() { }

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public Scrollbar horizontalScrollbar
        {
            get { return m_HorizontalScrollbar; }
            set
            {
                if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
                m_HorizontalScrollbar = value;
                if (m_HorizontalScrollbar != null && isActiveAndEnabled) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            }
        }

        public Scrollbar verticalScrollbar
        {
            get { return m_VerticalScrollbar; }
            set
            {
                if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
                m_VerticalScrollbar = value;
                if (m_VerticalScrollbar != null && isActiveAndEnabled) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
            }
        }

        protected RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : (RectTransform)transform; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        private void SetHorizontalNormalizedPosition(float value) { SetNormalizedPosition(value, 0); }

        private void SetVerticalNormalizedPosition(float value) { SetNormalizedPosition(value, 1); }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.AddListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.AddListener(SetVerticalNormalizedPosition);
        }

        protected override void OnDisable()
        {
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.RemoveListener(SetHorizontalNormalizedPosition);
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.RemoveListener(SetVerticalNormalizedPosition);
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        /// <summary>The content's rect in the viewport's own space.</summary>
        private Rect ContentBounds()
        {
            if (m_Content == null) return new Rect();
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            var min = new Vector2(float.MaxValue, float.MaxValue);
            var max = new Vector2(float.MinValue, float.MinValue);
            foreach (var corner in corners)
            {
                Vector2 local = viewRect.InverseTransformPoint(corner);
                min = Vector2.Min(min, local);
                max = Vector2.Max(max, local);
            }
            return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
        }

        private float GetNormalizedPosition(int axis)
        {
            var view = viewRect.rect;
            var bounds = ContentBounds();
            float hidden = bounds.size[axis] - view.size[axis];
            if (hidden <= 0f) return view.min[axis] > bounds.min[axis] ? 1f : 0f;
            return (view.min[axis] - bounds.min[axis]) / hidden;
        }

        private void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            var view = viewRect.rect;
            var bounds = ContentBounds();
            float hidden = bounds.size[axis] - view.size[axis];
            float newMin = view.min[axis] - value * hidden;
            var position = m_Content.anchoredPosition;
            float newPosition = position[axis] + newMin - bounds.min[axis];
            if (Mathf.Abs(position[axis] - newPosition) > 0.01f)
            {
                position[axis] = newPosition;
                m_Content.anchoredPosition = position;
                m_Velocity[axis] = 0f;
            }
        }

        /// <summary>How far the content must move to bring its edges back to the viewport's.</summary>
        private Vector2 CalculateOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted || m_Content == null) return offset;
            var view = viewRect.rect;
            var bounds = ContentBounds();
            for (int axis = 0; axis < 2; axis++)
            {
                if ((axis == 0 && !m_Horizontal) || (axis == 1 && !m_Vertical)) continue;
                float min = bounds.min[axis] + delta[axis];
                float max = bounds.max[axis] + delta[axis];
                // Unity pads content smaller than the view up to the view's size around the
                // content's pivot, so the pivot decides where the content rests. This stub always
                // rests it at the left and top edges.
                if (bounds.size[axis] < view.size[axis])
                {
                    // Content smaller than the view keeps to the view's start edge (left, top).
                    float target = axis == 0 ? view.min[0] : view.max[1] - bounds.size[1];
                    offset[axis] = target - min;
                }
                else if (min > view.min[axis]) offset[axis] = view.min[axis] - min;
                else if (max < view.max[axis]) offset[axis] = view.max[axis] - max;
            }
            return offset;
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition) m_Content.anchoredPosition = position;
        }

        public virtual void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            m_PointerStartLocalCursor = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            Vector2 localCursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out localCursor)) return;
            var position = m_ContentStartPosition + (localCursor - m_PointerStartLocalCursor);
            var offset = CalculateOffset(position - m_Content.anchoredPosition);
            // Clamped adds the whole offset in both versions. For Elastic, Unity pulls the content
            // back by a rubber-band curve of the overshoot scaled to the view size, so resistance
            // grows with distance. This stub takes a flat half of the overshoot.
            if (m_MovementType == MovementType.Clamped) position += offset;
            else if (m_MovementType == MovementType.Elastic)
            {
                // Past an edge the content follows the pointer by half the overshoot; LateUpdate pulls it back.
                position += offset * 0.5f;
            }
            SetContentAnchoredPosition(position);
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || m_Content == null) return;
            var delta = data.scrollDelta;
            delta.y *= -1;
            if (m_Vertical && !m_Horizontal)
            {
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
                delta.x = 0;
            }
            if (m_Horizontal && !m_Vertical)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
                delta.y = 0;
            }
            var position = m_Content.anchoredPosition + delta * m_ScrollSensitivity;
            if (m_MovementType == MovementType.Clamped) position += CalculateOffset(position - m_Content.anchoredPosition);
            SetContentAnchoredPosition(position);
        }

        /// <summary>Runs the inertia and the elastic return, and reports a move through onValueChanged and the scrollbars.</summary>
        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            float deltaTime = Time.unscaledDeltaTime;
            var offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero) && deltaTime > 0f)
            {
                var position = m_Content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (m_MovementType == MovementType.Elastic && offset[axis] != 0f)
                    {
                        // Unity eases back with Mathf.SmoothDamp over elasticity seconds and keeps
                        // the resulting speed in the velocity. This stub moves a straight share of
                        // the offset, deltaTime divided by elasticity (0.05 s at 0.1 moves half),
                        // and zeroes the velocity.
                        float step = Mathf.Min(1f, deltaTime / Mathf.Max(m_Elasticity, 0.0001f));
                        position[axis] += offset[axis] * step;
                        m_Velocity[axis] = 0f;
                    }
                    else if (m_Inertia)
                    {
                        m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, deltaTime);
                        if (Mathf.Abs(m_Velocity[axis]) < 1f) m_Velocity[axis] = 0f;
                        position[axis] += m_Velocity[axis] * deltaTime;
                    }
                    else
                    {
                        m_Velocity[axis] = 0f;
                    }
                }
                if (m_MovementType == MovementType.Clamped)
                {
                    position += CalculateOffset(position - m_Content.anchoredPosition);
                }
                SetContentAnchoredPosition(position);
            }
            if (m_Dragging && m_Inertia && deltaTime > 0f && m_HasPrevPosition)
            {
                var newVelocity = (m_Content.anchoredPosition - m_PrevPosition) / deltaTime;
                m_Velocity = Vector2.Lerp(m_Velocity, newVelocity, deltaTime * 10f);
            }
            // Unity also reports a change when the view's or the content's bounds change while the
            // position stays the same. This stub watches only anchoredPosition, and on the first
            // frame it only records the position.
            if (!m_HasPrevPosition || m_Content.anchoredPosition != m_PrevPosition)
            {
                UpdateScrollbars();
                if (m_HasPrevPosition) m_OnValueChanged.Invoke(normalizedPosition);
                m_PrevPosition = m_Content.anchoredPosition;
                m_HasPrevPosition = true;
            }
        }

        private void UpdateScrollbars()
        {
            var view = viewRect.rect;
            var bounds = ContentBounds();
            if (m_HorizontalScrollbar != null)
            {
                // Unity subtracts the elastic overshoot from the view size here, so the handle
                // shrinks while the content is pulled past an edge. This stub ignores the
                // overshoot.
                m_HorizontalScrollbar.size = bounds.width > 0f ? Mathf.Clamp01(view.width / bounds.width) : 1f;
                // Unity assigns value, which fires onValueChanged back into SetNormalizedPosition.
                // This stub sets it without notifying.
                m_HorizontalScrollbar.SetValueWithoutNotify(horizontalNormalizedPosition);
            }
            if (m_VerticalScrollbar != null)
            {
                m_VerticalScrollbar.size = bounds.height > 0f ? Mathf.Clamp01(view.height / bounds.height) : 1f;
                m_VerticalScrollbar.SetValueWithoutNotify(verticalNormalizedPosition);
            }
        }
    }
}
