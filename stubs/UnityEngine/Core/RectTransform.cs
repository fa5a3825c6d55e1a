// Stand-in for the Unity engine: RectTransform, the Transform of UI nodes: a rectangle placed by
// anchors (fractions of the parent's rectangle), a pivot, an anchored position and a size delta.
// Its localPosition follows from them: the anchor point inside the parent's rect plus anchoredPosition.
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_AnchoredPosition = Vector2.zero;
        Vector2 m_SizeDelta = new Vector2(100f, 100f);
        Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        float m_PositionZ;

        public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; Changed(); } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; Changed(); } }
        public Vector2 pivot { get { return m_Pivot; } set { m_Pivot = value; Changed(); } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; Changed(); } }
        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; hasChanged = true; } }
        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_PositionZ); }
            set { m_AnchoredPosition = value; m_PositionZ = value.z; hasChanged = true; }
        }

        Rect ParentRect { get { return parent is RectTransform p ? p.rect : Rect.zero; } }

        Vector2 AnchorReference
        {
            get
            {
                Rect p = ParentRect;
                Vector2 anchor = new Vector2(
                    Mathf.LerpUnclamped(m_AnchorMin.x, m_AnchorMax.x, m_Pivot.x),
                    Mathf.LerpUnclamped(m_AnchorMin.y, m_AnchorMax.y, m_Pivot.y));
                return p.min + Vector2.Scale(p.size, anchor);
            }
        }

        public override Vector3 localPosition
        {
            get { Vector2 xy = AnchorReference + m_AnchoredPosition; return new Vector3(xy.x, xy.y, m_PositionZ); }
            set { m_AnchoredPosition = (Vector2)value - AnchorReference; m_PositionZ = value.z; hasChanged = true; }
        }

        // The rectangle in the node's own space: its size grows with the parent between the anchors.
        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta + Vector2.Scale(ParentRect.size, m_AnchorMax - m_AnchorMin);
                return new Rect(-Vector2.Scale(size, m_Pivot), size);
            }
        }

        public Vector2 offsetMin
        {
            get { return m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set
            {
                Vector2 delta = value - offsetMin;
                m_SizeDelta -= delta;
                m_AnchoredPosition += Vector2.Scale(delta, Vector2.one - m_Pivot);
                Changed();
            }
        }
        public Vector2 offsetMax
        {
            get { return m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 delta = value - offsetMax;
                m_SizeDelta += delta;
                m_AnchoredPosition += Vector2.Scale(delta, m_Pivot);
                Changed();
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 delta = m_SizeDelta;
            delta[i] = size - ParentRect.size[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
            sizeDelta = delta;
        }

        // Anchors the node to one edge of its parent, inset from it, with the given size.
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            float anchor = end ? 1f : 0f;
            Vector2 v = m_AnchorMin; v[axis] = anchor; m_AnchorMin = v;
            v = m_AnchorMax; v[axis] = anchor; m_AnchorMax = v;
            v = m_SizeDelta; v[axis] = size; m_SizeDelta = v;
            v = m_AnchoredPosition;
            v[axis] = end ? -inset - size * (1f - m_Pivot[axis]) : inset + size * m_Pivot[axis];
            m_AnchoredPosition = v;
            Changed();
        }

        /// <summary>
        /// A null array, or one with fewer than four elements, throws here. Unity logs an error and
        /// returns without filling the array.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        /// <summary>
        /// The body is empty. The rect and localPosition are computed from the stored anchors,
        /// pivot and sizes each time they are read, so there is nothing to update.
        /// </summary>
        public void ForceUpdateRectTransforms() { }

        void Changed()
        {
            hasChanged = true;
            if (gameObject != null) EngineLoop.SendToActive(gameObject, "OnRectTransformDimensionsChange");
        }
    }
}
