using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.ResourceFile {
    /// <summary>
    /// The birthday scenes' objects placed in the story scene, found by name among this object's
    /// children, shown or not.
    /// </summary>
    public class BirthdaySceneObjectContainer : MonoBehaviour, ICustomSceneObjectContainer {
        public T FindObjectOfName<T>(string targetName) where T : class {
            var target = FindObjectOfName(targetName);
            return target == null ? null : target.GetComponentInChildren<T>(true);
        }

        public GameObject FindObjectOfName(string targetName) {
            var found = GetComponentsInChildren<Transform>(true).FirstOrDefault(child => child != transform && child.name == targetName);
            return found == null ? null : found.gameObject;
        }

        /// <summary>
        /// The objects belong to the scene and go with it.
        /// </summary>
        public void Dispose() {
        }
    }
}
