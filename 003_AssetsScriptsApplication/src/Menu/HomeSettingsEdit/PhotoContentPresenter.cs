namespace Assets.Scripts.Application.Menu.HomeSettingsEdit
{
    using System;

    /// <summary>
    /// Shows a photo's thumbnail in its list entry, once; nothing is held.
    /// </summary>
    public class PhotoContentPresenter : IDisposable
    {
        public PhotoContentPresenter(IPhotoContent photoContent, MasterPhoto masterPhoto)
        {
            if (photoContent == null) {
                throw new ArgumentNullException("photoContent");
            }
            photoContent.SetThumbnailId(masterPhoto.ThumbnailId);
        }

        public void Dispose()
        {
        }
    }
}
