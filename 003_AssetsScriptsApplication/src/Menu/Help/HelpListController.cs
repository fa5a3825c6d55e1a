/*
 * Builds the help menu list. Show creates one parent node per help entry under content and gives
 * each node the shared detail subject and this controller as spawner. Parent nodes can then take
 * pooled child nodes through Spawn and push chosen entries to subscribers of
 * OnShowDetailAsObservable. The child prefab is in the pool only between OnInitailize and
 * OnDestroy.
 */
using System;

namespace Assets.Scripts.Application.Menu.Help
{
    using System.Collections.Generic;
    using DigitalRuby.Pooling;
    using UniRx;
    using UnityEngine;

    public class HelpListController : ControllerBase, ISpawner, System.IDisposable
    {
        const string Prefix = "Menu.Help.Node.Child";

        [SerializeField]
        Transform content;

        [SerializeField]
        HelpParentListNode parentNodePrefab;

        [SerializeField]
        HelpChildListNode childNodePrefab;

        Subject<Quanonia.Help> showDetailSubject = new Subject<Quanonia.Help>();
        CompositeDisposable compositeDisposable = new CompositeDisposable();

        static string PrefabKey(HelpChildListNode node)
        {
            // The key joins the prefix and the prefab's object name, so a prefab named "Row" gives
            // "Menu.Help.Node.Child.Row". Adding, spawning and removal must build the same key.
            return string.Format("{0}.{1}", Prefix, node.gameObject.name);
        }

        void OnDestroy()
        {
            SpawningPool.RemovePrefab(PrefabKey(childNodePrefab));
        }

        protected override void OnInitailize()
        {
            SpawningPool.AddPrefab(PrefabKey(childNodePrefab), childNodePrefab.gameObject);
        }

        public IObservable<Quanonia.Help> OnShowDetailAsObservable()
        {
            return showDetailSubject.AsObservable();
        }

        public void Show(List<Quanonia.Help> parents)
        {
            foreach (var parent in parents)
            {
                var node = Instantiate(parentNodePrefab);
                var t = node.transform;
                t.SetParent(content, false);
                t.localScale = Vector3.one;
                t.localRotation = Quaternion.identity;
                node.Initialize(showDetailSubject, this, parent);
                // Tracked so Dispose releases every parent node made by Show.
                compositeDisposable.Add(node);
            }
        }

        public void Dispose()
        {
            compositeDisposable.Dispose();
        }

        public T Spawn<T>(Transform parent) where T : Component
        {
            // Always pulls the child prefab, whatever T is. GetComponent returns null if the
            // instance has no T.
            var go = SpawningPool.CreateFromCache(PrefabKey(childNodePrefab));
            go.transform.SetParent(parent, false);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            return go.GetComponent<T>();
        }
    }
}
