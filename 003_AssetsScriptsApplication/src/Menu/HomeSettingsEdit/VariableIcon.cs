/*
 * Shows a texture for a resource id in a RawImage, loading it through the shared TextureLoader.
 * Setting a non-default id frees any previous handle and starts a new load. The image is enabled
 * only while the texture is loaded and the icon is visible, and OnDestroy releases the last
 * handle.
 */
using Assets.Scripts.Application.Menu.Item;
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    public class VariableIcon : MonoBehaviour, IVariableIcon
    {
        private enum States
        {
            Idle,

            Loading,

            Loaded
        }

        private enum Visibilities
        {
            Invisible,

            Visible
        }

        [SerializeField]
        private RawImage image;

        private readonly ReactiveProperty<ResourceId> resourceId = new ReactiveProperty<ResourceId>();

        private readonly ReactiveProperty<States> state = new ReactiveProperty<States>(States.Idle);

        private readonly ReactiveProperty<Visibilities> visibility = new ReactiveProperty<Visibilities>(
            Visibilities.Visible);

        /// <summary>
        /// Guid.Empty means this icon holds no texture reference.
        /// </summary>
        private Guid resourceHandle;

        private void Awake()
        {
            // The default id is ignored, so it neither frees the current texture nor starts a
            // load.
            resourceId.Where(x => x != default(ResourceId)).SubscribeWithState(state, (x, s) =>
            {
                if (resourceHandle != Guid.Empty)
                {
                    TextureLoader.Free(resourceHandle);
                    resourceHandle = Guid.Empty;
                }

                s.Value = States.Loading;
                // The id's string form is the asset name; the handle is stored at once so the next
                // id change or OnDestroy can free it.
                TextureLoader
                    .LoadAsync(x.ToString(), out resourceHandle)
                    .SubscribeWithState(
                        image,
                        (texture, uiComponent) =>
                        {
                            if (uiComponent != null) { uiComponent.texture = texture; }
                            s.Value = States.Loaded;
                        })
                    .AddTo(this);
            }).AddTo(this);

            // Pairs state with visibility, so the image shows only in the Loaded plus Visible
            // case.
            state
                .Mix(visibility, States.Idle, Visibilities.Invisible)
                .Select(x => x.Item1 == States.Loaded && x.Item2 == Visibilities.Visible)
                .SubscribeWithState(image, (x, ui) =>
                    {
                        if (ui != null) { ui.enabled = x; }
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Releases this icon's reference so the loader can clear the asset once no other handle
        /// for it remains.
        /// </summary>
        private void OnDestroy()
        {
            if (resourceHandle != Guid.Empty)
            {
                TextureLoader.Free(resourceHandle);
                resourceHandle = Guid.Empty;
            }
        }

        public void Show() { visibility.Value = Visibilities.Visible; }

        public void Hide() { visibility.Value = Visibilities.Invisible; }

        public void SetResourceId(ResourceId value) { resourceId.Value = value; }
    }
}
