/*
 * Base for tutorial input triggers laid over the UI. A subclass looks under a pointer event for
 * the first raycast hit that carries a given handler component. It can pass the event on to that
 * component and reports success through an observable stream. GetTarget only searches when the
 * pointer falls inside this object's own rectangle, and it ignores anything on the Tutorial layer.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Application.Tutorial.Input
{
    public class TriggerBase : MonoBehaviour
    {
        private RectTransform rectTransform;

        /// <summary>
        /// Subclasses push themselves here on success; outside code only sees it through
        /// OnTriggerSuccessAsObservable.
        /// </summary>
        protected Subject<TriggerBase> triggerSuccess = new Subject<TriggerBase>();

        public RectTransform RectTransform
        {
            get
            {
                if (this.rectTransform == null)
                {
                    this.rectTransform = gameObject.GetComponent<RectTransform>();
                }

                return this.rectTransform;
            }
        }

        public System.IObservable<TriggerBase> OnTriggerSuccessAsObservable()
        {
            return triggerSuccess.AsObservable();
        }

        /// <summary>
        /// Reused by every GetTarget call instead of allocating a list per click.
        /// </summary>
        private List<RaycastResult> raycastResult = new List<RaycastResult>();

        protected bool Execute<T>(T target, PointerEventData eventData, ExecuteEvents.EventFunction<T> functor)
            where T : class, IEventSystemHandler
        {
            // Returns false and logs when no target was found, so callers can chain several
            // attempts.
            if (target != null)
            {
                functor(target, eventData);
                return true;
            }

            Debug.Log("target not found.");
            return false;
        }

        protected T GetTarget<T>(PointerEventData eventData)
            where T : Component, IEventSystemHandler
        {
            Vector2 localPos = Vector2.zero;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(this.RectTransform,
                eventData.position, Camera.main, out localPos))
            {
                return null;
            }

            if (!this.RectTransform.rect.Contains(localPos))
            {
                return null;
            }

            EventSystem.current.RaycastAll(eventData, raycastResult);
            foreach (var r in raycastResult)
            {
                // Skipping Tutorial-layer hits keeps the overlay itself from counting as the
                // target.
                if (r.gameObject.layer == LayerMask.NameToLayer("Tutorial"))
                {
                    continue;
                }
                
                var target = r.gameObject.GetComponent<T>();
                if (target != null)
                {
                    return target;
                }
            }

            return null;
        }
    }
}
