/*
 * Caches banner texture resources keyed by filename, so preloading and display share one resource
 * object per file. LoadPrepare creates or fetches the entry and yields the manager's load request.
 * UpdateNode then hands that same entry to a node to draw. UnloadOldResource and ResetNode release
 * entries through the manager, and OnDestroy releases everything and empties the cache.
 */
using Assets.Scripts.Application.DesignPattern;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Scripts.Application.Menu.Notify
{
    public class NotifyCarouselBanner : MonoBehaviour
    {
        private readonly Dictionary<string, MenuResourceManager.TextureResource> resources =
            new Dictionary<string, MenuResourceManager.TextureResource>();

        private void OnDestroy()
        {
            ResetNode();
            // ResetNode releases textures but keeps the entries, so only destruction actually
            // empties the cache.
            resources.Clear();
        }

        public void ResetNode()
        {
            foreach (var res in resources)
            {
                if (res.Value == null)
                    continue;
                MenuResourceManager.Instance.UnloadTexResource(res.Value);
            }
        }

        public IEnumerator LoadPrepare(ResourceBanner.Prefix prefix, string filename)
        {
            var res = GetTextureResource(prefix, filename);
            yield return MenuResourceManager.Instance.LoadRequestTextureResource(res);
        }

        public void UpdateNode(NotifyBannerNode node, ResourceBanner.Prefix prefix, string filename)
        {
            node.Load(GetTextureResource(prefix, filename));
        }

        private MenuResourceManager.TextureResource GetTextureResource(ResourceBanner.Prefix prefix, string filename)
        {
            MenuResourceManager.TextureResource res;
            // The prefix matters only when an entry is first created; a later call with the same
            // filename but another prefix reuses the earlier bundle name.
            if (!resources.TryGetValue(filename, out res))
            {
                res = new MenuResourceManager.TextureResource();
                res.FileName = filename;
                res.AssetBundleName = ResourceBanner.AssetBundleName(prefix, filename);
                resources.Add(filename, res);
            }
            return res;
        }

        public void UnloadOldResource(string oldResourceId, string mainResourceId)
        {
            MenuResourceManager.TextureResource res;
            // An old banner that is also the main one is left loaded, since the main banner still
            // shows it.
            if (oldResourceId != mainResourceId)
            {
                if (resources.TryGetValue(oldResourceId, out res))
                {
                    MenuResourceManager.Instance.UnloadTexResource(res);
                }
            }
        }
    }
}
