/*
 * Loads the texture for the current resource id into a RawImage and frees the previous load
 * whenever the id changes or the object is destroyed.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using Assets.Scripts.Application.Menu.Item;
    using System;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;

    public class BackgroundImage : MonoBehaviour
    {
        [SerializeField]
        RawImage image;

        readonly ReactiveProperty<ResourceId> resourceId = new ReactiveProperty<ResourceId>();

        Guid textureHandle = Guid.Empty;

        IDisposable currentTask;

        void Awake()
        {
            // The default ResourceId is ignored, so setting it keeps the current texture instead
            // of clearing it.
            this.resourceId.Where(x => x != default(ResourceId)).Subscribe(x =>
            {
                // The previous load is cancelled and its handle freed before a new one starts, so
                // only one texture handle is held at a time.
                this.FreeTexture();
                // The handle comes back through the out parameter, and FreeTexture uses it later
                // to release the texture.
                this.currentTask = TextureLoader.LoadAsync(this.resourceId.Value.ToString(), out this.textureHandle)
                    .Subscribe(texture => {
                        if (this.image != null) {
                            this.image.texture = texture;
                        }
                    })
                    .AddTo(this);
            }).AddTo(this);
        }

        void OnDestroy()
        {
            this.FreeTexture();
        }

        void FreeTexture()
        {
            // Clearing both fields makes repeat calls harmless, including the one from OnDestroy
            // after a load has already been freed.
            if (this.currentTask != null) {
                this.currentTask.Dispose();
                this.currentTask = null;
            }
            if (this.textureHandle != Guid.Empty) {
                TextureLoader.Free(this.textureHandle);
                this.textureHandle = Guid.Empty;
            }
        }

        public void SetResourceId(ResourceId value)
        {
            this.resourceId.Value = value;
        }
    }
}
