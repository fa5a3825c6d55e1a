/*
 * A content selector of photo entries. On Awake it hands the base class its scrolling handler, and
 * it forwards preview resource ids to its photo view. Either part may be left unassigned: a
 * missing handler is logged, and a missing view makes the preview call do nothing.
 */
namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using Assets.Scripts.Application.Menu.Item;
    using UnityEngine;

    /// <summary>
    /// The list of the favourite member's pictures, with a preview of the one chosen.
    /// </summary>
    public class PhotoSelector : ContentSelector<IPhotoContent>, IPhotoSelector
    {
        [SerializeField]
        PhotoSelectorScrollingHandler scrollingHandler;

        [SerializeField]
        PhotoView photoView;

        protected override void Awake()
        {
            base.Awake();

            if (this.scrollingHandler != null)
            {
                this.SetScrollingHandler(this.scrollingHandler);
            }
            else
            {
                Debug.LogError("scrolling handler is not set.");
            }
        }

        public void SetPreviewResourceId(ResourceId value)
        {
            if (this.photoView != null)
            {
                this.photoView.SetResourceId(value);
            }
        }
    }
}
