/*
 * Base for pooled icon controllers, generic over the concrete controller type T. InitializeOnAwake
 * clones a prefab once into a hidden template, registers it with SpawningPool and counts the
 * instance. Each destroyed instance lowers that count, and the last one removes the template.
 * Create spawns a T from that pool and builds contents with CreateContents. SetContents then
 * passes ready contents to UpdateContents, or shows a loading icon while an ILoadingContents
 * loads. Dispose stops any pending load, disposes the contents and returns the object to the pool.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Application.Menu.Icon.Contents;
using DigitalRuby.Pooling;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Icon
{
    public abstract class IconControllerBase<T> : MonoBehaviour, IDisposable
        where T : IconControllerBase<T>
    {
        protected IconControllerBase() { }

        /// <summary>
        /// The load subscription is cut first, so a late result cannot reach UpdateContents once
        /// the object is back in the pool. The loading icon is destroyed rather than hidden, so a
        /// later SetContents creates a new one.
        /// </summary>
        public virtual void Dispose()
        {
            if (this.loadContentsDisposable != null)
            {
                this.loadContentsDisposable.Dispose();
                this.loadContentsDisposable = null;
            }

            if (this.Contents != null && this.Contents is IDisposable)
            {
                var disposable = this.Contents as IDisposable;
                disposable.Dispose();
            }

            if (this.LoadingIcon != null)
            {
                GameObject.Destroy(this.LoadingIcon);
                this.LoadingIcon = null;
            }

            this.transform.SetParent(null, false);
            SpawningPool.ReturnToCache(this.gameObject);
        }

        public IContents Contents { get; protected set; }

        /// <summary>
        /// Both quantity properties give 0 or an empty string unless Contents implements IQuantity.
        /// </summary>
        protected virtual long Quantity
        {
            get
            {
                if (this.Contents == null)
                {
                    return 0;
                }

                if (!(this.Contents is IQuantity))
                {
                    return 0;
                }

                var quanContents = this.Contents as IQuantity;
                return quanContents.Quantity;
            }
        }
        protected virtual string QuantityText
        {
            get
            {
                if (this.Contents == null)
                {
                    return string.Empty;
                }

                if (!(this.Contents is IQuantity))
                {
                    return string.Empty;
                }

                var quanContents = this.Contents as IQuantity;
                return quanContents.QuantityText;
            }
        }


        protected virtual void SetLoadingIcon(GameObject loadingIcon)
        { }


        private GameObject LoadingIcon { get; set; }

        private IDisposable loadContentsDisposable { get; set; }

        /// <summary>
        /// The earlier load subscription is disposed first, so a result for the previous contents
        /// cannot overwrite the new ones. The loading icon stays hidden unless the new contents are
        /// still loading.
        /// </summary>
        protected void SetContents(IContents contents)
        {
            this.Contents = contents;
            if (this.loadContentsDisposable != null)
            {
                this.loadContentsDisposable.Dispose();
                this.loadContentsDisposable = null;
            }

            if (this.LoadingIcon != null)
            {
                this.LoadingIcon.SetActive(false);
            }
            if (this.Contents == null)
            {
                this.UpdateContents(null);
            }
            else
            {
                if (this.Contents is ILoadingContents)
                {
                    var loadingContents = this.Contents as ILoadingContents;
                    if (loadingContents.IsLoading)
                    {
                        // Created once per controller and handed to the virtual SetLoadingIcon for
                        // placement; later loads only reactivate it.
                        if (this.LoadingIcon == null)
                        {
                            this.LoadingIcon = global::Assets.Scripts.Application.Menu.LoadingIcon.CreateLoadingIcon(null, Vector3.zero);
                            this.SetLoadingIcon(this.LoadingIcon);
                        }
                        else
                        {
                            this.LoadingIcon.SetActive(true);
                        }

                        if(loadContentsDisposable != null)
                            loadContentsDisposable.Dispose();
                        // Each emitted object goes to UpdateContents. An error is logged and
                        // clears the icon, and both error and completion hide the loading icon.
                        loadContentsDisposable = loadingContents.OnLoadContentsObservable()
                            .Subscribe(obj =>
                            {
                                this.UpdateContents(obj);
                            },
                            e =>
                            {
                                Debug.LogError(e);
                                this.UpdateContents(null);
                                this.LoadingIcon.SetActive(false);
                            }, () =>
                            {
                                this.LoadingIcon.SetActive(false);
                            });

                        return;
                    }
                }

                // Reached for contents that are not ILoadingContents or have already loaded; their
                // object is shown at once.
                this.UpdateContents(this.Contents.Contents);
            }
        }

        protected abstract IContents CreateContents(params object[] args);

        protected abstract void UpdateContents(UnityEngine.Object contents);


        /// <summary>
        /// Pool bookkeeping for one controller type: the hidden template clone, its SpawningPool
        /// name, and how many instances have called InitializeOnAwake.
        /// </summary>
        class PrefabPoolReference
        {
            public GameObject Prefab { get; set; }

            public string PoolName { get; set; }

            public int ReferenceCount { get; set; }
        }


        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each T gets its own
        /// dictionary, holding at most the entry for typeof(T).
        /// </summary>
        private static Dictionary<Type, PrefabPoolReference> _prefabPool = null;

        private static Dictionary<Type, PrefabPoolReference> PrefabPool
        {
            get { return IconControllerBase<T>._prefabPool ?? (IconControllerBase<T>._prefabPool = new Dictionary<Type, PrefabPoolReference>()); }
        }

        /// <summary>
        /// A clone is made only while no template exists, so later calls keep the first template
        /// even if another prefab is passed.
        /// </summary>
        private static void InitializePool(GameObject prefab)
        {
            var type = typeof(T);
            if (!IconControllerBase<T>.PrefabPool.ContainsKey(type))
            {
                IconControllerBase<T>.PrefabPool.Add(
                    type,
                    new PrefabPoolReference()
                    {
                        Prefab = null,
                        PoolName = string.Empty,
                        ReferenceCount = 0
                    });
            }

            var poolRef = IconControllerBase<T>.PrefabPool[type];
            if (poolRef.Prefab == null)
            {
                poolRef.Prefab = GameObject.Instantiate(prefab);
                poolRef.Prefab.hideFlags = HideFlags.HideInHierarchy | HideFlags.HideInInspector;
                poolRef.PoolName = IconControllerBase<T>.GetPoolName(poolRef.Prefab);

                SpawningPool.AddPrefab(poolRef.PoolName, poolRef.Prefab);
            }
        }

        private static void AddPoolReference()
        {
            var type = typeof(T);
            if (!IconControllerBase<T>.PrefabPool.ContainsKey(type))
            {
                IconControllerBase<T>.PrefabPool.Add(
                    type,
                    new PrefabPoolReference()
                    {
                        Prefab = null,
                        PoolName = string.Empty,
                        ReferenceCount = 0
                    });
            }

            var poolRef = IconControllerBase<T>.PrefabPool[type];
            ++poolRef.ReferenceCount;
        }

        /// <summary>
        /// Stays empty until InitializePool has run for T, and Create returns null in that case.
        /// </summary>
        private static string GetPoolName()
        {
            var type = typeof(T);
            if (!IconControllerBase<T>.PrefabPool.ContainsKey(type))
            {
                return string.Empty;
            }

            var poolRef = IconControllerBase<T>.PrefabPool[type];
            return poolRef.PoolName;
        }

        /// <summary>
        /// Two awake instances give a count of 2. Destroying one leaves 1 and keeps the pool.
        /// Destroying the second reaches 0, unregisters and destroys the template and drops the
        /// entry, so the next InitializeOnAwake starts afresh.
        /// </summary>
        private static void ReleasePool()
        {
            var type = typeof(T);
            if (!IconControllerBase<T>.PrefabPool.ContainsKey(type))
            {
                return;
            }

            var poolRef = IconControllerBase<T>.PrefabPool[type];
            --poolRef.ReferenceCount;
            if (poolRef.ReferenceCount > 0)
            {
                return;
            }

            if (poolRef.Prefab != null)
            {
                SpawningPool.RemovePrefab(poolRef.PoolName);
                GameObject.Destroy(poolRef.Prefab);
                poolRef.Prefab = null;
            }

            IconControllerBase<T>.PrefabPool.Remove(type);
        }

        /// <summary>
        /// The name is T's type name, a colon, then the clone's name, which Instantiate suffixes
        /// with "(Clone)".
        /// </summary>
        private static string GetPoolName(GameObject prefab)
        {
            return typeof(T).Name + ":" + prefab.name;
        }


        /// <summary>
        /// Each call adds one reference. OnDestroyAsObservable().First() makes ReleasePool run
        /// exactly once when this object is destroyed.
        /// </summary>
        protected static void InitializeOnAwake(GameObject gameObject, GameObject prefab)
        {
            IconControllerBase<T>.InitializePool(prefab);
            IconControllerBase<T>.AddPoolReference();

            gameObject.OnDestroyAsObservable()
                .First()
                .Subscribe(_ => IconControllerBase<T>.ReleasePool());
        }
        protected static void InitializeOnAwake(Component component, GameObject prefab)
        {
            IconControllerBase<T>.InitializePool(prefab);
            IconControllerBase<T>.AddPoolReference();

            component.OnDestroyAsObservable()
                .First()
                .Subscribe(_ => IconControllerBase<T>.ReleasePool());
        }
        /// <summary>
        /// Returns null when T's pool is not set up, when the pool yields nothing, or when the
        /// object has no T component; in that last case the object goes back to the pool first.
        /// </summary>
        protected static T Create(params object[] args)
        {
            var poolName = IconControllerBase<T>.GetPoolName();
            if (string.IsNullOrEmpty(poolName))
            {
                return null;
            }

            var go = SpawningPool.CreateFromCache(poolName);
            if (go == null)
            {
                return null;
            }

            var ctrl = go.GetComponent<T>();
            if (ctrl == null)
            {
                SpawningPool.ReturnToCache(go);
                return null;
            }

            go.SetActive(true);
            ctrl.SetContents(ctrl.CreateContents(args));
            return ctrl;
        }
        /// <summary>
        /// Places the icon at the parent's origin with identity rotation and unit scale, and also
        /// zeroes anchoredPosition for UI objects.
        /// </summary>
        protected static T Create(Transform parent, params object[] args)
        {
            var ctrl = IconControllerBase<T>.Create(args);
            if (ctrl == null)
            {
                return null;
            }

            ctrl.transform.SetParent(parent, false);
            ctrl.transform.localPosition = Vector3.zero;
            ctrl.transform.localRotation = Quaternion.identity;
            ctrl.transform.localScale = Vector3.one;
            var rectTrans = ctrl.GetComponent<RectTransform>();
            if (rectTrans == null)
            {
                return ctrl;
            }

            rectTrans.anchoredPosition = Vector2.zero;
            return ctrl;
        }
        /// <summary>
        /// Same placement as Create(parent), usable by overrides of the instance SetLoadingIcon.
        /// </summary>
        protected static void SetLoadingIcon(GameObject loadingIcon, Transform parent)
        {
            loadingIcon.transform.SetParent(parent, false);
            loadingIcon.transform.localPosition = Vector3.zero;
            loadingIcon.transform.localRotation = Quaternion.identity;
            loadingIcon.transform.localScale = Vector3.one;
            var rectTrans = loadingIcon.GetComponent<RectTransform>();
            if (rectTrans == null)
            {
                return;
            }

            rectTrans.anchoredPosition = Vector2.zero;
        }
    }
}
