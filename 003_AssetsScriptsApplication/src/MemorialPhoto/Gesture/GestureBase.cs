/*
 * Base for gesture components that react only when a pointer lands on one target object.
 * Subclasses call Initialize to store the controller and target, then set isInitialized
 * themselves. Clear runs first, so calling Initialize again starts from a reset state. IsHitTarget
 * tests a screen point against the target through the current EventSystem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace Assets.Scripts.Application.MemorialPhoto.Gesture
{
	public class GestureBase : MonoBehaviour
	{
        protected Transform targetTransform;

        protected ModelController controller;

        protected bool isInitialized;

		public GestureBase(){}

        public virtual void Initialize(ModelController controller, Transform targetTransform, Camera targetCamera)
        {
            Clear();
            this.controller = controller;
            this.targetTransform = targetTransform;
        }

        protected virtual void Clear()
        {
            isInitialized = false;
        }

        /// <summary>
        /// Needs EventSystem.current and targetTransform to be set. A hit on a child of the target
        /// does not count; only the target object itself does.
        /// </summary>
        protected bool IsHitTarget(Vector3 screenPosition)
        {
            var pointEventData = new PointerEventData(EventSystem.current);
            pointEventData.position = screenPosition;

            List<RaycastResult> list = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointEventData, list);

            foreach (var ray in list)
            {
                if (ray.gameObject == targetTransform.gameObject)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
