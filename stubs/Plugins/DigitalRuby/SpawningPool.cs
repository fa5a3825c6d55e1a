// Stand-in for DigitalRuby's SpawningPool: keeps a prefab for each key, hands out instances of it,
// and keeps the returned ones inactive for reuse. The instance is told what happened through the
// messages SpawningPoolInstantiated, SpawningPoolRetrievedFromCache and SpawningPoolReturnedToCache.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DigitalRuby.Pooling
{
    public static class SpawningPool
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, List<GameObject>> cache = new Dictionary<string, List<GameObject>>();
        private static readonly Dictionary<GameObject, string> active = new Dictionary<GameObject, string>();

        static SpawningPool()
        {
            EngineLoop.Resetting += () =>
            {
                prefabs.Clear();
                cache.Clear();
                active.Clear();
            };
        }

        public static void AddPrefab(string key, GameObject prefab)
        {
            prefabs[key] = prefab;
        }

        /// <summary>Forgets the prefab and destroys the instances kept for reuse.</summary>
        public static void RemovePrefab(string key)
        {
            prefabs.Remove(key);
            if (cache.TryGetValue(key, out var kept))
            {
                cache.Remove(key);
                foreach (var obj in kept.Where(obj => obj != null))
                {
                    Object.Destroy(obj);
                }
            }
            foreach (var obj in active.Where(pair => pair.Value == key).Select(pair => pair.Key).ToList())
            {
                active.Remove(obj);
            }
        }

        public static void RemoveAllPrefabs()
        {
            foreach (var key in prefabs.Keys.Concat(cache.Keys).Distinct().ToList())
            {
                RemovePrefab(key);
            }
        }

        /// <summary>An active instance for the key, reused when one is kept; null for an unknown key.</summary>
        public static GameObject CreateFromCache(string key)
        {
            if (!prefabs.TryGetValue(key, out var prefab) || prefab == null)
            {
                return null;
            }
            if (cache.TryGetValue(key, out var kept))
            {
                kept.RemoveAll(obj => obj == null);
                if (kept.Count > 0)
                {
                    var reused = kept[kept.Count - 1];
                    kept.RemoveAt(kept.Count - 1);
                    active[reused] = key;
                    reused.SetActive(true);
                    reused.SendMessage("SpawningPoolRetrievedFromCache", SendMessageOptions.DontRequireReceiver);
                    return reused;
                }
            }
            var created = Object.Instantiate(prefab);
            created.name = prefab.name;
            active[created] = key;
            created.SetActive(true);
            created.SendMessage("SpawningPoolInstantiated", SendMessageOptions.DontRequireReceiver);
            return created;
        }

        /// <summary>Deactivates an instance the pool handed out and keeps it for reuse; false for any other object.</summary>
        public static bool ReturnToCache(GameObject obj)
        {
            return obj != null && active.TryGetValue(obj, out var key) && ReturnToCache(obj, key);
        }

        public static bool ReturnToCache(GameObject obj, string key)
        {
            if (obj == null)
            {
                return false;
            }
            active.Remove(obj);
            if (!cache.TryGetValue(key, out var kept))
            {
                cache[key] = kept = new List<GameObject>();
            }
            if (!kept.Contains(obj))
            {
                kept.Add(obj);
            }
            obj.SendMessage("SpawningPoolReturnedToCache", SendMessageOptions.DontRequireReceiver);
            obj.SetActive(false);
            return true;
        }

        /// <summary>Returns every instance still handed out.</summary>
        public static void RecycleActiveObjects()
        {
            foreach (var pair in active.ToList())
            {
                if (pair.Key != null)
                {
                    ReturnToCache(pair.Key, pair.Value);
                }
            }
            active.Clear();
        }
    }
}
