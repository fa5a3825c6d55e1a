/*
 * A content selector for backgrounds that wires in its scrolling handler on Awake and forwards
 * preview requests to the background image.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using Assets.Scripts.Application.Menu.Item;
    using UnityEngine;

    public class BackgroundSelector : ContentSelector<IBackgroundContent>, IBackgroundSelector
    {
        [SerializeField]
        BackgroundSelectorScrollingHandler scrollingHandler;

        [SerializeField]
        BackgroundImage backgroundImage;

        protected override void Awake()
        {
            base.Awake();

            if (this.scrollingHandler != null)
            {
                this.SetScrollingHandler(this.scrollingHandler);
            }
            else
            {
                // Without a handler the selector still works but only logs this error, and no
                // handler is set.
                Debug.LogError("scrolling handler is not set.");
            }
        }

        public void SetPreview(ResourceId resourceId)
        {
            // A missing preview image makes SetPreview do nothing.
            if (this.backgroundImage != null)
            {
                this.backgroundImage.SetResourceId(resourceId);
            }
        }
    }
}
