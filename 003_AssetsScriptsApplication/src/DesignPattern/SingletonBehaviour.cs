/*
 * Gives each subclass T one shared instance, found or added as a component on the persistent
 * Hanger object. The static fields are separate for each closed generic type, so every T keeps its
 * own instance.
 */
using UnityEngine;

namespace Assets.Scripts.Application.DesignPattern
{
    public abstract class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static object gate = new object();

        private static volatile T instance;
        public static T Instance
        {
            get
            {
                if (instance != null)
                    return instance;

                lock (gate)
                {
                    if (instance == null)
                    {
                        instance = Hanger.EnsureComponent<T>();
                    }
                }

                return instance;
            }
        }
    }
}
