// Stands in for the Unity engine: the base of the UI components, with the engine's messages as
// overridable methods.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected UIBehaviour() { }

        protected virtual void Awake() { }

        protected virtual void OnEnable() { }

        protected virtual void Start() { }

        protected virtual void OnDisable() { }

        protected virtual void OnDestroy() { }

        protected virtual void OnValidate() { }

        /// <summary>Called when the size of this object's RectTransform changes.</summary>
        protected virtual void OnRectTransformDimensionsChange() { }

        protected virtual void OnTransformParentChanged() { }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }

        public bool IsDestroyed()
        {
            return this == null;
        }
    }
}
