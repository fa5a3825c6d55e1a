// Stands in for the Unity engine: the auto layout. Elements report the sizes they want
// (ILayoutElement: Text, Image, LayoutElement, the layout groups); controllers size and place rects
// from them (ILayoutController: the layout groups place their children, ContentSizeFitter sizes its
// own rect). LayoutRebuilder runs both, children's sizes first, horizontal before vertical.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public interface ILayoutGroup : ILayoutController { }

    public interface ILayoutSelfController : ILayoutController { }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }

    /// <summary>
    /// The sizes an object asks for: among its enabled ILayoutElements the highest layoutPriority
    /// that gives a value (not negative) wins, the largest value among equals.
    /// </summary>
    public static class LayoutUtility
    {
        public static float GetLayoutProperty(RectTransform rect, System.Func<ILayoutElement, float> property, float defaultValue)
        {
            if (rect == null) return 0f;
            float best = defaultValue;
            int bestPriority = int.MinValue;
            foreach (var element in rect.GetComponents<ILayoutElement>())
            {
                var behaviour = element as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled) continue;
                float value = property(element);
                if (value < 0f) continue;
                if (element.layoutPriority > bestPriority)
                {
                    bestPriority = element.layoutPriority;
                    best = value;
                }
                else if (element.layoutPriority == bestPriority && value > best)
                {
                    best = value;
                }
            }
            return best;
        }

        public static float GetMinSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetLayoutProperty(rect, e => e.minWidth, 0f) : GetLayoutProperty(rect, e => e.minHeight, 0f);
        }

        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            float preferred = axis == 0 ? GetLayoutProperty(rect, e => e.preferredWidth, 0f) : GetLayoutProperty(rect, e => e.preferredHeight, 0f);
            return Mathf.Max(GetMinSize(rect, axis), preferred);
        }

        public static float GetFlexibleSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetLayoutProperty(rect, e => e.flexibleWidth, 0f) : GetLayoutProperty(rect, e => e.flexibleHeight, 0f);
        }

        public static float GetPreferredWidth(RectTransform rect) { return GetPreferredSize(rect, 0); }

        public static float GetPreferredHeight(RectTransform rect) { return GetPreferredSize(rect, 1); }
    }

    public static class LayoutRebuilder
    {
        private static bool rebuilding;

        /// <summary>
        /// Queues the layout this rect belongs to (its topmost ancestor in an unbroken chain of layout
        /// groups) to be rebuilt with the canvases. Marks made while a layout is rebuilt are dropped.
        /// </summary>
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            // This stub drops a mark made during ForceRebuildLayoutImmediate, while Unity's
            // LayoutRebuilder has no such flag and queues the mark with the canvas update as
            // usual.
            if (rect == null || rebuilding) return;
            var root = rect;
            while (root.parent is RectTransform parent && HasLayoutGroup(parent))
            {
                root = parent;
            }
            // When the walk ends on rect itself and rect has no enabled layout controller, Unity
            // skips the mark, but this stub registers the rect anyway.
            CanvasUpdateRegistry.RegisterLayoutForRebuild(root);
        }

        private static bool HasLayoutGroup(RectTransform rect)
        {
            foreach (var group in rect.GetComponents<ILayoutGroup>())
            {
                var behaviour = group as Behaviour;
                if (behaviour == null || behaviour.isActiveAndEnabled) return true;
            }
            return false;
        }

        /// <summary>Sizes and places layoutRoot and everything below it now.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            bool wasRebuilding = rebuilding;
            rebuilding = true;
            try
            {
                CalculateInputs(layoutRoot, 0);
                SetLayout(layoutRoot, 0);
                CalculateInputs(layoutRoot, 1);
                SetLayout(layoutRoot, 1);
            }
            finally
            {
                rebuilding = wasRebuilding;
            }
        }

        private static IEnumerable<RectTransform> Children(RectTransform rect)
        {
            for (int i = 0; i < rect.childCount; i++)
            {
                if (rect.GetChild(i) is RectTransform child && child.gameObject.activeInHierarchy) yield return child;
            }
        }

        /// <summary>
        /// Unity stops descending at a rect that has neither an enabled layout element nor a layout
        /// group, while this stub visits every active child at any depth.
        /// </summary>
        private static void CalculateInputs(RectTransform rect, int axis)
        {
            foreach (var child in Children(rect)) CalculateInputs(child, axis);
            foreach (var element in rect.GetComponents<ILayoutElement>())
            {
                var behaviour = element as Behaviour;
                if (behaviour != null && !behaviour.isActiveAndEnabled) continue;
                if (axis == 0) element.CalculateLayoutInputHorizontal();
                else element.CalculateLayoutInputVertical();
            }
        }

        /// <summary>
        /// Likewise, Unity skips the subtree below a rect with no enabled layout controller, since
        /// deeper controllers are roots of their own layouts; here the walk always goes on to the
        /// children.
        /// </summary>
        private static void SetLayout(RectTransform rect, int axis)
        {
            var controllers = rect.GetComponents<ILayoutController>();
            // A rect sizes itself before a group places its children.
            foreach (var controller in controllers)
            {
                if (controller is ILayoutSelfController) Apply(controller, axis);
            }
            foreach (var controller in controllers)
            {
                if (!(controller is ILayoutSelfController)) Apply(controller, axis);
            }
            foreach (var child in Children(rect)) SetLayout(child, axis);
        }

        private static void Apply(ILayoutController controller, int axis)
        {
            var behaviour = controller as Behaviour;
            if (behaviour != null && !behaviour.isActiveAndEnabled) return;
            if (axis == 0) controller.SetLayoutHorizontal();
            else controller.SetLayoutVertical();
        }
    }

    /// <summary>Sets the sizes its object asks for, above those of the other elements on it.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] private bool m_IgnoreLayout;
        [SerializeField] private float m_MinWidth = -1f;
        [SerializeField] private float m_MinHeight = -1f;
        [SerializeField] private float m_PreferredWidth = -1f;
        [SerializeField] private float m_PreferredHeight = -1f;
        [SerializeField] private float m_FlexibleWidth = -1f;
        [SerializeField] private float m_FlexibleHeight = -1f;
        [SerializeField] private int m_LayoutPriority = 1;

        protected LayoutElement() { }

        /// <summary>
        /// Each setter here marks the layout dirty even when the value is unchanged, whereas Unity
        /// marks it only on a real change.
        /// </summary>
        public virtual bool ignoreLayout { get { return m_IgnoreLayout; } set { m_IgnoreLayout = value; SetDirty(); } }
        public virtual float minWidth { get { return m_MinWidth; } set { m_MinWidth = value; SetDirty(); } }
        public virtual float minHeight { get { return m_MinHeight; } set { m_MinHeight = value; SetDirty(); } }
        public virtual float preferredWidth { get { return m_PreferredWidth; } set { m_PreferredWidth = value; SetDirty(); } }
        public virtual float preferredHeight { get { return m_PreferredHeight; } set { m_PreferredHeight = value; SetDirty(); } }
        public virtual float flexibleWidth { get { return m_FlexibleWidth; } set { m_FlexibleWidth = value; SetDirty(); } }
        public virtual float flexibleHeight { get { return m_FlexibleHeight; } set { m_FlexibleHeight = value; SetDirty(); } }
        public virtual int layoutPriority { get { return m_LayoutPriority; } set { m_LayoutPriority = value; SetDirty(); } }

        public virtual void CalculateLayoutInputHorizontal() { }

        public virtual void CalculateLayoutInputVertical() { }

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }

        protected override void OnDisable() { SetDirty(); base.OnDisable(); }

        protected void SetDirty()
        {
            if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild((RectTransform)transform);
        }
    }

    /// <summary>Sizes its own rect to the minimum or preferred size its content asks for.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;

        protected ContentSizeFitter() { }

        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; SetDirty(); } }

        public FitMode verticalFit { get { return m_VerticalFit; } set { m_VerticalFit = value; SetDirty(); } }

        private void HandleSelfFittingAlongAxis(int axis)
        {
            var fitting = axis == 0 ? m_HorizontalFit : m_VerticalFit;
            if (fitting == FitMode.Unconstrained) return;
            var rect = (RectTransform)transform;
            float size = fitting == FitMode.MinSize ? LayoutUtility.GetMinSize(rect, axis) : LayoutUtility.GetPreferredSize(rect, axis);
            rect.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
        }

        public virtual void SetLayoutHorizontal() { HandleSelfFittingAlongAxis(0); }

        public virtual void SetLayoutVertical() { HandleSelfFittingAlongAxis(1); }

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }

        protected override void OnDisable() { SetDirty(); base.OnDisable(); }

        protected override void OnRectTransformDimensionsChange() { SetDirty(); }

        protected void SetDirty()
        {
            if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild((RectTransform)transform);
        }
    }
}
