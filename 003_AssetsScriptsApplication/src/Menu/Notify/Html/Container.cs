/*
 * Builds a tree of pooled UI objects from parsed Element trees and takes them through layout and
 * rendering. Awake registers the prefab for each element type with the SpawningPool under a
 * "Menu.Notify.Html." key, and OnDestroy removes those keys. Spawn takes an instance from the
 * pool, attaches it under the given parent and lets its IElementContent apply the layout. It then
 * recurses into the children and records every instance in activeObjects. Callers spawn the whole
 * document, call RenderActiveObjects, and call Cleanup to hand every instance back before spawning
 * another.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Notify.Html {
    public class Container : MonoBehaviour {
        private const string Prefix = "Menu.Notify.Html";

        [SerializeField] private ContentText contentText;
        [SerializeField] private ContentImage contentImage;
        [SerializeField] private ContentTable contentTable;
        [SerializeField] private ContentTr contentTr;
        [SerializeField] private ContentTd contentTd;
        [SerializeField] private ContentA contentA;

        /// <summary>
        /// Built on first use, so the serialized fields are already assigned. Plain and P both map
        /// to the text prefab and therefore share one pool key.
        /// </summary>
        private Dictionary<Element.Type, GameObject> prefabs;

        private Dictionary<Element.Type, GameObject> Prefabs {
            get {
                if (prefabs == null) {
                    prefabs = new Dictionary<Element.Type, GameObject> {
                        {Element.Type.Plain, contentText.gameObject},
                        {Element.Type.P, contentText.gameObject},
                        {Element.Type.Image, contentImage.gameObject},
                        {Element.Type.Table, contentTable.gameObject},
                        {Element.Type.Tr, contentTr.gameObject},
                        {Element.Type.Td, contentTd.gameObject},
                        {Element.Type.A, contentA.gameObject}
                    };
                }

                return prefabs;
            }
        }

        /// <summary>
        /// Holds every spawned instance in depth-first, parent-before-children order; Render and
        /// Cleanup walk this list.
        /// </summary>
        private List<GameObject> activeObjects = new List<GameObject>();

        private static string PrefabKey(GameObject prefab) {
            return string.Format("{0}.{1}", Prefix, prefab.name);
        }

        private void Awake() {
            foreach (var prefab in Prefabs.Values) {
                DigitalRuby.Pooling.SpawningPool.AddPrefab(PrefabKey(prefab), prefab);
            }
        }

        private void OnDestroy() {
            activeObjects.Clear();
            foreach (var prefab in Prefabs.Values) {
                DigitalRuby.Pooling.SpawningPool.RemovePrefab(PrefabKey(prefab));
            }
        }

        public void Spawn(Element element, Transform parent) {
            GameObject prefab;
            // A type with no entry is skipped silently, together with its whole subtree.
            if (!Prefabs.TryGetValue(element.type, out prefab)) {
                return;
            }

            var poolKey = PrefabKey(prefab);
            var obj = DigitalRuby.Pooling.SpawningPool.CreateFromCache(poolKey);
            var content = obj.GetComponent<IElementContent>();
            // An instance without IElementContent goes straight back to the pool and is never
            // tracked, so RenderActiveObjects can rely on the component being present.
            if (content == null) {
                DigitalRuby.Pooling.SpawningPool.ReturnToCache(obj, poolKey);
                Debug.LogErrorFormat("IElementContent not implemented {0}", obj.name);

                return;
            }

            // Passing false for worldPositionStays and resetting the transform below keep a reused
            // instance from carrying over its earlier placement.
            obj.transform.SetParent(parent, false);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            activeObjects.Add(obj);

            content.SetLayout(element);

            if (element.children != null) {
                foreach (var child in element.children) {
                    Spawn(child, obj.transform);
                }
            }
        }

        public void RenderActiveObjects() {
            foreach (var obj in activeObjects) {
                obj.GetComponent<IElementContent>().Render();
            }

            // The rebuild waits one Update frame so that content enabled by Render is laid out.
            // AddTo ties the subscription to this component's lifetime.
            Observable.NextFrame(FrameCountType.Update).Subscribe(_ => {
                LayoutRebuilder.MarkLayoutForRebuild(GetComponent<RectTransform>());
            }).AddTo(this);
        }

        public void Cleanup() {
            foreach (var obj in activeObjects) {
                obj.transform.SetParent(null);
                DigitalRuby.Pooling.SpawningPool.ReturnToCache(obj);
            }

            activeObjects.Clear();
        }
    }
}
