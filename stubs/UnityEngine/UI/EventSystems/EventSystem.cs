// Stands in for the Unity engine: the event system that keeps the selection and raycasts the
// pointer into the UI through the enabled raycasters. No input module feeds it: pointer events
// reach the handlers through ExecuteEvents.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();
        private static EventSystem s_Current;

        [System.NonSerialized] private GameObject m_CurrentSelected;
        [System.NonSerialized] private bool m_SelectionGuard;

        /// <summary>
        /// The event system in use: the first one enabled, or the one set here. Setting null leaves
        /// none until one is set or enabled.
        /// </summary>
        public static EventSystem current
        {
            get { return s_Current; }
            set { s_Current = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public bool alreadySelecting
        {
            get { return m_SelectionGuard; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            systems.Add(this);
            if (s_Current == null) s_Current = this;
        }

        protected override void OnDisable()
        {
            systems.Remove(this);
            if (s_Current == this) s_Current = systems.Count > 0 ? systems[0] : null;
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        /// <summary>Sends deselect to the old selection and select to the new one.</summary>
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard || selected == m_CurrentSelected)
            {
                return;
            }
            m_SelectionGuard = true;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
            m_CurrentSelected = selected;
            ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            m_SelectionGuard = false;
        }

        /// <summary>
        /// Fills raycastResults, cleared first, with every hit of every enabled raycaster, the
        /// topmost first.
        /// </summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var module in BaseRaycaster.all.ToArray())
            {
                if (module != null && module.IsActive())
                {
                    module.Raycast(eventData, raycastResults);
                }
            }
            raycastResults.Sort((a, b) =>
            {
                if (a.module != b.module)
                {
                    int order = b.module.sortOrderPriority.CompareTo(a.module.sortOrderPriority);
                    if (order != 0) return order;
                }
                if (a.sortingOrder != b.sortingOrder) return b.sortingOrder.CompareTo(a.sortingOrder);
                if (a.depth != b.depth) return b.depth.CompareTo(a.depth);
                return a.index.CompareTo(b.index);
            });
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }
    }

    /// <summary>Finds the UI objects under a screen point; registers itself while enabled.</summary>
    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> all = new List<BaseRaycaster>();

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        public abstract Camera eventCamera { get; }

        public virtual int sortOrderPriority
        {
            get { return int.MinValue; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            all.Add(this);
        }

        protected override void OnDisable()
        {
            all.Remove(this);
            base.OnDisable();
        }
    }
}
