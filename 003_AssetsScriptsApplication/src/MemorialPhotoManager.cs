/*
 * Singleton that holds the current MemorialPhoto and runs the registered scene processors through
 * a session's start and end. OnInitialize and OnTerminate yield each processor's coroutine in
 * turn, ascending by priority to start and descending to finish. OnTerminate also unloads the
 * recorded textures and drops every processor, so processors must be added again before the next
 * OnInitialize.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Quanonia;
using Assets.Scripts.Application.Menu;

namespace Assets.Scripts.Application
{
    public class MemorialPhotoManager
        : Singleton<MemorialPhotoManager>
    {
        public interface ISceneProcessor
        {
            IEnumerator OnInitialize();

            IEnumerator OnTerminate();
        }

        private class SceneProcessor
        {
            public ISceneProcessor Processor { get; set; }
            public int Priority { get; set; }
        }

        private Quanonia.MemorialPhoto memorialPhoto;
        public Quanonia.MemorialPhoto MemorialPhoto
        {
            get { return memorialPhoto; }
        }
        private bool isEnd;
        public bool IsEnd
        {
            get { return isEnd; }
            set { isEnd = value; }
        }
        private Dictionary<long, MenuResourceManager.TextureResource> resources = new Dictionary<long, MenuResourceManager.TextureResource>();
        private List<SceneProcessor> sceneProcessors;


        private MemorialPhotoManager()
        {
            sceneProcessors = new List<SceneProcessor>();
        }

        /// <summary>
        /// Duplicates are not checked, so adding the same processor twice runs it twice.
        /// </summary>
        public void AddSceneProcessor(ISceneProcessor processor, int priority = 0)
        {
            sceneProcessors.Add(new SceneProcessor { Processor = processor, Priority = priority });
        }

        public IEnumerator OnInitialize(Quanonia.MemorialPhoto memorialPhoto)
        {
            IsEnd = false;
            this.memorialPhoto = memorialPhoto;
            // Forgets the recorded textures without unloading them; unloading happens only in
            // OnTerminate.
            resources.Clear();

            // OrderBy is stable, so equal priorities run in registration order here and also in
            // the descending pass, not reversed.
            foreach (var l in from p in sceneProcessors orderby p.Priority select p.Processor)
            {
                yield return l.OnInitialize();
            }
        }

        public IEnumerator OnTerminate()
        {
            foreach (var l in from p in sceneProcessors orderby p.Priority descending select p.Processor)
            {
                yield return l.OnTerminate();
            }
            sceneProcessors.Clear();
            UnloadResources();
        }

        public void AddTexture(long resId)
        {
            // A repeated id is ignored. File and bundle name are both the id's decimal text, so
            // 1234 gives "1234".
            if (!resources.ContainsKey(resId))
            {
                var item = new MenuResourceManager.TextureResource();
                item.FileName = resId.ToString();
                item.AssetBundleName = resId.ToString();
                resources.Add(resId, item);
            }
        }

        private void UnloadResources()
        {
            foreach (var l in resources)
            {
                // Null entries are skipped. Clearing afterwards means a later OnTerminate does not
                // unload the same entries again.
                if (l.Value != null)
                {
                    MenuResourceManager.Instance.UnloadTexResource(l.Value);
                }
            }
            resources.Clear();
        }
    }
}
