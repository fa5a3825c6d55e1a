/*
 * Moves a RectTransform by each drag event's pointer delta, so the object follows the pointer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace uTools
{
    /// <summary>
    /// Drag object.
    /// </summary>
    [AddComponentMenu("uTools/Internal/Drag Object(uTools)")]
    public class uDragObject : MonoBehaviour, IDragHandler
    {
        // Cache the transform.
        private RectTransform cacheTarget
        {
            get
            {
				// Falls back to this object's own RectTransform when no target is assigned.
				if (target == null) {
					target = this.GetComponent<RectTransform>();
				}
                return target;
            }
        }

        public RectTransform target;

        public void OnDrag(PointerEventData eventData)
        {
            Vector3 pos = cacheTarget.localPosition;
            cacheTarget.localPosition = pos + new Vector3(eventData.delta.x, eventData.delta.y, 0);
        }
    }
}
