/*
 * Creates one shared instance per derived type on first access, using double-checked locking. Each
 * new instance subscribes to Hanger's destroy event, which runs the OnDestoroy hook and clears the
 * cache so the next access builds a fresh instance.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace Assets.Scripts.Application.DesignPattern
{
    public abstract class Singleton<T> where T : Singleton<T>
    {
        static object gate = new object();

        static volatile T instance;

        /// <summary>
        /// DO NOT USE IT IN CONSTRUCTOR, BECAUSE HANGER MIGHT NOT BE FULLY INITIALIZED YET!
        /// </summary>
        /// <value>The instance.</value>
        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (gate)
                    {
                        // Rechecked under the lock so two racing threads cannot both construct an
                        // instance.
                        if (instance == null)
                        {                            
                            Type t = typeof(T);                            
                            
                            // Passing true allows a non-public parameterless constructor.
                            object o = Activator.CreateInstance(t, true);
                            instance = (T)o;
                            instance.RegisterToHanger();
                        }
                    }
                }

                return instance;
            }
        }

        void RegisterToHanger()
        {
            Hanger.Instance.OnDestroyAsObservable().Subscribe(_ =>
            {
                instance.OnDestoroy();
                // Clearing makes the next Instance access create and register a new object.
                instance = (T)((object)null);
            });
        }

        protected virtual void OnDestoroy() { }
    }
}
