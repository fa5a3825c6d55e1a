// Stands in for the Unity engine: the layout groups, which size themselves from their children
// and place them in a row, a column or a grid, inside padding, aligned by childAlignment.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        [System.NonSerialized] private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
        [System.NonSerialized] private Vector2 m_TotalMinSize;
        [System.NonSerialized] private Vector2 m_TotalPreferredSize;
        [System.NonSerialized] private Vector2 m_TotalFlexibleSize;

        protected LayoutGroup() { }

        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; SetDirty(); } }

        public TextAnchor childAlignment { get { return m_ChildAlignment; } set { m_ChildAlignment = value; SetDirty(); } }

        protected RectTransform rectTransform { get { return (RectTransform)transform; } }

        /// <summary>The active children that take part in the layout.</summary>
        protected List<RectTransform> rectChildren { get { return m_RectChildren; } }

        public virtual float minWidth { get { return m_TotalMinSize.x; } }
        public virtual float preferredWidth { get { return m_TotalPreferredSize.x; } }
        public virtual float flexibleWidth { get { return m_TotalFlexibleSize.x; } }
        public virtual float minHeight { get { return m_TotalMinSize.y; } }
        public virtual float preferredHeight { get { return m_TotalPreferredSize.y; } }
        public virtual float flexibleHeight { get { return m_TotalFlexibleSize.y; } }
        public virtual int layoutPriority { get { return 0; } }

        public virtual void CalculateLayoutInputHorizontal()
        {
            m_RectChildren.Clear();
            for (int i = 0; i < rectTransform.childCount; i++)
            {
                var child = rectTransform.GetChild(i) as RectTransform;
                if (child == null || !child.gameObject.activeInHierarchy) continue;
                bool ignored = false;
                foreach (var ignorer in child.GetComponents<ILayoutIgnorer>())
                {
                    var behaviour = ignorer as Behaviour;
                    if (ignorer.ignoreLayout && (behaviour == null || behaviour.isActiveAndEnabled)) ignored = true;
                }
                if (!ignored) m_RectChildren.Add(child);
            }
        }

        public abstract void CalculateLayoutInputVertical();

        public abstract void SetLayoutHorizontal();

        public abstract void SetLayoutVertical();

        protected float GetTotalMinSize(int axis) { return m_TotalMinSize[axis]; }

        protected float GetTotalPreferredSize(int axis) { return m_TotalPreferredSize[axis]; }

        protected float GetTotalFlexibleSize(int axis) { return m_TotalFlexibleSize[axis]; }

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            m_TotalMinSize[axis] = totalMin;
            m_TotalPreferredSize[axis] = totalPreferred;
            m_TotalFlexibleSize[axis] = totalFlexible;
        }

        protected float GetAlignmentOnAxis(int axis)
        {
            return axis == 0 ? ((int)m_ChildAlignment % 3) * 0.5f : ((int)m_ChildAlignment / 3) * 0.5f;
        }

        /// <summary>Where content of the given size starts along the axis, after padding and alignment.</summary>
        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float requiredSpace = requiredSpaceWithoutPadding + (axis == 0 ? m_Padding.horizontal : m_Padding.vertical);
            float surplus = rectTransform.rect.size[axis] - requiredSpace;
            return (axis == 0 ? m_Padding.left : m_Padding.top) + surplus * GetAlignmentOnAxis(axis);
        }

        /// <summary>Places the child pos from the left (axis 0) or top (axis 1) edge, with the given size.</summary>
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null) return;
            // Unlike Unity, the stub does not record the anchors, position and size it sets as
            // driven by this group, so nothing marks them as controlled in the editor.
            rect.SetInsetAndSizeFromParentEdge(axis == 0 ? RectTransform.Edge.Left : RectTransform.Edge.Top, pos, size);
        }

        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos)
        {
            if (rect == null) return;
            SetChildAlongAxis(rect, axis, pos, rect.sizeDelta[axis]);
        }

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }

        protected override void OnDisable() { SetDirty(); base.OnDisable(); }

        /// <summary>
        /// Unity reacts to its own size change only when this group is the root of its layout,
        /// while this stub marks dirty on every change.
        /// </summary>
        protected override void OnRectTransformDimensionsChange() { base.OnRectTransformDimensionsChange(); SetDirty(); }

        protected virtual void OnTransformChildrenChanged() { SetDirty(); }

        /// <summary>
        /// Unity defers this mark to a coroutine while layout is being rebuilt, but here
        /// MarkLayoutForRebuild simply drops marks made inside ForceRebuildLayoutImmediate.
        /// </summary>
        protected void SetDirty()
        {
            if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }
    }

    /// <summary>Children one after another, with spacing between them; the surplus goes to flexible children.</summary>
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true;
        [SerializeField] protected bool m_ChildForceExpandHeight = true;
        [SerializeField] protected bool m_ChildControlWidth = true;
        [SerializeField] protected bool m_ChildControlHeight = true;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; SetDirty(); } }
        public bool childForceExpandWidth { get { return m_ChildForceExpandWidth; } set { m_ChildForceExpandWidth = value; SetDirty(); } }
        public bool childForceExpandHeight { get { return m_ChildForceExpandHeight; } set { m_ChildForceExpandHeight = value; SetDirty(); } }
        public bool childControlWidth { get { return m_ChildControlWidth; } set { m_ChildControlWidth = value; SetDirty(); } }
        public bool childControlHeight { get { return m_ChildControlHeight; } set { m_ChildControlHeight = value; SetDirty(); } }

        private void GetChildSizes(RectTransform child, int axis, out float min, out float preferred, out float flexible)
        {
            bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool expand = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
            if (control)
            {
                min = LayoutUtility.GetMinSize(child, axis);
                preferred = LayoutUtility.GetPreferredSize(child, axis);
                flexible = LayoutUtility.GetFlexibleSize(child, axis);
            }
            else
            {
                min = preferred = child.sizeDelta[axis];
                flexible = 0f;
            }
            if (expand) flexible = Mathf.Max(flexible, 1f);
        }

        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            float padding = axis == 0 ? m_Padding.horizontal : m_Padding.vertical;
            bool across = isVertical ^ (axis == 1);
            float totalMin = 0f, totalPreferred = 0f, totalFlexible = 0f;
            foreach (var child in rectChildren)
            {
                float min, preferred, flexible;
                GetChildSizes(child, axis, out min, out preferred, out flexible);
                if (across)
                {
                    totalMin = Mathf.Max(totalMin, min);
                    totalPreferred = Mathf.Max(totalPreferred, preferred);
                    totalFlexible = Mathf.Max(totalFlexible, flexible);
                }
                else
                {
                    totalMin += min;
                    totalPreferred += preferred;
                    totalFlexible += flexible;
                }
            }
            if (!across && rectChildren.Count > 1)
            {
                totalMin += m_Spacing * (rectChildren.Count - 1);
                totalPreferred += m_Spacing * (rectChildren.Count - 1);
            }
            SetLayoutInputForAxis(totalMin + padding, Mathf.Max(totalMin, totalPreferred) + padding, totalFlexible, axis);
        }

        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            float size = rectTransform.rect.size[axis];
            bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool across = isVertical ^ (axis == 1);
            float alignment = GetAlignmentOnAxis(axis);
            if (across)
            {
                float inner = size - (axis == 0 ? m_Padding.horizontal : m_Padding.vertical);
                foreach (var child in rectChildren)
                {
                    float min, preferred, flexible;
                    GetChildSizes(child, axis, out min, out preferred, out flexible);
                    float childSize = Mathf.Clamp(inner, min, flexible > 0f ? Mathf.Max(inner, preferred) : preferred);
                    float start = GetStartOffset(axis, childSize);
                    if (control) SetChildAlongAxis(child, axis, start, childSize);
                    else SetChildAlongAxis(child, axis, start + (childSize - child.sizeDelta[axis]) * alignment);
                }
                return;
            }
            float pos = axis == 0 ? m_Padding.left : m_Padding.top;
            float surplus = size - GetTotalPreferredSize(axis);
            float perFlexible = 0f;
            if (surplus > 0f)
            {
                if (GetTotalFlexibleSize(axis) > 0f) perFlexible = surplus / GetTotalFlexibleSize(axis);
                else pos = GetStartOffset(axis, GetTotalPreferredSize(axis) - (axis == 0 ? m_Padding.horizontal : m_Padding.vertical));
            }
            foreach (var child in rectChildren)
            {
                float min, preferred, flexible;
                GetChildSizes(child, axis, out min, out preferred, out flexible);
                // Unlike Unity, a child here never gets less than its preferred size. When the
                // rect is smaller than the total preferred size, Unity moves each child from its
                // min toward its preferred size by t = (size - totalMin) / (totalPreferred -
                // totalMin); for example, size 150 with totals 100 and 200 gives t = 0.5, which
                // puts each child halfway. This stub instead overflows the rect.
                float childSize = preferred + flexible * perFlexible;
                if (control) SetChildAlongAxis(child, axis, pos, childSize);
                else SetChildAlongAxis(child, axis, pos + (childSize - child.sizeDelta[axis]) * alignment);
                pos += childSize + m_Spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected HorizontalLayoutGroup() { }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, false);
        }

        public override void CalculateLayoutInputVertical() { CalcAlongAxis(1, false); }

        public override void SetLayoutHorizontal() { SetChildrenAlongAxis(0, false); }

        public override void SetLayoutVertical() { SetChildrenAlongAxis(1, false); }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected VerticalLayoutGroup() { }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, true);
        }

        public override void CalculateLayoutInputVertical() { CalcAlongAxis(1, true); }

        public override void SetLayoutHorizontal() { SetChildrenAlongAxis(0, true); }

        public override void SetLayoutVertical() { SetChildrenAlongAxis(1, true); }
    }

    /// <summary>Children in cells of cellSize, filled along startAxis from startCorner.</summary>
    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }

        public enum Axis { Horizontal = 0, Vertical = 1 }

        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        [SerializeField] protected Corner m_StartCorner = Corner.UpperLeft;
        [SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        [SerializeField] protected Constraint m_Constraint = Constraint.Flexible;
        [SerializeField] protected int m_ConstraintCount = 2;

        protected GridLayoutGroup() { }

        public Corner startCorner { get { return m_StartCorner; } set { m_StartCorner = value; SetDirty(); } }
        public Axis startAxis { get { return m_StartAxis; } set { m_StartAxis = value; SetDirty(); } }
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; SetDirty(); } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; SetDirty(); } }
        public Constraint constraint { get { return m_Constraint; } set { m_Constraint = value; SetDirty(); } }
        public int constraintCount { get { return m_ConstraintCount; } set { m_ConstraintCount = Mathf.Max(1, value); SetDirty(); } }

        private int CeilDiv(int a, int b) { return b <= 0 ? 0 : (a + b - 1) / b; }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            int n = rectChildren.Count;
            int columns;
            if (m_Constraint == Constraint.FixedColumnCount) columns = m_ConstraintCount;
            else if (m_Constraint == Constraint.FixedRowCount) columns = CeilDiv(n, m_ConstraintCount);
            else columns = Mathf.CeilToInt(Mathf.Sqrt(n));
            float width = m_Padding.horizontal + columns * m_CellSize.x + Mathf.Max(0, columns - 1) * m_Spacing.x;
            // In Flexible mode, Unity reports a minimum width of one column and takes only the
            // preferred width from the square-root column count. This stub reports the same width
            // for both, so 5 children give 3 columns for min and preferred alike.
            SetLayoutInputForAxis(width, width, -1f, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            int n = rectChildren.Count;
            int rows;
            if (m_Constraint == Constraint.FixedColumnCount) rows = CeilDiv(n, m_ConstraintCount);
            else if (m_Constraint == Constraint.FixedRowCount) rows = m_ConstraintCount;
            else rows = CeilDiv(n, CellsThatFit(0));
            float height = m_Padding.vertical + rows * m_CellSize.y + Mathf.Max(0, rows - 1) * m_Spacing.y;
            SetLayoutInputForAxis(height, height, -1f, 1);
        }

        /// <summary>How many cells fit across the rect along the axis, at least one.</summary>
        private int CellsThatFit(int axis)
        {
            float inner = rectTransform.rect.size[axis] - (axis == 0 ? m_Padding.horizontal : m_Padding.vertical);
            return Mathf.Max(1, Mathf.FloorToInt((inner + m_Spacing[axis] + 0.001f) / (m_CellSize[axis] + m_Spacing[axis])));
        }

        public override void SetLayoutHorizontal() { SetCellsAlongAxis(0); }

        public override void SetLayoutVertical() { SetCellsAlongAxis(1); }

        private void SetCellsAlongAxis(int axis)
        {
            int n = rectChildren.Count;
            if (n == 0) return;
            int cellsX, cellsY;
            if (m_Constraint == Constraint.FixedColumnCount) { cellsX = m_ConstraintCount; cellsY = CeilDiv(n, cellsX); }
            else if (m_Constraint == Constraint.FixedRowCount) { cellsY = m_ConstraintCount; cellsX = CeilDiv(n, cellsY); }
            else { cellsX = CellsThatFit(0); cellsY = CellsThatFit(1); }

            int cellsPerMainAxis = m_StartAxis == Axis.Horizontal ? cellsX : cellsY;
            int mainCount = Mathf.Clamp(cellsPerMainAxis, 1, n);
            int otherCount = Mathf.Clamp(CeilDiv(n, mainCount), 1, n);
            int usedX = m_StartAxis == Axis.Horizontal ? mainCount : otherCount;
            int usedY = m_StartAxis == Axis.Horizontal ? otherCount : mainCount;
            var required = new Vector2(usedX * m_CellSize.x + (usedX - 1) * m_Spacing.x, usedY * m_CellSize.y + (usedY - 1) * m_Spacing.y);
            float start = GetStartOffset(axis, required[axis]);
            bool flipX = m_StartCorner == Corner.UpperRight || m_StartCorner == Corner.LowerRight;
            bool flipY = m_StartCorner == Corner.LowerLeft || m_StartCorner == Corner.LowerRight;

            for (int i = 0; i < n; i++)
            {
                int x = m_StartAxis == Axis.Horizontal ? i % mainCount : i / mainCount;
                int y = m_StartAxis == Axis.Horizontal ? i / mainCount : i % mainCount;
                if (flipX) x = usedX - 1 - x;
                if (flipY) y = usedY - 1 - y;
                int cell = axis == 0 ? x : y;
                SetChildAlongAxis(rectChildren[i], axis, start + (m_CellSize[axis] + m_Spacing[axis]) * cell, m_CellSize[axis]);
            }
        }
    }
}
