using System.Collections.Generic;
using DigitalRuby.Pooling;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.Base {
  /// <summary>
  /// Base container for spawning prefabs.
  /// This manages object pools.
  /// </summary>
  public abstract class PrefabContainerBase : MonoBehaviour {
    /// <summary>
    /// Prefabs managed by this container
    /// </summary>
    protected abstract IEnumerable<GameObject> Prefabs { get; }

    private readonly List<GameObject> activeObjects = new List<GameObject>();

    /// <summary>
    /// List of objects that have been instantiated. Used so they can be destroyed
    /// </summary>
    protected List<GameObject> ActiveObjects {
      get { return activeObjects; }
    }

    protected virtual void Awake() {
      foreach (var prefab in Prefabs) {
        if (prefab == null) {
          continue;
        }

        SpawningPool.AddPrefab(prefab.name, prefab);
      }
    }

    protected virtual void OnDestroy() {
      // Instances go back to the pool before the prefabs are removed from it.
      Cleanup();
      foreach (var prefab in Prefabs) {
        if (prefab == null) {
          continue;
        }

        SpawningPool.RemovePrefab(prefab.name);
      }
    }

    /// <summary>
    /// Creates an instance of the prefab.
    /// </summary>
    /// <param name="prefab">Prefab to instantiate</param>
    /// <param name="parent">transfrom to be the parent of the instance</param>
    /// <returns>The created instance</returns>
    protected GameObject CreateInstance(GameObject prefab, Transform parent = null) {
      if (prefab == null) {
        return null;
      }

      // The pool is keyed by prefab name, so two prefabs with the same name share one cache entry.
      var instance = SpawningPool.CreateFromCache(prefab.name);
      if (instance == null) {
        return null;
      }

      // Tracked before setup so that Cleanup or OnDestroy can hand it back to the pool.
      activeObjects.Add(instance);
      var tr = instance.transform;
      // Passing false keeps the local values, which are then reset so a reused instance does not
      // carry over its old placement.
      tr.SetParent(parent, false);
      tr.localPosition = Vector3.zero;
      tr.localRotation = Quaternion.identity;
      tr.localScale = Vector3.one;

      var rect = instance.GetComponent<RectTransform>();
      if (rect != null) {
        rect.anchoredPosition = Vector2.zero;
      }

      var controller = instance.GetComponent<PrefabControllerBase>();
      if (controller != null) {
        controller.Container = this;
      }
      
      instance.SetActive(true);

      return instance;
    }

    /// <summary>
    /// Creates an instance of the prefab
    /// </summary>
    /// <param name="prefab">Prefab to instantiate</param>
    /// <param name="parent">transfrom to be the parent of the instance</param>
    /// <typeparam name="T">Type to find in the instantiated root game object</typeparam>
    /// <returns>The created instance</returns>
    protected T CreateInstance<T>(GameObject prefab, Transform parent = null) where T : Component {
      var instance = CreateInstance(prefab, parent);
      if (instance == null) {
        return null;
      }

      // If the root lacks T, the instance is returned to the pool straight away and null comes
      // back, so the caller never holds an untracked object.
      var container = instance.GetComponent<T>();
      if (container == null) {
        DestroyInstance(instance);
      }

      return container;
    }

    /// <summary>
    /// Destroys the instance, remove it from the active objects list
    /// </summary>
    /// <param name="gameObject">game object to destroy</param>
    public void DestroyInstance(GameObject gameObject) {
      if (gameObject == null) {
        return;
      }

      // Removing it first means a later Cleanup never hands this object back to the pool a second
      // time.
      activeObjects.Remove(gameObject);
      // Detach before returning it to the pool, so the pooled object stops following this
      // container's hierarchy.
      gameObject.transform.SetParent(null, false);
      SpawningPool.ReturnToCache(gameObject);
    }

    public void DestroyInstance<T>(T component) where T : Component {
      if (!component) {
        return;
      }

      DestroyInstance(component.gameObject);
    }

    /// <summary>
    /// Destroys all instances of the container and returns them to the pool.
    /// </summary>
    public virtual void Cleanup() {
      if (activeObjects.Count <= 0) {
        return;
      }

      // Iterate a copy, because DestroyInstance removes each object from activeObjects and
      // changing the list during foreach would throw.
      var activeCopy = new List<GameObject>(activeObjects);
      foreach (var go in activeCopy) {
        DestroyInstance(go);
      }
    }
  }
}
