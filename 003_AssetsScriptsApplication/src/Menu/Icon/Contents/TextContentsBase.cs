/*
 * Text icon contents. The constructor takes an instance of Prefab from the spawning pool by the
 * prefab's name and writes the text into its Text component. Dispose returns that instance to the
 * pool.
 */
using System.Collections.Generic;
using DigitalRuby.Pooling;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public abstract class TextContentsBase : IContents, IRequirePrefab, System.IDisposable
    {
        public TextContentsBase(string text)
        {
            // Prefab is read here, in the base constructor, before any derived constructor body
            // runs. An override must therefore not depend on state set in a derived constructor.
            this.GameObject = SpawningPool.CreateFromCache(this.Prefab.name);
            this.Text = this.GameObject.GetComponent<Text>();
            this.Text.text = text;
        }


        public virtual IEnumerator<Object> RequirePrefabs
        {
            get { yield return this.Prefab; }
        }

        protected GameObject GameObject { get; set; }

        protected abstract Object Prefab { get; }

        public Text Text { get; private set; }


        public virtual Object Contents
        {
            get { return this.GameObject; }
        }

        public virtual void Dispose()
        {
            if (this.GameObject)
            {
                SpawningPool.ReturnToCache(this.GameObject);
                this.GameObject = null;
            }
        }
    }
}
