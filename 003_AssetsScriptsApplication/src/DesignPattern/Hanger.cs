/*
 * Lazily creates one GameObject named Hanger that carries this component and is kept across scene
 * loads. Other behaviours can be attached to that object, at most one of each type.
 */
using UnityEngine;

namespace Assets.Scripts.Application.DesignPattern
{
    public class Hanger : MonoBehaviour
    {
        private static object gate = new object();

        private static volatile Hanger instance;
        public static Hanger Instance
        {
            get
            {
                if (instance != null) return instance;
                // Double-checked locking: the unlocked read above skips the lock once the instance
                // exists, and the second null test inside stops two threads from each creating a
                // Hanger object.
                lock (gate)
                {
                    if (instance == null)
                    {
                        var containerObj = new GameObject("Hanger");
                        instance = containerObj.AddComponent<Hanger>();
                    }
                }

                return instance;
            }
        }

        public static T EnsureComponent<T>() where T : MonoBehaviour
        {
            var comp = Instance.gameObject.GetComponent<T>();
            return comp == null ? Instance.gameObject.AddComponent<T>() : comp;
        }

        private void Awake()
        {
            DontDestroyOnLoad(this);
        }

        public void Destoroy()
        {
            Destroy(gameObject);
        }
    }
}
