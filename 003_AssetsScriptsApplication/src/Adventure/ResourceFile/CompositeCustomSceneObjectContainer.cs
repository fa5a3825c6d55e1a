/*
 * Merges several scene object containers behind one interface: a lookup asks each container in
 * turn and stops at the first hit, and disposal passes to every member.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Adventure.ResourceFile {
    /// <summary>
    /// Several containers searched as one, in the order given; disposing it disposes them all.
    /// </summary>
    public class CompositeCustomSceneObjectContainer : ICustomSceneObjectContainer {
        private readonly List<ICustomSceneObjectContainer> containers;

        public CompositeCustomSceneObjectContainer(IEnumerable<ICustomSceneObjectContainer> containers) {
            // The source is copied once, so a lazy source is enumerated a single time and later
            // changes to it are not seen.
            this.containers = containers.ToList();
        }

        public T FindObjectOfName<T>(string targetName) where T : class {
            // Select is lazy, so containers after the first match are never queried. An earlier
            // container wins a shared name, and a miss in every container gives null.
            return containers.Select(container => container.FindObjectOfName<T>(targetName)).FirstOrDefault(found => found != null);
        }

        public GameObject FindObjectOfName(string targetName) {
            return containers.Select(container => container.FindObjectOfName(targetName)).FirstOrDefault(found => found != null);
        }

        public void Dispose() {
            foreach (var container in containers) {
                container.Dispose();
            }
        }
    }
}
