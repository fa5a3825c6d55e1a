// Stands in for the Unity engine: finds the graphics of its canvas under a screen point.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        [SerializeField] private bool m_IgnoreReversedGraphics = true;

        protected GraphicRaycaster() { }

        public bool ignoreReversedGraphics
        {
            get { return m_IgnoreReversedGraphics; }
            set { m_IgnoreReversedGraphics = value; }
        }

        private Canvas canvas
        {
            get { return GetComponent<Canvas>(); }
        }

        public override int sortOrderPriority
        {
            get
            {
                var c = canvas;
                return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority;
            }
        }

        public override Camera eventCamera
        {
            get
            {
                var c = canvas;
                if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay) return null;
                return c.worldCamera;
            }
        }

        /// <summary>Adds each raycast target of the canvas that contains the point, with its draw order as depth.</summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            // Unity skips graphics facing away from the camera when ignoreReversedGraphics is set
            // and sorts hits front to back by depth; this stub never reads that flag and appends
            // hits in hierarchy order.
            var c = canvas;
            var graphics = c != null ? c.GetComponentsInChildren<Graphic>() : GetComponentsInChildren<Graphic>();
            var cam = eventCamera;
            for (int i = 0; i < graphics.Length; i++)
            {
                var graphic = graphics[i];
                if (!graphic.raycastTarget || !graphic.Raycast(eventData.position, cam)) continue;
                resultAppendList.Add(new RaycastResult
                {
                    gameObject = graphic.gameObject,
                    module = this,
                    depth = i,
                    index = resultAppendList.Count,
                    sortingOrder = c != null ? c.sortingOrder : 0,
                    screenPosition = eventData.position,
                    worldPosition = graphic.transform.position
                });
            }
        }
    }
}
