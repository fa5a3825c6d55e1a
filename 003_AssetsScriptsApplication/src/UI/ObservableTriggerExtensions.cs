/*
 * Exposes a long-press pointer stream for any UI component by attaching an
 * ObservablePointerLongPressTrigger to its GameObject on first use and reusing it afterwards. A
 * null component or a missing GameObject yields an empty stream that completes without values.
 */
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using static UniRx.Observable;

namespace Assets.Scripts.Application.UI
{
    public static class ObservableTriggerExtensions
    {
        public static System.IObservable<PointerEventData> OnPointerLongPressAsObservable(this UIBehaviour component)
        {
            if (component == null || component.gameObject == null)
            {
                return Empty<PointerEventData>();
            }

            return component.gameObject
                .GetOrAddComponent<ObservablePointerLongPressTrigger>()
                .OnLongPressAsObservable();
        }

        /// <summary>
        /// Returns an existing component when there is one, so repeated calls share a single
        /// trigger instead of stacking duplicates.
        /// </summary>
        static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            var component = gameObject.GetComponent<T>();
            if (component == null)
            {
                component = gameObject.AddComponent<T>();
            }
            return component;
        }
    }
}
